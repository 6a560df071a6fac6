/*
 * Runs a two-player online match over Photon and repeats game-world spawns on the other client.
 * Start connects, the lobby and room callbacks decide which side each client plays and which map
 * loads, and getMsg handles a small IOMsg handshake that tracks the opponent's readiness, stats,
 * preload progress and card count. Each spawn helper instantiates a Resources prefab locally and,
 * while multiplayer is set, sends a buffered RPC that rebuilds the copy on the peer; many also
 * pair both copies through a shared view ID from AllocateViewID. Units cross the wire as slot
 * indices with the faction flipped, so each client sees its own side as faction 0, and all static
 * helpers reach the instance through thisGom.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Message kinds for sendMsg and getMsg; they travel as their int value, so both clients must share
/// this exact order.
/// </summary>
public enum IOMsg
{
    confirmReady,
    confirmMapLoaded,
    p2Stats,
    confirmPreloadCount,
    requestCardCount,
    reportCardCount,
    endgame,
}
/// <summary>
/// Sits on a persistent object whose PhotonView carries every RPC this class sends and receives.
/// </summary>
public class GOM : MonoBehaviour
{
    // MAIN
    public static bool multiplayer = false;
    /// <summary>
    /// -1 before matchmaking, 1 for the client that joined an existing room, 0 for the one that had
    /// to create it; spawnP reads it to mirror avatar factions.
    /// </summary>
    public static int playerFaction = -1;
    /// <summary>
    /// Shared scratch slot overwritten by each spawn helper and RPC handler, so read it only right
    /// after the call that set it.
    /// </summary>
    public static GameObject tempGO; // used for instantiation
    public static GOM thisGom; // needed for manually calling rpc
    
    /// <summary>
    /// 0 after joining a room, 1 once the peer sends confirmReady, 2 once it sends
    /// confirmMapLoaded.
    /// </summary>
    public int _opponentReady;
    /// <summary>
    /// Static wrapper over the instance field so static code can read it; it goes through thisGom
    /// and fails before Awake has run.
    /// </summary>
    public static int opponentReady
    {
        get { return thisGom._opponentReady; }
        set { thisGom._opponentReady = value; }
    }
    
    /// <summary>
    /// Keeps the object alive across scene loads so the connection survives the map load, then
    /// picks a regional server from saveData.server and connects on port 5055.
    /// </summary>
    void Start()
    {
        DontDestroyOnLoad(gameObject);
        mainMenuController.text("Connecting to Server...");
        
        // SELECT SERVER
        string serverAddress = "app-asia.exitgamescloud.com";
        switch (saveData.server)
        {
            case duelServer.asia:
                serverAddress = "app-asia.exitgamescloud.com";
                break;
            case duelServer.us:
                serverAddress = "app-us.exitgamescloud.com";
                break;
            case duelServer.eu:
                serverAddress = "app-eu.exitgamescloud.com";
                break;
        }
        
        // The outcome comes back through the Photon callbacks below, not as a return value.
        PhotonNetwork.Connect
        (
            serverAddress, 
            5055, 
            "YOUR_PHOTON_APP_ID", 
            "v0.95"
        );
    }
    
    /// <summary>
    /// Assumes the client will join an open room and so takes faction 1; OnPhotonRandomJoinFailed
    /// switches it to 0 if none is found.
    /// </summary>
    void OnJoinedLobby()
    {
        playerFaction = 1;
        mainMenuController.text("Finding opponent...");
        PhotonNetwork.JoinRandomRoom();
    }
    
    /// <summary>
    /// No open room: this client hosts and becomes faction 0. A null room name lets the server
    /// choose one, and the last argument caps the room at two players.
    /// </summary>
    void OnPhotonRandomJoinFailed()
    {
        playerFaction = 0;
        PhotonNetwork.CreateRoom(null, true, true, 2);
    }
    
    void OnFailedToConnectToPhoton()
    {
        mainMenuController.text("Unable to connect to server.");
        mainMenuController.multiplayerFail();
    }
    
    void OnPhotonCreateRoomFailed()
    {
        mainMenuController.text("Unable to create game room.");
        mainMenuController.multiplayerFail();
    }
    
    /// <summary>
    /// Added in OnJoinedRoom, so it is null until a room is joined; every RPC in this class is sent
    /// through it.
    /// </summary>
    public PhotonView netview;
    
    /// <summary>
    /// preloadCount counts the requireCount preloads this client has made or received;
    /// opponentPreloadCount holds the latest total the peer reported through confirmPreloadCount.
    /// </summary>
    public static int preloadCount = 0;
    public static int opponentPreloadCount = 0;
    
    /// <summary>
    /// Runs for both the joiner and the host, resetting handshake counters left from an earlier
    /// match before any message of the new one can arrive.
    /// </summary>
    void OnJoinedRoom()
    {
        if (playerFaction == 1)
        {
            mainMenuController.text("Joined game room...");
        }
        
        opponentReady = 0;
        
        preloadCount = 0;
        opponentPreloadCount = 0;
        
        // SETUP NETWORK VIEW
        netview = gameObject.AddComponent<PhotonView>();
        // A fixed ID that is the same on both clients, so an RPC sent on one client's netview
        // reaches the GOM on the other.
        netview.viewID = 1;
        
        // Only the joiner picks the map, a random ID from 1 to 15 because the int overload of
        // Range excludes its upper bound; AllBuffered runs loadMultiplayerMap on both clients so
        // both load the same map. The host instead starts a timeout.
        if (playerFaction == 1)
        {
            netview.RPC
            (
                "loadMultiplayerMap", 
                PhotonTargets.AllBuffered, 
                Random.Range(1, 16)
            );
        }
        else
        {
            StartCoroutine(waitForJoin());
        }
    }
    
    /// <summary>
    /// Host timeout: after 32 seconds, if loadMultiplayerMap has not set multiplayer, the host
    /// disconnects and reports the failure to the menu.
    /// </summary>
    IEnumerator waitForJoin()
    {
        yield return new WaitForSeconds(32);
        
        if (!multiplayer)
        {
            PhotonNetwork.Disconnect();
            mainMenuController.text("No opponent found...");
            mainMenuController.multiplayerFail();
        }
    }
    void OnPhotonMaxCccuReached()
    {
        mainMenuController.text("Server full...");
        mainMenuController.multiplayerFail();
    }
    
    /// <summary>
    /// Start of the match on both clients; from here spawn helpers mirror their spawns to the peer.
    /// </summary>
    [RPC]
    public void loadMultiplayerMap(int mapID)
    {
        multiplayer = true;
        mainMenuController.multiplayerStart(mapID);
    }
    
    /// <summary>
    /// getCardCount clears cardCountRecd when it sends a request and the reportCardCount reply sets
    /// it after storing cardCount, so a caller polls it before reading cardCount.
    /// </summary>
    public static bool cardCountRecd = false;
    public static int cardCount = 0;
    /// <summary>
    /// Rebuilt from the raw args of each p2Stats message.
    /// </summary>
    public static playerStats opponentStats;
    
    /// <summary>
    /// Sends the kind as an int plus the args array to the peer only, buffered on the server. For
    /// example sendMsg(IOMsg.reportCardCount, 7) arrives at the peer as getMsg(5, {7}).
    /// </summary>
    public static void sendMsg(IOMsg msgtype, params object[] args)
    {
        thisGom.netview.RPC
        (
            "getMsg", 
            PhotonTargets.OthersBuffered, 
            (int)msgtype, 
            args
        );
    }
    
    /// <summary>
    /// Args are cast back to the types the sender used, so each caller of sendMsg must pass what
    /// the matching case reads: an int for confirmPreloadCount and reportCardCount, a bool for
    /// endgame.
    /// </summary>
    [RPC]
    public void getMsg(int msgtype, params object[] args)
    {
        switch ((IOMsg)msgtype)
        {
            // The countdown goes through forceStart because the tower room may not exist yet when
            // this message arrives.
            case IOMsg.confirmReady:
                opponentReady = 1;
                
                // force start
                StartCoroutine(forceStart());
                break;
                
            case IOMsg.confirmMapLoaded:
                opponentReady = 2;
                break;
                
            // Overwrites opponentStats with a fresh object on every message.
            case IOMsg.p2Stats: // UPDATE STATS
                opponentStats = new playerStats(args);
                break;
                
            case IOMsg.confirmPreloadCount:
                opponentPreloadCount = (int)args[0];
                break;
                
                
            // Answers the peer's getCardCount with this client's own count; the reply lands in the
            // peer's reportCardCount case.
            case IOMsg.requestCardCount:
                sendMsg(IOMsg.reportCardCount,
                    tracker_gui.tracker.playerscript.cardCount());
                break;
            case IOMsg.reportCardCount:
                cardCount = (int)args[0];
                cardCountRecd = true;
                break;
                
            // Hands the received bool to the tracker's endgame coroutine, started on the tracker
            // itself.
            case IOMsg.endgame:
                tracker_gui.tracker.StartCoroutine(tracker_gui.tracker.endgame((bool)args[0]));
                break;
        }
    }
    
    /// <summary>
    /// Polls once per frame until towerRoomController.thisRoom is set, then starts the multiplayer
    /// countdown as a coroutine on that room.
    /// </summary>
    IEnumerator forceStart()
    {
        while (towerRoomController.thisRoom == null)
        {
            yield return null;
        }
        
        towerRoomController.thisRoom.StartCoroutine
            (towerRoomController.thisRoom.multiplayerCountDown());
    }
    
    
    /// <summary>
    /// Lets static code start the coroutine on the persistent GOM, since a coroutine has to run on
    /// a MonoBehaviour.
    /// </summary>
    public static void helpFinishLoadLevel(GameObject towerRoom)
    {
        thisGom.StartCoroutine(thisGom.finishLoadMultiplayerLevel(towerRoom));
    }
    
    /// <summary>
    /// Hides the tower room, switches on the tracker's scene objects and tells the peer this map is
    /// loaded, then waits frame by frame until the peer's confirmMapLoaded raises opponentReady to
    /// 2. Only then does it spawn the player, so no avatar is created before both maps are up; the
    /// tower room is destroyed one frame after the spawn.
    /// </summary>
    public IEnumerator finishLoadMultiplayerLevel(GameObject towerRoom)
    {
        towerRoom.SetActive(false);
        
        for (int i = 0; i < tracker_gui.tracker.sceneObject.Length; i++)
        {
            tracker_gui.tracker.sceneObject[i].SetActive(true);
        }
        
        // Buffered, so the peer still gets it even if it reaches its own wait later.
        sendMsg(IOMsg.confirmMapLoaded);
        
        while (opponentReady < 2)
        {
            yield return null;
        }
        
        spawnPlayer();
        yield return null;
        
        Destroy(towerRoom);
    }
    
    /// <summary>
    /// Sends spawnP to all clients including this one, with two fresh view IDs, one for the avatar
    /// and one for its tower; both clients receive the same IDs, so their copies pair up.
    /// </summary>
    public void spawnPlayer()
    {
        thisGom.netview.RPC
        (
            "spawnP",
            PhotonTargets.AllBuffered,
            saveData.playerModel,
            playerFaction,
            saveData.playerLevel,
            PhotonNetwork.AllocateViewID(),
            PhotonNetwork.AllocateViewID()
        );
    }
    
    /// <summary>
    /// Runs on both clients for each player's spawn. The sent faction chooses the spawn markers (1
    /// uses the p2 markers, 0 the p1 markers), level sets hp, and the stored faction is flipped on
    /// the joiner so each client sees its own avatar as faction 0.
    /// </summary>
    [RPC]
    public void spawnP(string model, int faction, int playerLevel, int viewID, int towerViewID)
    {
        GameObject newPlayer;
        
        if (faction == 1)
        {
            newPlayer = (GameObject)Instantiate
            (
                Resources.Load(model), 
                tracker_gui.tracker.p2Pos.position, 
                tracker_gui.tracker.p2Pos.rotation
            );
        }
        else
        {
            newPlayer = (GameObject)Instantiate
            (
                Resources.Load(model), 
                tracker_gui.tracker.p1Pos.position, 
                tracker_gui.tracker.p1Pos.rotation
            );
        }
        
        statsController newPlayerController = 
            newPlayer.GetComponent<statsController>();
        // Avatar hp is level × 100 + 900, written to current, max and base; level 1 gives 1000,
        // level 10 gives 1900.
        newPlayerController.cur_hp = 
            newPlayerController.max_hp = 
            newPlayerController.baseHP = playerLevel * 100 + 900;
        
        // The host keeps the sent faction and the joiner flips it: the joiner's avatar, sent as
        // faction 1, is faction 1 on the host and faction 0 on the joiner.
        if (playerFaction == 0)
        {
            newPlayerController.faction = faction;
        }
        else
        {
            newPlayerController.faction = 1 - faction;
        }
        
        PhotonView pv = newPlayer.AddComponent<PhotonView>();
        pv.viewID = viewID;
        
        // The avatar's movement component is what this view streams to the peer, sent reliably as
        // deltas.
        pv.observed = newPlayer.GetComponent<movement_control>();
        pv.synchronization = ViewSynchronization.ReliableDeltaCompressed;
        
        
        // tower
        if (faction == 1)
        {
            // newPlayer and newPlayerController are reused for the tower from here on.
            newPlayer = (GameObject)Instantiate
            (
                Resources.Load("playerTower"), 
                tracker_gui.tracker.p2TowerPos.position, 
                tracker_gui.tracker.p2TowerPos.rotation
            );
        }
        else
        {
            newPlayer = (GameObject)Instantiate
            (
                Resources.Load("playerTower"), 
                tracker_gui.tracker.p1TowerPos.position, 
                tracker_gui.tracker.p1TowerPos.rotation
            );
        }
        
        newPlayerController = 
            newPlayer.GetComponent<statsController>();
        // Tower hp is level × 150 + 1350, one and a half times the avatar's; level 1 gives 1500.
        newPlayerController.cur_hp = 
            newPlayerController.max_hp = 
            newPlayerController.baseHP = playerLevel * 150 + 1350;
        
        if (playerFaction == 0)
        {
            newPlayerController.faction = faction;
        }
        else
        {
            newPlayerController.faction = 1 - faction;
        }
        
        // The tower's view gets only its ID, with no observed component.
        pv = newPlayer.AddComponent<PhotonView>();
        pv.viewID = towerViewID;
        
        saveData.currentBattle.reversePosition = false;
    }
    
    /// <summary>
    /// Runs before Start, setting thisGom; the opponentReady property and every static RPC send
    /// depend on it.
    /// </summary>
    void Awake()
    {
        thisGom = this;
    }
    
    /// <summary>
    /// Any exception from Disconnect is swallowed so the reset below still runs; multiplayer and
    /// playerFaction return to their idle values and the persistent object is destroyed.
    /// </summary>
    public static void disconn()
    {
        try
        {
            PhotonNetwork.Disconnect();
        }
        catch
        {}
        multiplayer = false;
        playerFaction = -1;
        
        Destroy(thisGom.gameObject);
    }
    
    /// <summary>
    /// Returns the count at once for a faction-0 mage or when offline. For the opponent's mage
    /// online it asks the peer and returns -1 straight away; the real value arrives later in
    /// cardCount once cardCountRecd turns true.
    /// </summary>
    public static int getCardCount(spellcasting_script mage)
    {
        if (mage.stats.faction == 0 || !multiplayer)
        {
            return mage.cardCount();
        }
        else
        {
            cardCountRecd = false;
            sendMsg(IOMsg.requestCardCount);
            return -1;
        }
    }
    
    /// <summary>
    /// Spawns the missile facing up and configures it locally; online it sends the same values with
    /// mage and target turned into mirrored faction, position and sub fields, plus a new view ID. A
    /// null mage goes out as -1 in all three fields, but target is read directly and must be set.
    /// </summary>
    public static GameObject missileInstA
    (
        string prefab, 
        Vector3 position, 
        float damage, 
        d_type dtype, 
        float speed, 
        float acceleration, 
        float lifeTime, 
        statsController mage, 
        statsController target, 
        float mp,
        missileType mt,
        spellEnum id = spellEnum.none
    )
    {
        tempGO = (GameObject)Instantiate
            (Resources.Load(prefab), position, Quaternion.LookRotation(Vector3.up));
        tempGO.GetComponent<missileScript>().set_stats
        (
            damage, dtype, speed, acceleration, lifeTime, mage, target.myTrans, mp, mt, id
        );
        
        if (multiplayer)
        {
            // The same ID is sent along, so the peer's copy gets a view with matching viewID.
            int viewID = PhotonNetwork.AllocateViewID();
            PhotonView pv = tempGO.AddComponent<PhotonView>();
            pv.viewID = viewID;
            
            // Resolved by name on the peer to the [RPC] overload that takes the flattened int
            // arguments.
            thisGom.netview.RPC
            (
                "missileInstA",
                PhotonTargets.OthersBuffered,
                prefab,
                position,
                damage,
                (int)dtype,
                speed,
                acceleration,
                lifeTime,
                mage == null ? -1 : 1 - mage.faction,
                mage == null ? -1 : mage.position,
                mage == null ? -1 : mage.sub_unit,
                1 - target.faction,
                target.position,
                target.sub_unit,
                mp,
                (int)mt,
                (int)id,
                viewID
            );
        }
        
        return tempGO;
    }
    
    [RPC]
    public void missileInstA(
        string prefab, 
        Vector3 position, 
        float damage, 
        int dtype, 
        float speed, 
        float acceleration, 
        float lifeTime, 
        int mageF,
        int mageP,
        int mageS,
        int tarF,
        int tarP,
        int tarS,
        float mp,
        int mt,
        int id,
        int vID)
    {
        tempGO = (GameObject)Instantiate
            (Resources.Load(prefab), position, Quaternion.LookRotation(Vector3.up));
        
        // Slot index is faction × 40 + position × 5 + sub; tarF 1, tarP 2, tarS 3 gives 40 + 10 +
        // 3 = 53.
        Transform target = tracker_gui.unit[tarF * 40 + tarP * 5 + tarS];
        
        // When the target slot is empty the copy is neither configured nor given a view.
        if (target != null)
        {
            // The trailing true is an argument the local set_stats call does not pass.
            tempGO.GetComponent<missileScript>().set_stats
            (
                damage, 
                (d_type)dtype, 
                speed, 
                acceleration, 
                lifeTime, 
                mageF == -1 ? null : tracker_gui.unitStats[mageF * 40 + mageP * 5 + mageS], 
                target, 
                mp, 
                (missileType)mt,
                (spellEnum)id,
                true
            );
            
            PhotonView pv = tempGO.AddComponent<PhotonView>();
            pv.viewID = vID;
        }
    }
    
    /// <summary>
    /// Same flow as missileInstA for a prefab carrying missileDebuffAura. Only the spell id from
    /// ssc is sent, so ssc must be non-null when online, and the peer rebuilds through net_stats
    /// rather than set_stats.
    /// </summary>
    public static GameObject missileInstB
    (
        string prefab, 
        Vector3 position, 
        float damage, 
        d_type dtype, 
        float speed, 
        float acceleration, 
        float lifeTime, 
        statsController mage, 
        statsController target, 
        missileType mt,
        spell_script ssc
    )
    {
        tempGO = (GameObject)Instantiate
            (Resources.Load(prefab), position, Quaternion.LookRotation(Vector3.up));
        tempGO.GetComponent<missileDebuffAura>().set_stats
        (
            damage, 
            dtype, 
            speed, 
            acceleration, 
            lifeTime, 
            mage, 
            target.myTrans, 
            mt,
            ssc
        );
        
        if (multiplayer)
        {
            int viewID = PhotonNetwork.AllocateViewID();
            PhotonView pv = tempGO.AddComponent<PhotonView>();
            pv.viewID = viewID;
            
            thisGom.netview.RPC
            (
                "missileInstB",
                PhotonTargets.OthersBuffered,
                prefab,
                position,
                damage,
                (int)dtype,
                speed,
                acceleration,
                lifeTime,
                mage == null ? -1 : 1 - mage.faction,
                mage == null ? -1 : mage.position,
                mage == null ? -1 : mage.sub_unit,
                1 - target.faction,
                target.position,
                target.sub_unit,
                (int)mt,
                (int)ssc.id,
                viewID
            );
        }
        
        return tempGO;
    }
    
    [RPC]
    public void missileInstB(
        string prefab, 
        Vector3 position, 
        float damage, 
        int dtype, 
        float speed, 
        float acceleration, 
        float lifeTime, 
        int mageF,
        int mageP,
        int mageS,
        int tarF,
        int tarP,
        int tarS,
        int mt,
        int id,
        int vID)
    {
        tempGO = (GameObject)Instantiate
            (Resources.Load(prefab), position, Quaternion.LookRotation(Vector3.up));
        
        Transform target = tracker_gui.unit[tarF * 40 + tarP * 5 + tarS];
        
        if (target != null)
        {
            tempGO.GetComponent<missileDebuffAura>().net_stats
            (
                damage, 
                (d_type)dtype, 
                speed, 
                acceleration, 
                lifeTime, 
                mageF == -1 ? null : tracker_gui.unitStats[mageF * 40 + mageP * 5 + mageS], 
                target, 
                (missileType)mt,
                (spellEnum)id
            );
            
            PhotonView pv = tempGO.AddComponent<PhotonView>();
            pv.viewID = vID;
        }
    }
    
    /// <summary>
    /// Homing-orb variant that returns nothing; mage and target go out as stats2Int codes, so a
    /// null mage becomes -1 and int2Stats turns it back into null on the peer. mu defaults to 1.
    /// </summary>
    public static void missileInstH
    (
        string prefab,
        Vector3 position,
        float d,
        d_type dt,
        float s,
        float a,
        float t,
        statsController mage, 
        statsController target,
        spellEnum i,
        float m,
        float mu = 1f
    )
    {
        tempGO = (GameObject)Instantiate
            (Resources.Load(prefab), position, Quaternion.LookRotation(Vector3.up));
            
        tempGO.GetComponent<homingOrb>().set_stats
        (
            d, dt, s, a, t, mage, target.myTrans, i, m, mu
        );
        
        if (multiplayer)
        {
            int viewID = PhotonNetwork.AllocateViewID();
            PhotonView pv = tempGO.AddComponent<PhotonView>();
            pv.viewID = viewID;
            
            thisGom.netview.RPC
            (
                "missileInstH",
                PhotonTargets.OthersBuffered,
                prefab, 
                position, 
                d,
                (int)dt,
                s,
                a,
                t,
                stats2Int(mage), 
                stats2Int(target),
                (int)i,
                m,
                mu,
                viewID
            );
        }
    }
    
    [RPC]
    public void missileInstH
    (
        string prefab,
        Vector3 position,
        float d,
        int dt,
        float s,
        float a,
        float t,
        int mageINT, 
        int targetINT,
        int i,
        float m,
        float mu,
        int vID
    )
    {
        tempGO = (GameObject)Instantiate
            (Resources.Load(prefab), position, Quaternion.LookRotation(Vector3.up));
            
        // Unlike the A and B variants, the copy is configured and given a view without checking
        // the target slot.
        tempGO.GetComponent<homingOrb>().set_stats
        (
            d, (d_type)dt, s, a, t, int2Stats(mageINT), int2Trans(targetINT), (spellEnum)i,
            m, mu, true
        );
            
        PhotonView pv = tempGO.AddComponent<PhotonView>();
        pv.viewID = vID;
    }
    
    /// <summary>
    /// Beam from a unit to a fixed world point, living ttl seconds locally. ttl is not sent: the
    /// peer's copy gets -1 and is marked netCopy.
    /// </summary>
    public static GameObject beamInst
    (
        string prefab, 
        statsController source, 
        Vector3 sourceOffset, 
        Vector3 targetPos,
        float ttl = 2
    )
    {
        tempGO = (GameObject)Instantiate
            (Resources.Load(prefab));
            
        tempGO.GetComponent<beamGFX>().setup(source.myTrans, sourceOffset, targetPos, ttl);
        
        if (multiplayer)
        {
            int viewID = PhotonNetwork.AllocateViewID();
            PhotonView pv = tempGO.AddComponent<PhotonView>();
            pv.viewID = viewID;
            
            thisGom.netview.RPC
            (
                "beamInstA",
                PhotonTargets.OthersBuffered,
                prefab,
                stats2Int(source),
                sourceOffset,
                targetPos,
                viewID
            );
        }
        
        return tempGO;
    }
    
    [RPC]
    public void beamInstA
    (
        string prefab,
        int source,
        Vector3 sourceOffset,
        Vector3 targetPos,
        int vID
    )
    {
        tempGO = (GameObject)Instantiate
            (Resources.Load(prefab));
            
        statsController sourceStats = int2Stats(source);
        
        beamGFX bgfx = tempGO.GetComponent<beamGFX>();
        // A source code of -1 gives a null source transform rather than an exception.
        bgfx.setup(sourceStats == null ? null : sourceStats.myTrans, sourceOffset, targetPos, -1);
        bgfx.netCopy = true;
        
        PhotonView pv = tempGO.AddComponent<PhotonView>();
        pv.viewID = vID;
    }
    
    /// <summary>
    /// Overload whose far end follows a target unit; both ends go out as stats2Int codes and the
    /// copy rules match the point beam.
    /// </summary>
    public static GameObject beamInst
    (
        string prefab, 
        statsController source, 
        Vector3 sourceOffset, 
        statsController target,
        Vector3 targetOffset,
        float ttl = 2
    )
    {
        tempGO = (GameObject)Instantiate
            (Resources.Load(prefab));
            
        tempGO.GetComponent<beamGFX>().setup(source.myTrans, sourceOffset, target.myTrans, targetOffset, ttl);
        
        if (multiplayer)
        {
            int viewID = PhotonNetwork.AllocateViewID();
            PhotonView pv = tempGO.AddComponent<PhotonView>();
            pv.viewID = viewID;
            
            thisGom.netview.RPC
            (
                "beamInstB",
                PhotonTargets.OthersBuffered,
                prefab,
                stats2Int(source),
                sourceOffset,
                stats2Int(target),
                targetOffset,
                viewID
            );
        }
        
        return tempGO;
    }
    
    [RPC]
    public void beamInstB
    (
        string prefab,
        int source,
        Vector3 sourceOffset,
        int target,
        Vector3 targetOffset,
        int vID
    )
    {
        tempGO = (GameObject)Instantiate
            (Resources.Load(prefab));
            
        statsController sourceStats = int2Stats(source);
        statsController targetStats = int2Stats(target);
        
        beamGFX bgfx = tempGO.GetComponent<beamGFX>();
        // Either end falls back to null when its code is -1.
        bgfx.setup(sourceStats == null ? null : sourceStats.myTrans, sourceOffset, targetStats == null ? null : targetStats.myTrans, targetOffset, -1);
        bgfx.netCopy = true;
        
        PhotonView pv = tempGO.AddComponent<PhotonView>();
        pv.viewID = vID;
    }
    
    /// <summary>
    /// Spawns the disintegrate beam at the mage plus offset and parents it to the mage so it moves
    /// with it, passing damage and mp to disintegrateBeamScript. Online it adds a netGFX owned by
    /// this client and sends only the units, offsets and view ID.
    /// </summary>
    public static GameObject beamD
    (
        statsController mage,
        Vector3 mageOffset,
        statsController victim,
        Vector3 victimHeight,
        float damage,
        float mp
    )
    {
        tempGO = (GameObject)Instantiate
            (Resources.Load("disintegrateBeam"), mage.myTrans.position + mageOffset, Quaternion.LookRotation(Vector3.up));
        tempGO.transform.parent = mage.myTrans;
        tempGO.GetComponent<disintegrateBeamScript>().setStats(mage.spcasting, victim, victimHeight, damage, mp);
        
        // INTERNET STUFF!!!
        if (multiplayer)
        {
            int viewID = PhotonNetwork.AllocateViewID();
            PhotonView pv = tempGO.AddComponent<PhotonView>();
            pv.viewID = viewID;
            netGFX ng = tempGO.AddComponent<netGFX>();
            ng.isMine = true;
            
            thisGom.netview.RPC
            (
                "netBeamD",
                PhotonTargets.OthersBuffered,
                stats2Int(mage),
                mageOffset,
                stats2Int(victim),
                victimHeight,
                viewID
            );
        }
        return tempGO;
    }
    
    [RPC]
    public void netBeamD
    (
        int mageINT,
        Vector3 mageOffset,
        int victim,
        Vector3 victimHeight,
        int vID
    )
    {
        
        // Damage and mp are not sent, so the peer's beam is set up with the fixed values 0 and 20;
        // the mage code must resolve to a unit because its transform is read directly.
        statsController mage = int2Stats(mageINT);
        tempGO = (GameObject)Instantiate
            (Resources.Load("disintegrateBeam"), mage.myTrans.position + mageOffset, Quaternion.LookRotation(Vector3.up));
        tempGO.transform.parent = mage.myTrans;
        tempGO.GetComponent<disintegrateBeamScript>().setStats(mage.spcasting, int2Stats(victim), victimHeight, 0, 20);
        
        PhotonView pv = tempGO.AddComponent<PhotonView>();
        pv.viewID = vID;
        netGFX ng = tempGO.AddComponent<netGFX>();
        ng.isMine = false;
    }
    
    /// <summary>
    /// With no host the prefab's shieldScript takes the caster; with a host its shieldManaShell
    /// takes both caster and host. The peer gets mirrored triples, with the host sent as -1 in all
    /// three fields when absent.
    /// </summary>
    public static GameObject shieldInst
    (
        string prefab,
        Vector3 position, 
        Quaternion rotation, 
        statsController caster,
        statsController host = null
    )
    {
        tempGO = (GameObject)Instantiate(Resources.Load(prefab), position, rotation);
        if (host == null)
        {
            tempGO.GetComponent<shieldScript>().casterStats = caster;
        }
        else
        {
            shieldManaShell sms = tempGO.GetComponent<shieldManaShell>();
            sms.casterStats = caster;
            sms.host = host;
        }
        
        if (multiplayer)
        {
            int viewID = PhotonNetwork.AllocateViewID();
            PhotonView pv = tempGO.AddComponent<PhotonView>();
            pv.viewID = viewID;
            
            thisGom.netview.RPC
            (
                "shieldNetInst",
                PhotonTargets.OthersBuffered,
                prefab,
                position,
                rotation,
                1 - caster.faction,
                caster.position,
                caster.sub_unit,
                host == null ? -1 : 1 - host.faction,
                host == null ? -1 : host.position,
                host == null ? -1 : host.sub_unit,
                viewID
            );
        }
        
        return tempGO;
    }
    
    [RPC]
    public void shieldNetInst
    (
        string prefab,
        Vector3 position, 
        Quaternion rotation, 
        int cF,
        int cP,
        int cS,
        int hF,
        int hP,
        int hS,
        int vID
    )
    {
        tempGO = (GameObject)Instantiate
            (Resources.Load(prefab), position, rotation);
        PhotonView pv = tempGO.AddComponent<PhotonView>();
        pv.viewID = vID;
        // netCopy is set on shieldScript before the host branch, so the peer's prefab needs that
        // component in both cases.
        tempGO.GetComponent<shieldScript>().netCopy = true;
        
        // hF is -1 exactly when the sender passed no host.
        if (hF == -1)
        {
            tempGO.GetComponent<shieldScript>().casterStats = tracker_gui.unitStats[cF * 40 + cP * 5 + cS];
        }
        else
        {
            shieldManaShell sms = tempGO.GetComponent<shieldManaShell>();
            sms.casterStats = tracker_gui.unitStats[cF * 40 + cP * 5 + cS];
            sms.host = tracker_gui.unitStats[hF * 40 + hP * 5 + hS];
        }
    }
    
    /// <summary>
    /// Records the banner in tracker_gui's flag and location arrays at the faction's index. The
    /// peer records it under 1 - faction, so a faction-0 banner here is faction 1 there.
    /// </summary>
    public static GameObject bannerInst(string prefab, Vector3 position, Quaternion rotation, int faction)
    {
        tempGO = (GameObject)Instantiate(Resources.Load(prefab), position, rotation);
        
        tracker_gui.banner[faction] = true;
        tracker_gui.bannerLocation[faction] = tempGO.transform;
        
        // INTERNET STUFF!!!
        if (multiplayer)
        {
            int viewID = PhotonNetwork.AllocateViewID();
            PhotonView pv = tempGO.AddComponent<PhotonView>();
            pv.viewID = viewID;
            
            thisGom.netview.RPC
            (
                "bannerNetInst",
                PhotonTargets.OthersBuffered,
                prefab,
                position,
                rotation,
                1 - faction,
                viewID
            );
        }
        return tempGO;
    }
    
    [RPC]
    public void bannerNetInst
    (
        string prefab,
        Vector3 position, 
        Quaternion rotation,
        int faction,
        int vID
    )
    {
        tempGO = (GameObject)Instantiate(Resources.Load(prefab), position, rotation);
        PhotonView pv = tempGO.AddComponent<PhotonView>();
        pv.viewID = vID;
        
        tracker_gui.banner[faction] = true;
        tracker_gui.bannerLocation[faction] = tempGO.transform;
        
        // Only banner prefabs carrying a shieldScript get netCopy set.
        shieldScript ss = tempGO.GetComponent<shieldScript>();
        if (ss != null)
        {
            ss.netCopy = true;
        }
    }
    
    // PROP
    public static void TeleTrapInst(string prefab, Vector3 position, Quaternion rotation)
    {
        // Replaces any earlier trap in tracker_gui.teleportTrap; the peer does the same, but the
        // two copies share no view ID.
        tempGO = (GameObject)Instantiate(Resources.Load(prefab), position, rotation);
        tracker_gui.teleportTrap = tempGO.transform;
        
        // INTERNET STUFF!!!
        if (multiplayer)
        {
            thisGom.netview.RPC
            (
                "TeleTrapNetInst",
                PhotonTargets.OthersBuffered,
                prefab,
                position,
                rotation
            );
        }
    }
    
    [RPC]
    public void TeleTrapNetInst
    (
        string prefab,
        Vector3 position, 
        Quaternion rotation
    )
    {
        tempGO = (GameObject)Instantiate(Resources.Load(prefab), position, rotation);
        tracker_gui.teleportTrap = tempGO.transform;
    }
    
    // EFFECT
    public static GameObject gfxInst(string prefab, Vector3 position, Quaternion rotation, float destroyTime = 0)
    {
        // Fire-and-forget effect: a destroyTime above 0 removes it after that many seconds, while
        // 0 or less leaves it in the scene. The peer repeats both steps with the same values.
        tempGO = (GameObject)Instantiate
            (Resources.Load(prefab), position, rotation);
        if (destroyTime > 0)
        {
            Destroy(tempGO, destroyTime);
        }
        
        // INTERNET STUFF!!!
        if (multiplayer)
        {
            thisGom.netview.RPC
            (
                "gfxNetInst",
                PhotonTargets.OthersBuffered,
                prefab,
                position,
                rotation,
                destroyTime
            );
        }
        
        return tempGO;
    }
    
    [RPC]
    public void gfxNetInst
    (
        string prefab,
        Vector3 position, 
        Quaternion rotation,
        float destroyTime
    )
    {
        tempGO = (GameObject)Instantiate(Resources.Load(prefab), position, rotation);
        if (destroyTime > 0)
        {
            Destroy(tempGO, destroyTime);
        }
    }
    
    // EFFECT
    public static GameObject gfxInstS
    (
        string prefab, 
        Vector3 position, 
        Quaternion rotation, 
        string script, 
        float destroyTime = 0
    )
    {
        tempGO = (GameObject)Instantiate(Resources.Load(prefab), position, rotation);
        if (destroyTime > 0)
        {
            Destroy(tempGO, destroyTime);
        }
        
        // Adds a component by its type name; the peer does the same, so the name must resolve on
        // both clients.
        tempGO.AddComponent(script);
        
        // INTERNET STUFF!!!
        if (multiplayer)
        {
            thisGom.netview.RPC
            (
                "gfxNetInstS",
                PhotonTargets.OthersBuffered,
                prefab,
                position,
                rotation,
                script,
                destroyTime
            );
        }
        
        return tempGO;
    }
    
    [RPC]
    public void gfxNetInstS
    (
        string prefab,
        Vector3 position, 
        Quaternion rotation,
        string script,
        float destroyTime
    )
    {
        tempGO = (GameObject)Instantiate(Resources.Load(prefab), position, rotation);
        if (destroyTime > 0)
        {
            Destroy(tempGO, destroyTime);
        }
        tempGO.AddComponent(script);
    }
    
    // GFXdestroy
    public static GameObject gfxInstD(string prefab, Vector3 position, Quaternion rotation)
    {
        // Effect with no timer; online it gets a shared view ID and a netGFX that is owned here
        // and not owned on the peer.
        tempGO = (GameObject)Instantiate(Resources.Load(prefab), position, rotation);
        
        // INTERNET STUFF!!!
        if (multiplayer)
        {
            int viewID = PhotonNetwork.AllocateViewID();
            PhotonView pv = tempGO.AddComponent<PhotonView>();
            pv.viewID = viewID;
            netGFX ng = tempGO.AddComponent<netGFX>();
            ng.isMine = true;
            
            thisGom.netview.RPC
            (
                "gfxNetInstD",
                PhotonTargets.OthersBuffered,
                prefab,
                position,
                rotation,
                viewID
            );
        }
        return tempGO;
    }
    
    [RPC]
    public void gfxNetInstD
    (
        string prefab,
        Vector3 position, 
        Quaternion rotation,
        int vID
    )
    {
        tempGO = (GameObject)Instantiate(Resources.Load(prefab), position, rotation);
        PhotonView pv = tempGO.AddComponent<PhotonView>();
        pv.viewID = vID;
        netGFX ng = tempGO.AddComponent<netGFX>();
        ng.isMine = false;
    }
    
    public static void gfxInstC(string prefab, Vector3 offset, float destroyTime = 0)
    {
        // Offset is read against the camera: offset.y along world up and offset.z along the
        // camera's forward, with offset.x ignored. Offset (5, 2, 3) places the effect 2 units up
        // and 3 ahead.
        tempGO = (GameObject)Instantiate(Resources.Load(prefab), 
            CamShake.myTrans.position + Vector3.up * offset.y + CamShake.myTrans.forward * offset.z, 
            CamShake.myTrans.rotation);
        if (destroyTime > 0)
        {
            Destroy(tempGO, destroyTime);
        }
        // Parented to the camera so it moves with the view; the peer uses its own camera, so the
        // effect sits in front of each player.
        tempGO.transform.parent = CamShake.myTrans;
        
        // INTERNET STUFF!!!
        if (multiplayer)
        {
            thisGom.netview.RPC
            (
                "gfxNetInstC",
                PhotonTargets.OthersBuffered,
                prefab,
                offset,
                destroyTime
            );
        }
    }
    
    [RPC]
    public void gfxNetInstC
    (
        string prefab,
        Vector3 offset,
        float destroyTime
    )
    {
        tempGO = (GameObject)Instantiate(Resources.Load(prefab), 
            CamShake.myTrans.position + Vector3.up * offset.y + CamShake.myTrans.forward * offset.z, 
            CamShake.myTrans.rotation);
        if (destroyTime > 0)
        {
            Destroy(tempGO, destroyTime);
        }
        tempGO.transform.parent = CamShake.myTrans;
    }
    
    // GFXdestroy
    public static GameObject gfxInstCD(string prefab, Vector3 offset)
    {
        // Camera-attached variant with no timer, using the same offset rule as gfxInstC and a
        // paired netGFX online.
        tempGO = (GameObject)Instantiate(Resources.Load(prefab), 
            CamShake.myTrans.position + Vector3.up * offset.y + CamShake.myTrans.forward * offset.z, 
            CamShake.myTrans.rotation);
        tempGO.transform.parent = CamShake.myTrans;
        
        // INTERNET STUFF!!!
        if (multiplayer)
        {
            int viewID = PhotonNetwork.AllocateViewID();
            PhotonView pv = tempGO.AddComponent<PhotonView>();
            pv.viewID = viewID;
            netGFX ng = tempGO.AddComponent<netGFX>();
            ng.isMine = true;
            
            thisGom.netview.RPC
            (
                "gfxNetInstCD",
                PhotonTargets.OthersBuffered,
                prefab,
                offset,
                viewID
            );
        }
        return tempGO;
    }
    
    [RPC]
    public void gfxNetInstCD
    (
        string prefab,
        Vector3 offset,
        int vID
    )
    {
        tempGO = (GameObject)Instantiate(Resources.Load(prefab), 
            CamShake.myTrans.position + Vector3.up * offset.y + CamShake.myTrans.forward * offset.z, 
            CamShake.myTrans.rotation);
        tempGO.transform.parent = CamShake.myTrans;
        
        PhotonView pv = tempGO.AddComponent<PhotonView>();
        pv.viewID = vID;
        netGFX ng = tempGO.AddComponent<netGFX>();
        ng.isMine = false;
    }
    
    public static void gfxInstP(string prefab, Vector3 position, statsController tgt, float destroyTime = 0)
    {
        // position is an offset from the unit in world axes; the effect starts with the unit's
        // rotation and is parented to it.
        tempGO = (GameObject)Instantiate
            (Resources.Load(prefab), tgt.myTrans.position + position, tgt.myTrans.rotation);
        if (destroyTime > 0)
        {
            Destroy(tempGO, destroyTime);
        }
        tempGO.transform.parent = tgt.myTrans;
        
        // INTERNET STUFF!!!
        if (multiplayer)
        {
            thisGom.netview.RPC
            (
                "gfxNetInstP",
                PhotonTargets.OthersBuffered,
                prefab,
                position,
                stats2Int(tgt),
                destroyTime
            );
        }
    }
    
    [RPC]
    public void gfxNetInstP
    (
        string prefab,
        Vector3 position, 
        int tgtInt,
        float destroyTime
    )
    {
        // The code must resolve to a unit, since its transform is read directly.
        statsController tgt = int2Stats(tgtInt);
        tempGO = (GameObject)Instantiate
            (Resources.Load(prefab), tgt.myTrans.position + position, tgt.myTrans.rotation);
        if (destroyTime > 0)
        {
            Destroy(tempGO, destroyTime);
        }
        tempGO.transform.parent = tgt.myTrans;
    }
    
    public static GameObject gfxInstPOD(string prefab, Vector3 position, statsController tgt)
    {
        // Unit-attached effect with no timer, paired across clients through a view ID and netGFX
        // ownership flags.
        tempGO = (GameObject)Instantiate
            (Resources.Load(prefab), tgt.myTrans.position + position, tgt.myTrans.rotation);
        tempGO.transform.parent = tgt.myTrans;
        
        if (multiplayer)
        {
            int viewID = PhotonNetwork.AllocateViewID();
            PhotonView pv = tempGO.AddComponent<PhotonView>();
            pv.viewID = viewID;
            netGFX ng = tempGO.AddComponent<netGFX>();
            ng.isMine = true;
            
            thisGom.netview.RPC
            (
                "gfxNetInstPOD",
                PhotonTargets.OthersBuffered,
                prefab,
                position,
                stats2Int(tgt),
                viewID
            );
        }
        
        return tempGO;
    }
    
    [RPC]
    public void gfxNetInstPOD
    (
        string prefab,
        Vector3 position, 
        int tgtInt,
        int vID
    )
    {
        statsController tgt = int2Stats(tgtInt);
        tempGO = (GameObject)Instantiate
            (Resources.Load(prefab), tgt.myTrans.position + position, tgt.myTrans.rotation);
        tempGO.transform.parent = tgt.myTrans;
        
        PhotonView pv = tempGO.AddComponent<PhotonView>();
        pv.viewID = vID;
        netGFX ng = tempGO.AddComponent<netGFX>();
        ng.isMine = false;
    }
    
    public static GameObject gfxInstWpn(string prefab, statsController tgt, int wpnIdx)
    {
        // Matches the position and rotation of weapon wpnIdx and parents to it; the index is sent
        // as is, so both clients must hold the same wpn order.
        tempGO = (GameObject)Instantiate
            (Resources.Load(prefab), tgt.wpn[wpnIdx].transform.position, tgt.wpn[wpnIdx].transform.rotation);
        tempGO.transform.parent = tgt.wpn[wpnIdx].transform;
        
        if (multiplayer)
        {
            int viewID = PhotonNetwork.AllocateViewID();
            PhotonView pv = tempGO.AddComponent<PhotonView>();
            pv.viewID = viewID;
            netGFX ng = tempGO.AddComponent<netGFX>();
            ng.isMine = true;
            
            thisGom.netview.RPC
            (
                "gfxNetInstWpn",
                PhotonTargets.OthersBuffered,
                prefab,
                stats2Int(tgt),
                wpnIdx,
                viewID
            );
        }
        
        return tempGO;
    }
    
    [RPC]
    public void gfxNetInstWpn
    (
        string prefab,
        int tgtInt,
        int wpnIdx,
        int vID
    )
    {
        statsController tgt = int2Stats(tgtInt);
        tempGO = (GameObject)Instantiate
            (Resources.Load(prefab), tgt.wpn[wpnIdx].transform.position, tgt.wpn[wpnIdx].transform.rotation);
        tempGO.transform.parent = tgt.wpn[wpnIdx].transform;
        
        PhotonView pv = tempGO.AddComponent<PhotonView>();
        pv.viewID = vID;
        netGFX ng = tempGO.AddComponent<netGFX>();
        ng.isMine = false;
    }
    
    public static void instaKillGFX(string prefab, statsController victim)
    {
        // instaKillUnit receives false here and true on the peer's copy.
        tempGO = (GameObject)Instantiate(Resources.Load(prefab), 
            victim.myTrans.position, victim.myTrans.rotation);
        tempGO.GetComponent<instaKillUnit>().setup(victim, false);
        
        // INTERNET STUFF!!!
        if (multiplayer)
        {
            thisGom.netview.RPC
            (
                "instaKillNet",
                PhotonTargets.OthersBuffered,
                prefab,
                stats2Int(victim)
            );
        }
    }
    
    [RPC]
    public void instaKillNet
    (
        string prefab,
        int victimInt
    )
    {
        statsController victim = int2Stats(victimInt);
        tempGO = (GameObject)Instantiate(Resources.Load(prefab), 
            victim.myTrans.position, victim.myTrans.rotation);
        tempGO.GetComponent<instaKillUnit>().setup(victim, true);
    }
    
    // INTERNET STUFF!!!
    public static void fling(statsController victim, statsController mage, statsController target)
    {
        ((GameObject)Instantiate(Resources.Load("slingMissile"))).GetComponent<slingMissile>().grabVictim
            (victim, mage, target.myTrans);
            
        // INTERNET STUFF!!!
        if (multiplayer)
        {
            // The sling missile gets no view ID, so the local and peer copies run independently;
            // the peer resolves the target with int2Trans.
            thisGom.netview.RPC
            (
                "netFling",
                PhotonTargets.OthersBuffered,
                stats2Int(victim), 
                stats2Int(mage), 
                stats2Int(target)
            );
        }
    }
    
    [RPC]
    public void netFling(int victim, int mage, int target)
    {
        ((GameObject)Instantiate(Resources.Load("slingMissile"))).GetComponent<slingMissile>().grabVictim
            (int2Stats(victim), int2Stats(mage), int2Trans(target));
    }

    /// <summary>
    /// A respawnTimer above 0 replaces the unit's respawnTime before the kill; the default -1 keeps
    /// the one it has. The unit is then killed and its object deactivated, and the peer does the
    /// same to its mirrored unit.
    /// </summary>
    public static void unsummon (statsController victim, int respawnTimer = -1)
    {
        if (respawnTimer > 0)
        {
            victim.respawnTime = respawnTimer;
        }
        victim.instaKill();
        victim.gameObject.SetActive(false);
        
        // INTERNET STUFF!!!
        if (multiplayer)
        {
            thisGom.netview.RPC
            (
                "netUnsummon",
                PhotonTargets.OthersBuffered,
                stats2Int(victim), 
                respawnTimer
            );
        }
    }
    
    [RPC]
    public void netUnsummon(int victimINT, int respawnTimer)
    {
        statsController victim = int2Stats(victimINT);
        if (respawnTimer > 0)
        {
            victim.respawnTime = respawnTimer;
        }
        victim.instaKill();
        victim.gameObject.SetActive(false);
    }

    /// <summary>
    /// target is a code in the peer's form, as stats2Int makes, or 333 or 444. int2LocalTrans flips
    /// it back to this client's slot, while the raw code goes to the peer, whose int2Trans reads it
    /// directly. An own unit at position 1, sub 2 has code 47: slot 7 here, slot 47 on the peer.
    /// </summary>
    public static GameObject chaseInst
    (
        string prefab,
        int target,
        Vector3 offset
    )
    {
        Transform myTarget = int2LocalTrans(target);
        tempGO = (GameObject)Instantiate(Resources.Load(prefab), 
            myTarget.position + offset, 
            myTarget.rotation);
        chasePlayer cp = tempGO.GetComponent<chasePlayer>();
        cp.target = myTarget;
        cp.offset = offset;
        // false here and true on the peer copy, the only difference between the two setups.
        cp.netCopy = false;

            
        // INTERNET STUFF!!!
        if (multiplayer)
        {
            int viewID = PhotonNetwork.AllocateViewID();
            PhotonView pv = tempGO.AddComponent<PhotonView>();
            pv.viewID = viewID;
            
            thisGom.netview.RPC
            (
                "chaseNetInst",
                PhotonTargets.OthersBuffered,
                prefab,
                target,
                offset,
                viewID
            );
        }
        return tempGO;
    }
    
    [RPC]
    public void chaseNetInst
    (
        string prefab,
        int target,
        Vector3 offset,
        int vID
    )
    {
        Transform myTarget = int2Trans(target);
        tempGO = (GameObject)Instantiate(Resources.Load(prefab), 
            myTarget.position + offset, 
            myTarget.rotation);
        chasePlayer cp = tempGO.GetComponent<chasePlayer>();
        cp.target = myTarget;
        cp.offset = offset;
        cp.netCopy = true;

        PhotonView pv = tempGO.AddComponent<PhotonView>();
        pv.viewID = vID;
    }
    
    public static void earthQuake(float duration)
    {
        // Shakes this client's camera and asks the peer to shake its own for the same duration.
        CamShake.earthquake(duration);
        
        // INTERNET STUFF!!!
        if (multiplayer)
        {
            thisGom.netview.RPC
            (
                "netQuake",
                PhotonTargets.OthersBuffered,
                duration
            );
        }
    }
    
    [RPC]
    public void netQuake(float duration)
    {
        CamShake.earthquake(duration);
    }
    
    public static void localShake(Vector3 position, Vector3 direction, Vector3 rotation)
    {
        // Shakes only when the camera is within 8 units of position (squared distance under 64);
        // the peer tests against its own camera, so the shake can fire on one client and not the
        // other.
        if ((CamShake.myTrans.position - position).sqrMagnitude < 64)
        {
            CamShake.shake(direction, rotation);
        }
        
        // INTERNET STUFF!!!
        if (multiplayer)
        {
            thisGom.netview.RPC
            (
                "netLocalShake",
                PhotonTargets.OthersBuffered,
                position,
                direction,
                rotation
            );
        }
    }
    
    [RPC]
    public void netLocalShake(Vector3 position, Vector3 direction, Vector3 rotation)
    {
        if ((CamShake.myTrans.position - position).sqrMagnitude < 64)
        {
            CamShake.shake(direction, rotation);
        }
    }
    
    /// <summary>
    /// Send-only: the peer shakes opposite to the direction at twice its length, converted into its
    /// camera's local space. A direction of (1, 0, 0) becomes (-2, 0, 0) in world space before that
    /// conversion.
    /// </summary>
    public static void p2Shake(Vector3 GFXdirection)
    {
        if (multiplayer)
        {
            thisGom.netview.RPC
            (
                "p2S",
                PhotonTargets.OthersBuffered,
                GFXdirection
            );
        }
    }
    
    [RPC]
    public void p2S(Vector3 GFXdirection)
    {
        CamShake.shake(CamShake.myTrans.InverseTransformDirection(-GFXdirection * 2), Vector3.zero);
    }
    
    /// <summary>
    /// Send-only: the peer's camera shakes, this one does not.
    /// </summary>
    public static void camShake(Vector3 direction, Vector3 rotation)
    {
        if (multiplayer)
        {
            thisGom.netview.RPC
            (
                "netShake",
                PhotonTargets.OthersBuffered,
                direction,
                rotation
            );
        }
    }
    
    [RPC]
    public void netShake(Vector3 direction, Vector3 rotation)
    {
        CamShake.shake(direction, rotation);
    }
    
    /// <summary>
    /// Overloads the inherited Instantiate with a prefab path; the inner call passes the loaded
    /// Object, so it binds to Unity's Object.Instantiate and does not recurse. Online the peer gets
    /// a plain copy with the shared view ID.
    /// </summary>
    public static GameObject Instantiate(string original, Vector3 position, Quaternion rotation)
    {
        tempGO = (GameObject)Instantiate
            (Resources.Load(original), position, rotation);

        // INTERNET STUFF!!!
        if (multiplayer)
        {
            int viewID = PhotonNetwork.AllocateViewID();
            PhotonView pv = tempGO.AddComponent<PhotonView>();
            pv.viewID = viewID;
            
            thisGom.netview.RPC
            (
                "netInst",
                PhotonTargets.OthersBuffered,
                original,
                position,
                rotation,
                viewID
            );
        }
        return tempGO;
    }
    
    [RPC]
    public void netInst
    (
        string original,
        Vector3 position, 
        Quaternion rotation,
        int vID
    )
    {
        tempGO = (GameObject)Instantiate
            (Resources.Load(original), position, rotation);
            
        PhotonView pv = tempGO.AddComponent<PhotonView>();
        pv.viewID = vID;
    }
    
    public static GameObject unitInst
    (
        string prefab, 
        Vector3 pos, 
        Quaternion rot, 
        int faction, 
        int position, 
        int sub,
        float multiplier,
        bool clone,
        bool follower = false
    )
    {
        tempGO = (GameObject)Instantiate
            (Resources.Load(prefab), pos, rot);
        
        // The RPC goes out before setSide runs here, with 1 - faction so the peer places the unit
        // on its mirrored side.
        if (multiplayer)
        {
            int viewID = PhotonNetwork.AllocateViewID();
            PhotonView pv = tempGO.AddComponent<PhotonView>();
            pv.viewID = viewID;
            
            thisGom.netview.RPC
            (
                "netUnit",
                PhotonTargets.OthersBuffered,
                prefab, 
                pos, 
                rot, 
                1 - faction, 
                position, 
                sub,
                multiplier,
                clone,
                follower,
                viewID
            );
        }
        
        statsController newUnit = tempGO.GetComponent<statsController>();
        // A follower becomes a bodyguard with respawnTime 0, on both clients, before setSide.
        if (follower)
        {
            newUnit.base_ai_type = ai.bodyguard;
            newUnit.ai_type = ai.bodyguard;
            newUnit.respawnTime = 0;
        }
        newUnit.setSide(faction, position, sub, prefab, multiplier, clone);
        
        return tempGO;
    }
    
    [RPC]
    public void netUnit
    (
        string prefab, 
        Vector3 pos, 
        Quaternion rot, 
        int faction, 
        int position, 
        int sub,
        float multiplier,
        bool clone,
        bool follower,
        int vID
    )
    {
        tempGO = (GameObject)Instantiate
            (Resources.Load(prefab), pos, rot);
        
        PhotonView pv = tempGO.AddComponent<PhotonView>();
        pv.viewID = vID;
        
        statsController newUnit = tempGO.GetComponent<statsController>();
        if (follower)
        {
            newUnit.base_ai_type = ai.bodyguard;
            newUnit.ai_type = ai.bodyguard;
            newUnit.respawnTime = 0;
        }
        newUnit.setSide(faction, position, sub, prefab, multiplier, clone);
    }
    
    // multiplayer compatible
    public static void unitPreload
    (
        string prefab,
        int pactID,
        int faction, 
        int position, 
        int sub,
        bool requireCount = false
    )
    {
        // Preloads the unit into its slot as dead and cloaked; slot is faction × 40 + position × 5
        // + sub, so faction 0, position 3, sub 4 gives 19.
        statsController s = (
            (GameObject)Instantiate(Resources.Load(prefab))).GetComponent<statsController>();
        tracker_gui.unit[faction * 40 + position * 5 + sub] = s.myTrans;
        tracker_gui.unitStats[faction * 40 + position * 5 + sub] = s;
        s.dead = true;
        s.cloaked = true;

        // Names the unit from pactDb; the four clone pacts below add clone, illusion or
        // creature-type flags, and other pacts skip the switch.
        s.unit_name = pactDb.id[pactID].name;
        
        switch ((pactEnum)pactID)
        {
            case pactEnum.cloneIllus:
                s.creatureType = creature_type.enchanted;
                s.illusion = true;
                s.clone = true;
                break;
            case pactEnum.clone1:
                s.clone = true;
                break;
            case pactEnum.clone2:
                s.clone = true;
                break;
            case pactEnum.clone3:
                s.clone = true;
                s.creatureType = creature_type.outsider;
                break;
        }
        
        // INTERNET STUFF!!!
        if (multiplayer)
        {
            int viewID = PhotonNetwork.AllocateViewID();
            PhotonView pv = s.gameObject.AddComponent<PhotonView>();
            pv.viewID = viewID;
            
            thisGom.netview.RPC
            (
                "unitNetPL",
                PhotonTargets.OthersBuffered,
                prefab,
                pactID,
                1 - faction, 
                position, 
                sub,
                requireCount,
                viewID
            );
            
            // Counts a counted preload only when online; the peer counts its copy too and reports
            // its total back.
            if (requireCount)
            {
                preloadCount ++;
            }
        }
    }
    
    /// <summary>
    /// Peer side of unitPreload at the mirrored faction. With requireCount it raises this client's
    /// preloadCount and sends the new total, which the sender stores as opponentPreloadCount.
    /// </summary>
    [RPC]
    public void unitNetPL
    (
        string prefab,
        int pactID,
        int faction, 
        int position, 
        int sub,
        bool requireCount,
        int vID
    )
    {
        statsController s = (
            (GameObject)Instantiate(Resources.Load(prefab))).GetComponent<statsController>();
        tracker_gui.unit[faction * 40 + position * 5 + sub] = s.myTrans;
        tracker_gui.unitStats[faction * 40 + position * 5 + sub] = s;
        s.dead = true;
        s.cloaked = true;

        s.unit_name = pactDb.id[pactID].name;
        
        switch ((pactEnum)pactID)
        {
            case pactEnum.cloneIllus:
                s.creatureType = creature_type.enchanted;
                s.illusion = true;
                s.clone = true;
                break;
            case pactEnum.clone1:
                s.clone = true;
                break;
            case pactEnum.clone2:
                s.clone = true;
                break;
            case pactEnum.clone3:
                s.clone = true;
                s.creatureType = creature_type.outsider;
                break;
        }
        
        if (requireCount)
        {
            preloadCount ++;
            sendMsg(IOMsg.confirmPreloadCount, preloadCount);
        }
        
        PhotonView pv = s.gameObject.AddComponent<PhotonView>();
        pv.viewID = vID;
    }
    
    
    // transform encryption - used by multiplayer compatible functions
    public static int stats2Int(statsController stats)
    {
        // Null becomes -1. Otherwise the faction is flipped before packing, so the code names the
        // slot the unit holds on the peer: faction 0, position 3, sub 1 gives 40 + 15 + 1 = 56.
        if (stats == null)
        {
            return -1;
        }
        return (1 - stats.faction) * 40 + stats.position * 5 + stats.sub_unit;
    }
    
    /// <summary>
    /// Reads a received code as a local slot without flipping, since the sender already flipped it;
    /// -1 gives null.
    /// </summary>
    public static statsController int2Stats(int num)
    {
        if (num == -1)
        {
            return null;
        }
        return tracker_gui.unitStats[num];
    }
    
    /// <summary>
    /// Transform counterpart of int2Stats, checking the two reserved codes before the slot lookup.
    /// </summary>
    public static Transform int2Trans(int num)
    {
        if (num == 333)
        {
            return tracker_gui.unit[5];
        }
        else if (num == 444)
        {
            return CamShake.myTrans;
        }
        
        return tracker_gui.unit[num];
    }
    
    /// <summary>
    /// For a code meant for the peer: flips the faction half back so it names this client's own
    /// slot, leaving the two reserved codes alone. 47 becomes 7 and 7 becomes 47.
    /// </summary>
    public static Transform int2LocalTrans(int num)
    {
        if (num == 333) // main tower
        {
            return tracker_gui.unit[5];
        }
        else if (num == 444) // main camera
        {
            return CamShake.myTrans;
        }
        
        if (num < 40)
        {
            num += 40;
        }
        else
        {
            num -= 40;
        }
        
        return tracker_gui.unit[num];
    }
    
    
}

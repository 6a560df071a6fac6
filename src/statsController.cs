/*
 * Holds one combat unit's stats, status effects and health, and runs its damage, healing, death
 * and buff recalculation as chains of events. On first run, init subscribes the unit's own
 * handlers to its events: take_damage applies resistance and modifiers, raises onTakeDamage, which
 * reaches takeDamageActually, then onLoseLife and loseLife, which may raise onDeath and reach die.
 * Other scripts can replace any link with the toggle methods or add to it through the many events.
 * Buffs are rebuilt from base values each time, with subscribers reapplying their part. In
 * multiplayer, changes are sent through sendMsg as Photon RPCs and applied on other clients by
 * getMsg, while a faction-1 client skips its own damage logic.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Start runs init only for units placed in the scene; units set up through setSide leave
/// placedInScene false, and only shadow clones have setSide call init itself.
/// </summary>
public class statsController : MonoBehaviour
{
    public pactEnum id;
    public string prefab;
    public string unit_name = "nameless"; //should be useless now
    
    //used to derive terrain effects, ai ego, aoe, turning animations
    public int faction; //0 - blue, 1 - red, will expand if we get more factions/opposing teams
    /// <summary>
    /// Position 0 gets the large map circle and position 1 the white marker. Units at positions
    /// below 2 with sub_unit 0 can heal past max_hp, and their health is never capped at max_hp
    /// when damage is taken.
    /// </summary>
    public int position; //player # 
    public int sub_unit; //summoned unit #
    public string sprite_name = "fem_mage"; //name of sprite in notification area
    [HideInInspector]
    public int respawnTime = 60;
    public creature_type creatureType = creature_type.folk;
    [HideInInspector]
    public float multiplier = 1f;

    //used mostly to reset certain variables
    [HideInInspector]
    public Vector3 startPosition;

    public SkinnedMeshRenderer skin;
    /// <summary>
    /// Cached from the renderer on the first skin swap, so the unit can return to its own materials
    /// when newSkinMat goes back to -1.
    /// </summary>
    Material[] originalMaterial;
    /// <summary>
    /// Same length as originalMaterial. Each slot gets the same override material from
    /// tracker.unitSkins.
    /// </summary>
    Material[] newMaterial;
    [HideInInspector]
    public int newSkinMat = -1;
    
    /// <summary>
    /// Created once, in the first init, and parented to the unit.
    /// </summary>
    protected healthBar hpBar;
    
    [HideInInspector]
    public statsController last_attacker;
    [HideInInspector]
    public statsController last_attacker_temp;

    public spellcasting_script spcasting;

    public ai base_ai_type; //starting ai of unit, used for terrain effects.
    public ai ai_type;

    public ai_base ai_script;
    
    [HideInInspector] public bool shroud;
    [HideInInspector]public bool spellproof;

    public int spellImmunityRank; //this is their spellproof rank, 1 = rare spells, 2 = epic, 3 = legendary
    /// <summary>
    /// The check in spellable uses &gt;=, so a spell whose mp equals this value is also refused.
    /// </summary>
    public float magicReistance; //if spell MP is below this, it is immune to the spell.

    public bool beastFriend;

    [HideInInspector] public bool worship;
    public int defaultHitSound;
    /// <summary>
    /// Index into hitSound, played on melee hits. Skins can change it, and init and a return to the
    /// original skin restore defaultHitSound.
    /// </summary>
    int hSound;
    /// <summary>
    /// Cached the first time a gas update arrives over the network, so the additive shader can be
    /// undone when gas reaches zero.
    /// </summary>
    Shader origShader;
    
    /// <summary>
    /// Status effect objects, created the first time each is needed. Slot 0 is stun, 1 sleep, 2
    /// darkness for blind, 3 confused for fear, charm or berserk, and 4 lure.
    /// </summary>
    private GameObject[] statusFX = new GameObject[5];

    protected bool _sleep = false;
    //stunned can stack.
    protected int _stunned = 0;
    /// <summary>
    /// Each counter goes up on every true assignment and down on every false one, and the property
    /// reads true while it is above zero. Two stuns therefore need two releases before the unit
    /// acts again.
    /// </summary>
    protected int _fear = 0;
    protected int _blind = 0;
    protected int _rooted = 0; 
    protected int _frozen = 0;
    protected int _lure = 0;
    protected int _cloaked = 0;
    protected int _gas = 0;

    /// <summary>
    /// Unlike the counters, sleep is a plain flag, so one false assignment wakes the unit however
    /// many sources put it to sleep.
    /// </summary>
    public virtual bool sleep
    {
        get
        {
            return _sleep;
        }
        set
        {
            _sleep = value;
            updateStatus();
        }
    }
    /// <summary>
    /// Each change calls updateStatus, which refreshes the animator speed, the AI and the status
    /// effects, and sends the new counters to other clients.
    /// </summary>
    public virtual bool stunned
    {
        get
        {
            return _stunned > 0;
        }
        set
        {
            if (value) 
                _stunned ++;
            else 
                _stunned --;
            updateStatus();
        }
    }
    public virtual bool fear
    {
        get
        {
            return _fear > 0;
        }
        set
        {
            if (value) 
                _fear ++;
            else 
                _fear--;
            updateStatus();
        }
    }
    public virtual bool blind
    {
        get
        {
            return _blind > 0;
        }
        set
        {
            if (value) 
                _blind ++;
            else 
                _blind--;
            updateStatus();
        }
    }
    public virtual bool rooted
    {
        get
        {
            return _rooted > 0;
        }
        set
        {
            if (value) 
                _rooted ++;
            else 
                _rooted--;
            updateStatus();
        }
    }
    public virtual bool frozen
    {
        get
        {
            return _frozen > 0;
        }
        set
        {
            if (value) 
                _frozen ++;
            else 
                _frozen--;
            updateStatus();
        }
    }
    public virtual bool lure
    {
        get
        {
            return _lure > 0;
        }
        set
        {
            if (value) 
                _lure ++;
            else 
                _lure--;
            updateStatus();
        }
    }
    /// <summary>
    /// Unlike the other status counters, this setter does not call updateStatus, so cloaking shows
    /// no effect and sends no message. init sets the counter back to zero.
    /// </summary>
    public virtual bool cloaked
    {
        get
        {
            return _cloaked > 0;
        }
        set
        {
            if (value) 
                _cloaked ++;
            else 
                _cloaked--;
        }
    }

    /// <summary>
    /// A counter assigned directly. Each assignment sends the value and the object's layer to other
    /// clients. While it is above zero, both take_damage overloads ignore fire damage.
    /// </summary>
    public int gas
    {
        get
        {
            return _gas;
        }
        set
        {
            _gas = value;
            sendMsg(statsMsg.updateGas, _gas, gameObject.layer);
        }
    }

    /// <summary>
    /// Depends on the order of the ai enum: any ai_type at or after ai.frenzied blocks buffs, and
    /// so does being frozen or blind.
    /// </summary>
    public bool okToBuff()
    {
        return (!frozen && !blind && ai_type < ai.frenzied);
    }
    public bool okToHeal()
    {
        return (!dead && ai_type < ai.frenzied && enabled);
    }
    public bool canWalk()
    {
        return (!rooted && !frozen);
    }
    public bool canAttack()
    {
        return (!frozen);
    }
    public bool fly;
    public float charmResist;
    public Animator anim;
    public NavMeshAgent nav_agent;
    AnimatorStateInfo state;
    public CharacterController cc;

    protected tracker_gui tracker;

    protected GameObject mapCircle;

    public Transform myTrans;

    public int buffedness;


    protected bool _dead = false;
    public virtual bool dead
    {
        get
        {
            return _dead;
        }
        set
        {
            _dead = value;
        }
    }

    public float baseHP = 100f;
    public float max_hp = 100f;
    public float cur_hp = 100f;
    public float speed = 1f;
    public float baseScale = 1f;
    public float pain_threshold = 20f;
    public weapon_script[] wpn = new weapon_script[4];
    public float[] wpn_dmg = new float[4];
    public d_type[] wpn_dmgtype = new d_type[4];
    public float base_rot = 4f;
    public float rot = 4f;
    public float alert_range = 15f;

    public float[] dmgResist = new float[5];  

    public shieldScript shield;
    public bool shadowClone = false;
    public bool illusion = false;
    public bool clone = false;

    bool initialized;
    private bool placedInScene = true;

    protected virtual void Start()
    {
        if (placedInScene)
            init();
    }
    /// <summary>
    /// Sums the damage of equipped weapons and divides by rot. Since haste lowers rot, faster units
    /// score higher. Example: weapons with 10 and 20 damage and rot 4 give 30 / 4 = 7.5.
    /// </summary>
    public float attackStats()
    {
        float sum = 0;
        for (int a = 0; a < 4; a++)
            if (wpn[a] != null)
                sum += wpn[a].damage;

        return sum/rot;
    }
    /// <summary>
    /// The guarded block runs once per component: it subscribes the handlers, finds components and
    /// scales stats. Everything after it runs on every call, turning components back on and
    /// resetting health, weapons and tracker registration.
    /// </summary>
    public virtual void init()
    {
        if (!initialized)
        {
            initialized = true;

            // Subscribing only inside the guard matters: a second subscription would run each
            // handler twice per event, for example taking damage twice.
            onTakeDamage += new takeDmgHandler(takeDamageActually);
            onLoseLife += new statsFloatHandler(loseLife);
            onDeath += new statsBoolHandler(die);
            healEvent += new statsFloatHandler(healActually);

            if (myTrans == null)
                myTrans = transform;
            if (anim == null)
                anim = GetComponent<Animator>();
            if (cc == null)
                cc = GetComponent<CharacterController>();
            if (nav_agent == null)
                nav_agent = GetComponent<NavMeshAgent>();
            if (ai_script == null)
                ai_script = GetComponent<ai_base>();

            // The guard keeps this scaling from compounding on repeated init calls, because baseHP
            // and wpn_dmg are modified in place.
            baseHP *= multiplier;
            newSkinMat = -1;
            for (int a = 0; a < 4; a++)
                if (wpn_dmg[a] > 0)
                    wpn_dmg[a] *= multiplier;



            tracker = tracker_gui.tracker;
            switch (position)
            {
                case 0:
                    mapCircle = (GameObject)Instantiate(faction == 0 ? tracker.cirBlueBig : tracker.cirRedBig, myTrans.position - Vector3.up, Quaternion.LookRotation(myTrans.up));
                    break;
                case 1:
                    mapCircle = (GameObject)Instantiate(faction == 0 ? tracker.arrWhite : tracker.cirWhite, myTrans.position, Quaternion.LookRotation(myTrans.up));
                    break;
                default:
                    mapCircle = (GameObject)Instantiate(faction == 0 ? tracker.cirBlue : tracker.cirRed, myTrans.position, Quaternion.LookRotation(myTrans.up));
                    break;
            }
            mapCircle.transform.parent = transform;
            mapCircle.transform.localRotation = Quaternion.Euler(new Vector3(-90, 90, 0));


            // Writes to sharedMaterials, so the ambient colour reaches every renderer that shares
            // these materials, not just this unit.
            if (skin != null)
                for (int a = 0; a < skin.sharedMaterials.Length; a++)
                    skin.sharedMaterials[a].SetVector("_echoRGBA", tracker_gui.getAmbientColor());

            if (hpBar == null)
            {
                // Places the bar at the controller's center scaled by 2.2 and baseScale, so cc
                // must be present by this point.
                hpBar = ((GameObject)Instantiate(Resources.Load("healthBar"), myTrans.position + cc.center*2.2f*baseScale, myTrans.rotation)).GetComponent<healthBar>();
                hpBar.transform.parent = myTrans;
            }

            if (GOM.multiplayer)
                netview = GetComponent<PhotonView>();
            // A faction-1 client in multiplayer skips local damage, healing, death and resizing,
            // and sends nothing. It gets those results from the faction-0 side through getMsg.
            if (GOM.multiplayer && GOM.playerFaction == 1)
                multiplayerSkip = true;
            else
                multiplayerSkip = false;
        }
       
        // Turned back on here because dieRoutine and instaKill turn off the animator, controller
        // and nav agent.
        if (cc != null)
            cc.enabled = true;
        if (anim != null)
        {
            anim.enabled = true;
            anim.speed = 1;
        }
        if (nav_agent != null)
            nav_agent.enabled = true;
            
        mapCircle.SetActive(true);
        // Restores weapon damage and type from the stored values, which drops any power buff
        // applied before.
        for (int a = 0; a < 4; a++)
        {
            if (wpn[a] != null)
            {
                wpn[a].damage = wpn_dmg[a];
                wpn[a].damage_type = wpn_dmgtype[a];
            }
        }

        _cloaked = 0;
        startPosition = myTrans.position;
        // Full health on every init. Any toughness bonus applies only when toughnessBuff runs
        // again.
        cur_hp = max_hp = baseHP;

        hSound = defaultHitSound;

        tracker_gui.unit[faction * 40 + position * 5 + sub_unit] = transform;
        tracker_gui.unitStats[faction * 40 + position * 5 + sub_unit] = this;
        // Summoned sub-units at positions 0 and 1 leave the portrait sprite of their slot
        // unchanged.
        if (sprite_name != string.Empty && (position > 1 || sub_unit == 0))
            tracker.sprite_team[faction].unit[position].mySprite.spriteName = sprite_name;

        tracker.sprite_team[faction].unit[position].enabled = true;
        dead = false;
        tracker_gui.unit_summoned[faction * 8 + position] = true;
        respawnTime = 60;
        if (ai_script != null)
        {
            ai_script.init();
        }
        buffedness = 0;


        // Position syncing starts on every client for the faction-0 position-1 main unit, and only
        // on the faction-0 client for positions 2 and up.
        if (GOM.multiplayer)
        {
            if (faction == 0 && position == 1 && sub_unit == 0)
            {
                StartCoroutine(updatePos());
            }
            else if (position > 1 && GOM.playerFaction == 0)
            {
                StartCoroutine(updatePos());
            }
        }
    }

    public void resetHpBarPos()
    {
        if (hpBar == null)
            return;
        // Uses the same offset as in init, for when baseScale or the controller changes.
        hpBar.transform.position = myTrans.position + cc.center * 2.2f * baseScale;
    }

    /// <summary>
    /// Every 2 to 4 seconds, chosen at random, sends the current position to other clients as a
    /// buffered RPC. It loops until the coroutine stops, for example when the object is
    /// deactivated.
    /// </summary>
    IEnumerator updatePos()
    {
        while (true)
        {
            yield return new WaitForSeconds(Random.Range(2f, 4f));
            object[] args = {myTrans.position};
            netview.RPC("fixPos", PhotonTargets.OthersBuffered, args);
        }
    }
    [RPC]
    public void fixPos(Vector3 pos)
    {
        // Snaps only when the copies differ by more than 0.5 units (squared distance 0.25), so
        // small drift is left alone.
        if ((myTrans.position-pos).sqrMagnitude > 0.25f)
        {
            myTrans.position = pos;
        }
    }

    bool multiplayerSkip = false;
    PhotonView netview;
    /// <summary>
    /// Sends the message type as an int with its arguments, buffered for other clients. Nothing is
    /// sent outside multiplayer or from a faction-1 client.
    /// </summary>
    public void sendMsg(statsMsg msgType, params object[] args)
    {
        if (!GOM.multiplayer || multiplayerSkip) return;
        netview.RPC("getMsg", PhotonTargets.OthersBuffered, new object[] { (int) msgType, args });
        
    }
    [RPC]
    public void getMsg(int msgType, params object[] args)
    {
        switch ((statsMsg)msgType)
        {
            case statsMsg.healLife:
                healActually(this, (float)args[0]);
                break;
            case statsMsg.loseLife:
                loseLife(this, (float)args[0]);
                break;
            case statsMsg.wpnNetView:
                wpn[0].attachNetView((int)args[0]);
                break;
            case statsMsg.poof:
                StartCoroutine(poof());
                break;
            case statsMsg.die:
                StartCoroutine(dieRoutine());
                tracker.StartCoroutine(tracker.unitDeathHandler(this));
                break;
            case statsMsg.updateStatus:
                // Overwrites the counters with the sender's raw values instead of going through
                // the setters, which would only add or subtract one.
                ai_type = (ai)(int)args[0];
                _lure = (int)args[1];
                _stunned = (int)args[2];
                _sleep = (bool)args[3];
                _blind = (int)args[4];
                _fear = (int)args[5]; 
                _rooted = (int)args[6];
                _frozen = (int)args[7];
                updateStatus();
                break;
            // Also copies the layer sent with the gas value. While gas is above zero the skin uses
            // the additive shader.
            case statsMsg.updateGas:
                _gas = (int)args[0];
                gameObject.layer = (int)args[1];
                if(skin != null){
                   if(origShader == null){
                       origShader = skin.material.shader;
                   }
                 if(_gas > 0){
                     skin.material.shader = Shader.Find("echoLogin/Additive/10-Fastest");
                 
                   }else{
                       skin.material.shader = origShader;
                   }
                } 
               break;
            
            // Example: base_rot 4 and speed 2 give rot 2. Speed 0.1 is clamped to 0.3, giving rot
            // of about 13.3.
            case statsMsg.updateSpeed:
                speed = (float)args[0];
                if (anim != null)
                {
                        rot = base_rot/Mathf.Clamp(speed, 0.3f, 3);
                        anim.SetFloat(an.hasteFloat, Mathf.Clamp(speed, 0.3f, 3));
                }
                break;
            case statsMsg.updateSkin:

                int skinIdx = (int)args[0];
                // Accepts -1, meaning the original skin, up to the last index of unitSkins; any
                // other value is ignored.
                if (skinIdx < -1 || skinIdx >= tracker.unitSkins.Length)
                    break;
                if (originalMaterial == null)
                {
                    originalMaterial = skin.materials;
                    newMaterial = new Material[originalMaterial.Length];
                }
                newSkinMat = skinIdx;
                if (newSkinMat != -1)
                {
                    for (int a = 0; a < newMaterial.Length; a++)
                        newMaterial[a] = tracker.unitSkins[newSkinMat];
                    skin.materials = newMaterial;
                    
                    // Chooses the hit sound for the new skin. Skin 7 keeps the current sound, and
                    // skins 5, 6 and higher fall back to sound 0.
                    switch (newSkinMat)
                    {
                        case 0:
                            hSound = 1;
                            MasterAudio.PlaySound3DAtTransformAndForget("freeze", myTrans);
                            break;
                        case 1:
                            hSound = 2;
                            MasterAudio.PlaySound3DAtTransformAndForget("freeze", myTrans);
                            break;
                        case 2:
                            hSound = 3;
                            MasterAudio.PlaySound3DAtTransformAndForget("freeze", myTrans);
                            break;
                        case 3:
                            hSound = 2;
                            break;
                        case 4:
                            hSound = 3;
                            MasterAudio.PlaySound3DAtTransformAndForget("freeze", myTrans);
                            break;
                        case 7:
                            break;
                        default:
                            hSound = 0;
                            break;
                    }
                    
                    //the only time you have to worry about gas is when the skin should be visible.
                    if(gas > 0 && newSkinMat < 5){
                    skin.material.shader = Shader.Find("echoLogin/Additive/10-Fastest");
                    }
                    
                }
                else
                {
                    skin.materials = originalMaterial;
                    hSound = defaultHitSound;
                }
                break;
            // Calling loseLife with zero damage refreshes the sprite and bar, raises onLifeChanged
            // and runs the death check on the new values.
            case statsMsg.updateHealth:
                cur_hp = (float)args[0];
                max_hp = (float)args[1];
                loseLife(this, 0);
                break;
            
            case statsMsg.changeSize:
                StartCoroutine(sizeCoroutine((Vector3) args[0]));
                break;
            
            case statsMsg.teleport:
                myTrans.position = (Vector3)args[0];
                break;
        }
    }

    public event targetHandler onTargeted;
    /// <summary>
    /// Raises onTargeted before answering, so listeners hear of every targeting attempt, including
    /// ones that shroud then refuses.
    /// </summary>
    public bool targetable(spellcasting_script caster, spellEnum spellID)
    {
        if (onTargeted != null)
            onTargeted(this, caster, spellID);
        return !shroud;
    }
    public event targetedHandler onSpellCasted;
    /// <summary>
    /// Listeners are told even when the spell is then refused. Example: spellImmunityRank 2 refuses
    /// any spell whose rarity converts to 0 or 1.
    /// </summary>
    public bool spellable(statsController caster, spellEnum spellID, float mp)
    {
        if (onSpellCasted != null)
            onSpellCasted(this, caster, spellID);

        if (dead)
            return false;
        else if (spellproof || spellImmunityRank > (int)spellMethods.spellRarity(spellID) || magicReistance >= mp)
            return false;
        else
            return true;
    }
    /// <summary>
    /// Returns whether or not the unit is currently attackable.
    /// </summary>
    /// <param name="attacker"></param>
    /// <returns></returns>
    public virtual bool attackable(statsController attacker)
    {
        // Units never attack themselves, and beasts and beast-friend units never attack each other
        // in either direction.
        if (cloaked || dead || attacker == this || !enabled)
            return false;
        if (attacker.beastFriend && creatureType == creature_type.beast) return false;
        if (attacker.creatureType == creature_type.beast && beastFriend) return false;
        return true;
    }

    #region customBuffHandling

    /// <summary>
    /// Buff methods reset a value to its base and then raise these events, so each active buff
    /// reapplies its own part.
    /// </summary>
    public event statsBuffHandler PowerAdd;
    public event statsBuffHandler PowerMult;
    public event statsBuffHandler ToughAdd;
    public event statsBuffHandler ToughMult;
    public event statsBuffHandler AIChange;
    public event statsBuffHandler skinSet;
    public event statsBuffHandler spellProofChange;
    public event statsFloatHandler removeBuff;
    public event dispelBuffHandler removeMental;
    public event dispelBuffHandler removeInvis;

    /// <summary>
    /// Speed changes only when an animator exists; units without one ignore haste.
    /// </summary>
    public void changeSpeed(float change)
    {
        if (anim != null)
        {
            speed += change;
            rot = base_rot/Mathf.Clamp(speed, 0.3f, 3);
            anim.SetFloat(an.hasteFloat, Mathf.Clamp(speed, 0.3f, 3));
            sendMsg(statsMsg.updateSpeed, speed);
        }
    }
    /// <summary>
    /// Additive subscribers run before multiplicative ones, so multipliers also scale the added
    /// damage. Example: base 10, +5 and then x2 gives 30.
    /// </summary>
    public void powerBuff()
    {
        for (int a = 0; a < 4; a++)
        {
            if (wpn[a] != null)
            {
                wpn[a].damage = wpn_dmg[a];
            }
        }

        if (PowerAdd != null)
            PowerAdd();
        if (PowerMult != null)
            PowerMult();
    }
    public void toughnessBuff()
    { 
        // Removes the previous bonus while keeping any damage already taken. Example: baseHP 100,
        // max 150, cur 120 becomes cur 70 and max 100 before subscribers add their bonuses again.
        cur_hp = cur_hp - (max_hp - baseHP);
        max_hp = baseHP;

        if (ToughAdd != null)
            ToughAdd();
        if (ToughMult != null)
            ToughMult();

        if (cur_hp > max_hp)
            cur_hp = max_hp;

        // Refreshes the health display and checks for death through loseLife with zero damage. If
        // cur_hp ends at or below zero, onDeath is raised.
        loseLife(this, 0);
        sendMsg(statsMsg.updateHealth, cur_hp, max_hp);
    }
    public virtual void aiChange()
    {
        // Resets to the starting AI. Subscribers may then set charm, berserk or similar, and the
        // status effects are refreshed to match.
        ai_type = base_ai_type;
        if (AIChange != null)
            AIChange();
        updateStatusFX();
    }
    public void spellproofChange()
    {
        // Cleared first, so only subscribers still granting spell immunity set it back.
        spellproof = false;
        if (spellProofChange != null)
            spellProofChange();
    }
    /// <summary>
    /// Subscribers compare the power with their own strength and remove themselves. Living shadow
    /// clones and illusions also vanish through poof.
    /// </summary>
    public void dispelBuffs(float power)
    {
        if (removeBuff != null)
            removeBuff(this, power);

        if (!dead)
        {
            if (shadowClone || illusion)
            {
                StartCoroutine(poof());
            }
        }
    }

    public void dispelMental()
    {
        if (removeMental != null)
            removeMental();
    }
    public void dispelInvis()
    {
        if (removeInvis != null)
            removeInvis();
    }
    #endregion
    #region damageHandling

    #region damageEvents
    public event takeDmgHandler onTakeDamage;
    public event statsFloatHandler onLoseLife;
    public event dmgModifier damageModifier;
    public event hitHurtEvent onHit;
    public event hitHurtEvent onMeleeHit;
    public event hitHurtEvent onHurt;
    public event hitHurtEvent onMeleeHurt;
    public event statsFloatHandler healEvent;
    /// <summary>
    /// Should be triggered by any heal spell or effect.  Most subcribers actually call healActually(), which DOES NOT trigger this event, but is what's actually handled.
    /// </summary>
    /// <param name="amt"></param>
    public void heal(float amt)
    {
        if (multiplayerSkip) return;
        if (healEvent != null && amt > 0)
            healEvent(this, amt);
    }
    /// <summary>
    /// Does not handle anything other than the healing.  unitStats.heal() should be the method unit is triggered to take healing with.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="arg"></param>
    protected void healActually(statsController sender, float arg)
    {
        sendMsg(statsMsg.healLife, arg);

        // The main unit at positions 0 and 1 can heal past max_hp; all other units are capped at
        // max_hp.
        if (position < 2 && sub_unit == 0)
        {
            cur_hp += arg;
        }
        else
            cur_hp = Mathf.Min(cur_hp + arg, max_hp);

        tracker.StartCoroutine(tracker.updateSpriteHealth(faction, position));

        // The bar ratio is floored at zero, so negative health shows as an empty bar.
        hpBar.setHealth(Mathf.Max(cur_hp / max_hp, 0));
        if (onLifeChanged != null)
            onLifeChanged(this);
    }
    
    ///<summary>
    ///This should be called to TAKE dmg.  It has no relation to sender.
    ///</summary>
    public virtual void take_damage(d_type dmg_type, float dmg_amt)
    {
        if (multiplayerSkip) return;
        if (cur_hp <= 0) return;
        if (gas > 0 && dmg_type == d_type.fire) return;
        float nDmg = dmg_amt * (1 - dmgResist[(int)dmg_type]);
        if (damageModifier != null)
            damageModifier(null, this, dmg_type, ref nDmg);
        if (onTakeDamage != null)
            onTakeDamage(null, nDmg, dmg_type, false);
            
    }
    ///<summary>
    ///This method should be called to deal damage on hit.  
    ///</summary>
    public virtual void take_damage(d_type dmg_type, float dmg_amt, statsController attacker, bool melee = false)
    {
        if (multiplayerSkip) return;
        if (dead) return;
        if (gas > 0 && dmg_type == d_type.fire) return;
        float nDmg = dmg_amt * (1 - dmgResist[(int)dmg_type]);
        if (damageModifier != null)
            damageModifier(attacker, this, dmg_type, ref nDmg);
        if (onTakeDamage != null)
            onTakeDamage(attacker, nDmg, dmg_type, melee);
            
        if (last_attacker != null)
        {
            last_attacker_temp = last_attacker;
        }
        last_attacker = attacker;
        // A hit from the same faction's position-1 unit is not kept as last_attacker; the previous
        // attacker, if any, is restored.
        if (last_attacker.faction == faction && last_attacker.position == 1)
        {
            last_attacker = null;
            if (last_attacker_temp != null)
            {
                last_attacker = last_attacker_temp;
            }
        }
    }
    ///<summary>
    ///Should only be called by events because take_damage can trigger this if sender is set to null.
    ///</summary>
    protected void takeDamageActually(statsController sender, float dmg, d_type type, bool melee)
    {
        if (onHurt != null)
            onHurt(sender, this, type, dmg);
        
        if (melee)
        {
            if (onMeleeHurt != null)
                onMeleeHurt(sender, this, type, dmg);
            hS(hSound);
        }
        if (sender != null)
            sender.hitEvent(this, dmg, type, melee);

        if (dmg < 0)
        {
            heal(-dmg);
            return;
        }
        if (onLoseLife != null)
            onLoseLife(this, dmg);
    }
    [RPC]
    public void hS(int s)
    {
        if (s < 0 || s >= hitSound.Length)
            return;
        MasterAudio.PlaySound3DAtTransformAndForget(hitSound[s], myTrans);
        if (!GOM.multiplayer || multiplayerSkip)
            return;
        object[] args = {s};
        netview.RPC("hS", PhotonTargets.OthersBuffered, args);
    }
    /// <summary>
    /// Indexed by hSound. Skins pick indexes 1 to 3, and 0 is the plain hit.
    /// </summary>
    public static string[] hitSound = {"hit", "hitRock", "hitMetal", "hitWood"};
    
    
    ///<summary>
    ///This will be triggered on sender if that object is passed along via take_damage.  Use it via things that deal damage.
    ///</summary>
    public void hitEvent(statsController sender, float dmg, d_type type, bool melee)
    {
        if (onHit != null)
            onHit(this, sender, type, dmg);
        if (melee && onMeleeHit != null)
            onMeleeHit(this, sender, type, dmg);
    }
    ///<summary>
    ///Used by fire trap.  Takes the % of current health.
    ///</summary>
    public void loseLife(float percentage)
    {
        if (multiplayerSkip) return;
        if (percentage < 0) return;
        if (onLoseLife != null)
            onLoseLife(this, cur_hp * percentage);
    }
    /// <summary>
    /// if we must be killed, use take_damage and leave pain_threshold at a large number.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="dmg"></param>
    public virtual void loseLife(statsController sender, float dmg)
    {
        sendMsg(statsMsg.loseLife, dmg);


        // Health is floored at -10. Only units that are not main position-0 or position-1 units
        // are also capped at max_hp when negative damage raises it.
        if (position < 2 && sub_unit == 0)
        {
            cur_hp = Mathf.Max(cur_hp - dmg, -10);
        }
        else 
            cur_hp = Mathf.Clamp(cur_hp - dmg, -10, max_hp);
        
        // Scans positions 2 to 7 of the unit's own faction, five sub-unit slots each. The first
        // living unit found sets cur_hp to 1 and ends both loops.
        if (worship)
        {
            bool found = false;
            for (int a = 2; a < 8 && !found; a++)
            {
                for (int b = 0; b < 5; b++)
                    if (tracker_gui.unitStats[faction * 40 + a * 5 + b] != null && !tracker_gui.unitStats[faction * 40 + a * 5 + b].dead)
                    {
                        cur_hp = 1;
                        found = true;
                        break;
                    }
            }
        }

        tracker.StartCoroutine(tracker.updateSpriteHealth(faction, position));

        hpBar.setHealth(Mathf.Max(cur_hp / max_hp, 0));
        // Any positive damage wakes a sleeper and raises wakeEvent; damage of zero or less does
        // not.
        if (sleep && dmg > 0)
        {
            sleep = false;
            updateStatus();
            if (wakeEvent != null)
                wakeEvent(this);
        }
        if (onLifeChanged != null)
            onLifeChanged(this);

        // Health at or below zero raises onDeath. Otherwise, a hit larger than pain_threshold
        // plays the flinch animation.
        if (cur_hp <= 0)
        {
            if (onDeath != null)
                onDeath(this);
        }
        else if (dmg > pain_threshold && anim != null)
        {
            anim.SetBool(an.attackedBool, true);
            StartCoroutine(stopAttackedAnim());
        }
    }
    /// <summary>
    /// Keeps the attacked flag set until the state machine enters or queues the attacked state,
    /// then clears it so the flinch plays once.
    /// </summary>
    protected virtual IEnumerator stopAttackedAnim()
    {
        while (anim.GetNextAnimatorStateInfo(0).nameHash != an.attacked && anim.GetCurrentAnimatorStateInfo(0).nameHash != an.attacked)
        {
            yield return null;
        }
        anim.SetBool(an.attackedBool, false);
    }

    
    public event statsBoolHandler onDeath;
    public event statsBoolHandler onLifeChanged;
    public event statsBoolHandler wakeEvent;

    /// <summary>
    /// On the faction-0 client it first tells other clients. Then it marks the unit dead, hides it,
    /// strips buffs, stops the AI and spawns a dissolve effect. It waits two frames before
    /// deactivating non-clone illusions and destroying everything else.
    /// </summary>
    IEnumerator poof()
    {
        if (GOM.multiplayer && GOM.playerFaction == 0) sendMsg(statsMsg.poof);
        dead = true;
        cloaked = true;
        dispelBuffs(500);
        tracker.StartCoroutine(tracker.unitDeathHandler(this));
        if (ai_script != null)
            ai_script.stop_ai();

        Instantiate(Resources.Load("dissolveOneShot"), myTrans.position, myTrans.rotation);

        yield return null;
        yield return null;
        if (illusion && !clone)
        {
            gameObject.SetActive(false);
        }
        else
            Destroy(gameObject);
    }

    /// <summary>
    /// Removes the unit at once without a death animation or onDeath, freezing the animator
    /// instead. Its map circle is hidden and the tracker is told of the death.
    /// </summary>
    public void instaKill()
    {
        dead = true;
        if (anim != null)
            anim.speed = 0;
        if (ai_script != null)
            ai_script.stop_ai();
        last_attacker = null;
        last_attacker_temp = null;
        cloaked = true;
        if (nav_agent != null)
            nav_agent.enabled = false;
        dispelBuffs(500);
        mapCircle.SetActive(false);
        tracker.StartCoroutine(tracker.unitDeathHandler(this));
    }
    
    
    /// <summary>
    /// Shadow clones, illusions and clones vanish through poof. Other units play dieRoutine only if
    /// they have an animator, and then tell the tracker.
    /// </summary>
    protected virtual void die(statsController sender)
    {
        if (multiplayerSkip) return;
        if (shadowClone || illusion || clone)
        {
            StartCoroutine(poof());
            return;
        }

        if (anim != null)
        {
            StartCoroutine(dieRoutine());
        }

        dead = true;
        tracker.StartCoroutine(tracker.unitDeathHandler(sender));

    }
    /// <summary>
    /// Expects anim and cc to be set. It marks the unit dead, waits a frame before turning off the
    /// nav agent, and after 2.5 seconds turns off the animator and controller. The body then sinks
    /// one unit per second for two seconds and is deactivated.
    /// </summary>
    IEnumerator dieRoutine()
    {
        if (GOM.multiplayer && GOM.playerFaction == 0) sendMsg(statsMsg.die);
        dead = true;
        anim.SetBool(an.dieBool, true);
        StartCoroutine(stopDeathAnim());
        if (ai_script != null)
            ai_script.stop_ai();
        last_attacker = null;
        last_attacker_temp = null;
        cloaked = true;
        yield return null;
        if (nav_agent != null)
            nav_agent.enabled = false;
        dispelBuffs(500);
        mapCircle.SetActive(false);
        yield return new WaitForSeconds(2.5f);
        anim.enabled = false;
        cc.enabled = false;

        float tempTimer = Time.time + 2;
        while (tempTimer > Time.time)
        {
            myTrans.position -= Vector3.up * Time.deltaTime;
            yield return null;
        }

        gameObject.SetActive(false);
    }
    /// <summary>
    /// Like stopAttackedAnim, holds the die flag only until the die state is entered or queued.
    /// </summary>
    IEnumerator stopDeathAnim()
    {
        while (anim.GetNextAnimatorStateInfo(0).nameHash != an.die && anim.GetCurrentAnimatorStateInfo(0).nameHash != an.die)
        {
            yield return null;
        }
        anim.SetBool(an.dieBool, false);
    }


    #endregion
    #endregion

    #region effects
    /// <summary>
    /// An active teleport trap overrides the requested destination. random is the radius of a flat
    /// random offset. Example: random 3 may move the target up to 3 units on the x and z axes.
    /// </summary>
    public Vector3 teleport(Vector3 destination, float random)
    {
        if (tracker_gui.teleportTrap != null)
            destination = tracker_gui.teleportTrap.position;
        if (random > 0)
        {
            Vector2 teleportRng = Random.insideUnitCircle * random;
            destination = new Vector3(destination.x + teleportRng.x, destination.y, destination.z + teleportRng.y);
        }
        RaycastHit hit;
        // Casts down 100 units from 50 above, against layer 13 only, so the unit lands on that
        // surface. When nothing is hit, the offset point is used as it is.
        if (Physics.Raycast(destination + Vector3.up * 50, -Vector3.up, out hit, 100, 1 << 13))
        {
            destination = hit.point; //project it onto the ground so it collides with the cliff
        }

        // Lifts the unit 1.5 units above the landing point.
        destination += Vector3.up * 1.5f;

        myTrans.position = destination;
        sendMsg(statsMsg.teleport, destination);

        return destination;

    }
    #endregion
    #region eventController
    /// <summary>
    /// Unsubscribing with a new delegate works because C# delegates compare equal by target and
    /// method. A script can switch off the default damage handling and supply its own.
    /// </summary>
    public void toggleDamageHandler(bool on)
    {
        if (on)
            onTakeDamage += new takeDmgHandler(takeDamageActually);
        else
            onTakeDamage -= new takeDmgHandler(takeDamageActually);
    }
    public void toggleLoseLifeHandler(bool on)
    {
        if (on)
            onLoseLife += new statsFloatHandler(loseLife);
        else
            onLoseLife -= new statsFloatHandler(loseLife);
    }
    public void toggleDeathHandler(bool on)
    {
        if (on)
            onDeath += new statsBoolHandler(die);
        else
            onDeath -= new statsBoolHandler(die);
    }
    public void toggleHealHandler(bool on)
    {
        if (on)
            healEvent += new statsFloatHandler(healActually);
        else
            healEvent -= new statsFloatHandler(healActually);
    }
    #endregion

    /// <summary>
    /// Marks the unit as spawned, so Start does not run init. Only shadow clones are activated and
    /// set up here; other units keep their state until init is called.
    /// </summary>
    public void setSide(int f, int p, int s, string pf, float power, bool clone = false)
    {  
        faction = f;
        position = p;
        sub_unit = s;
        prefab = pf;
        shadowClone = clone;
        multiplier = power;
        placedInScene = false;
        if (shadowClone)
        {
            gameObject.SetActive(true);
            init();
        }
            
    }

    public void updateSkin()
    {
        if(skin == null)
            return;

        if (originalMaterial == null)
        {
            originalMaterial = skin.materials;
            newMaterial = new Material[originalMaterial.Length];
        }
        // Reset before asking subscribers, so if no active skin buff sets it, the original
        // materials come back.
        newSkinMat = -1;

        if (skinSet != null)
            skinSet();

        if (newSkinMat != -1)
        {
            for (int a = 0; a < newMaterial.Length; a++)
                newMaterial[a] = tracker.unitSkins[newSkinMat];
            skin.materials = newMaterial;
            switch (newSkinMat)
            {
                case 0:
                    hSound = 1;
                    MasterAudio.PlaySound3DAtTransformAndForget("freeze", myTrans);
                    
                    break;
                case 1:
                    hSound = 2;
                    MasterAudio.PlaySound3DAtTransformAndForget("freeze", myTrans);
                    break;
                case 2:
                    hSound = 3;
                    MasterAudio.PlaySound3DAtTransformAndForget("freeze", myTrans);
                    break;
                case 3:
                    hSound = 2;
                    break;
                case 4:
                    hSound = 3;
                    MasterAudio.PlaySound3DAtTransformAndForget("freeze", myTrans);
                    break;
                case 7:
                    break;
                default:
                    hSound = 0;
                    break;
            }
        }
        else
        {
                skin.materials = originalMaterial;
            hSound = defaultHitSound;
        }
        sendMsg(statsMsg.updateSkin, newSkinMat);
    }
    
    public void updateStatus()
    {
        if (anim == null)
            return;

        if (frozen)
            anim.speed = 0;
        else
            anim.speed = 1;

        // Frozen, sleeping or stunned units have their AI stopped; otherwise it is restarted on
        // every status change.
        if (ai_script != null && (frozen || sleep || stunned))
            ai_script.stop_ai();
        else if (ai_script != null)
            ai_script.start_ai();

        updateStatusFX();
        
    }
    /// <summary>
    /// Shows at most one head effect besides lure, in this priority: stun, then sleep, then blind,
    /// then fear, charm or berserk.
    /// </summary>
    void updateStatusFX()
    {
        toggleStatusFX(4, lure);
        toggleStatusFX(0, stunned);
        toggleStatusFX(1, sleep && !stunned);
        toggleStatusFX(2, blind && !sleep && !stunned);
        toggleStatusFX(3, (fear || ai_type == ai.charmed || ai_type == ai.berserk) && !sleep && !stunned && !blind);
        sendMsg(statsMsg.updateStatus, (int)ai_type, _lure, _stunned, _sleep, _blind, _fear, _rooted, _frozen);
    }

    /// <summary>
    /// Each effect is created once, parented to the unit and later only shown or hidden and moved.
    /// The height uses localScale.x instead of baseScale.
    /// </summary>
    public void toggleStatusFX(int idx, bool on)
    {
        if (on)
        {
            if (statusFX[idx] != null)
            {
                statusFX[idx].SetActive(true);
                statusFX[idx].transform.position = myTrans.position + cc.center * 2.2f * myTrans.localScale.x;
            }
            else
            {
                switch (idx)
                {
                    case 0:
                        statusFX[idx] = (GameObject)Instantiate(Resources.Load("StatusStun"), myTrans.position + cc.center * 2.2f * myTrans.localScale.x, myTrans.rotation);
                        break;
                    case 1:
                        statusFX[idx] = (GameObject)Instantiate(Resources.Load("StatusWhiteZ"), myTrans.position + cc.center * 2.2f * myTrans.localScale.x, myTrans.rotation);
                        break;
                    case 2:
                        statusFX[idx] = (GameObject)Instantiate(Resources.Load("StatusDarkness"), myTrans.position + cc.center * 2.2f * myTrans.localScale.x, myTrans.rotation);
                        break;
                    case 3:
                        statusFX[idx] = (GameObject)Instantiate(Resources.Load("statusConfused"), myTrans.position + cc.center * 2.2f * myTrans.localScale.x, myTrans.rotation);
                        break;
                    case 4:
                        statusFX[idx] = (GameObject)Instantiate(Resources.Load("StatusLure"), myTrans.position + cc.center * 2.2f * myTrans.localScale.x, myTrans.rotation);
                        break;
                }
                statusFX[idx].transform.parent = myTrans;
            }
        }
        else
        {
            if (statusFX[idx] != null)
                statusFX[idx].SetActive(false);
        }
    }

    /// <summary>
    /// Only the side that runs damage logic starts a resize, and it mirrors the resize to other
    /// clients.
    /// </summary>
    public void reSize(Vector3 targetSize)
    {
        if (multiplayerSkip) return;
        sendMsg(statsMsg.changeSize, targetSize);
        StartCoroutine(sizeCoroutine(targetSize));
    }
    /// <summary>
    /// Grows or shrinks over about one second. Lerp clamps its factor, so the last frame lands
    /// exactly on targetSize even when timer passes 1.
    /// </summary>
    IEnumerator sizeCoroutine(Vector3 targetSize)
    {
        Vector3 oriSize = myTrans.localScale;
        float timer = 0;
        while (timer < 1)
        {
            timer += Time.deltaTime;
            myTrans.localScale = Vector3.Lerp(oriSize, targetSize, timer);
            yield return null;
        }
    }
}

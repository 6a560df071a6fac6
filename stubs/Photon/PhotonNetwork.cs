// Stand-in for Photon PUN's PhotonNetwork and its cloud: two programs on this machine meet through a loopback relay.
// Every server name the code gives is replaced by relayHost:relayPort (env GAME_PHOTON_PORT, default 5055). The first
// program to connect finds no relay, so it listens there and hosts it; the next one connects to it. Rooms, buffered
// RPCs and callbacks as PUN; everything received is handled on the frame loop, callbacks sent to every object.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using UnityEngine;

public static class PhotonNetwork
{
	public static string relayHost = "127.0.0.1";
	public static int relayPort = int.Parse(Environment.GetEnvironmentVariable("GAME_PHOTON_PORT") ?? "5055");
	public static bool connected;
	public static bool inRoom;

	static int lastViewID;
	static int session;
	static PhotonHandler handler;
	static PhotonLink server;		// a joiner's line to the relay
	internal static PhotonRelay relay;	// the host's relay
	internal static List<object[]> inbox = new List<object[]>();	// handled on the frame loop, in order

	internal static void Callback(string name)
	{
		inbox.Add(new object[] { "cb", name });
	}

	// to the relay: over the socket, or straight in when this program hosts it
	internal static void ToRelay(params object[] msg)
	{
		if (relay != null) relay.Handle(relay.local, msg);
		else if (server != null && !server.Send(msg)) Lost();
	}

	public static bool Connect(string serverAddress, int port, string appID, string gameVersion)
	{
		Close();
		inbox.Clear();
		if (handler == null)
		{
			GameObject go = new GameObject("PhotonMono");
			UnityEngine.Object.DontDestroyOnLoad(go);
			handler = go.AddComponent<PhotonHandler>();
		}
		try
		{
			server = new PhotonLink(new TcpClient(relayHost, relayPort));
		}
		catch (SocketException)
		{
			try
			{
				relay = new PhotonRelay(new TcpListener(IPAddress.Parse(relayHost), relayPort));
			}
			catch (SocketException)
			{
				Callback("OnFailedToConnectToPhoton");
				return false;
			}
		}
		connected = true;
		Callback("OnConnectedToPhoton");
		Callback("OnJoinedLobby");
		return true;
	}

	public static bool JoinRandomRoom()
	{
		ToRelay("join");
		return true;
	}

	public static bool CreateRoom(string roomName, bool isVisible, bool isOpen, int maxPlayers)
	{
		ToRelay("create", maxPlayers);
		return true;
	}

	public static void Disconnect()
	{
		if (!connected) return;
		Close();
		inbox.Clear();
		Callback("OnDisconnectedFromPhoton");
	}

	public static int AllocateViewID()
	{
		return ++lastViewID;
	}

	static void Close()
	{
		if (server != null) server.Close();
		if (relay != null) relay.Close();
		server = null;
		relay = null;
		connected = inRoom = false;
		session++;
	}

	static void Lost()
	{
		Close();
		Callback("OnConnectionFail");
		Callback("OnDisconnectedFromPhoton");
	}

	// one frame: take in what arrived, then handle what was there at its start
	internal static void Poll()
	{
		if (relay != null) relay.Poll();
		if (server != null && !server.Read(inbox)) Lost();
		List<object[]> now = inbox;
		inbox = new List<object[]>();
		int was = session, frame = -1, i = 0;
		for (; i < now.Count && session == was; i++)	// stops if disconnected meanwhile
		{
			object[] m = now[i];
			if ((string)m[0] == "rpc")	// what the sender sent in one frame arrives in one frame
			{
				if (frame != -1 && (int)m[4] != frame) break;
				frame = (int)m[4];
				PhotonView.Receive((int)m[1], (string)m[2], (object[])m[3]);
			}
			else if ((string)m[0] == "joined")
			{
				inRoom = true;
				lastViewID = (int)m[1] * 1000;	// each player's view ids apart, as PUN
				if ((bool)m[2]) Broadcast("OnCreatedRoom");
				Broadcast("OnJoinedRoom");
			}
			else Broadcast((string)m[1]);
		}
		if (session == was) inbox.InsertRange(0, now.GetRange(i, now.Count - i));
	}

	static void Broadcast(string callback)
	{
		List<GameObject> all = new List<GameObject>(EngineHost.SceneObjects);
		foreach (GameObject go in all)
			if (go != null && go.activeInHierarchy) go.SendMessage(callback, SendMessageOptions.DontRequireReceiver);
	}
}

// PUN's hidden frame-loop object.
public class PhotonHandler : MonoBehaviour
{
	protected internal override void EngineUpdate(float dt)
	{
		PhotonNetwork.Poll();
	}
}

// The cloud's part, run by the first program: rooms, their buffered RPCs, and passing messages to the other players.
class PhotonRelay
{
	class Player { public PhotonLink link; public Room room; public int actor; }
	class Room { public List<Player> players = new List<Player>(); public int max; public List<object[]> buffered = new List<object[]>(); }

	TcpListener listener;
	List<Player> players = new List<Player>();
	List<Room> rooms = new List<Room>();
	internal object local;

	public PhotonRelay(TcpListener l)
	{
		listener = l;
		listener.Start();
		Player me = new Player();
		players.Add(me);
		local = me;
	}

	public void Close()
	{
		foreach (Player p in players) if (p.link != null) p.link.Close();
		listener.Stop();
	}

	public void Poll()
	{
		while (listener.Pending()) players.Add(new Player { link = new PhotonLink(listener.AcceptTcpClient()) });
		foreach (Player p in players.ToArray())
		{
			if (p.link == null) continue;
			List<object[]> got = new List<object[]>();
			bool alive = p.link.Read(got);
			foreach (object[] m in got) Handle(p, m);
			if (!alive)
			{
				Leave(p);
				players.Remove(p);
			}
		}
	}

	void To(Player p, params object[] msg)
	{
		if (p.link == null) PhotonNetwork.inbox.Add(msg);
		else p.link.Send(msg);
	}

	void Enter(Player p, Room r, bool created)
	{
		foreach (Player o in r.players) To(o, "cb", "OnPhotonPlayerConnected");
		r.players.Add(p);
		p.room = r;
		p.actor = r.players.Count;
		To(p, "joined", p.actor, created);
		foreach (object[] m in r.buffered) To(p, m);
	}

	void Leave(Player p)
	{
		if (p.room == null) return;
		p.room.players.Remove(p);
		foreach (Player o in p.room.players) To(o, "cb", "OnPhotonPlayerDisconnected");
		if (p.room.players.Count == 0) rooms.Remove(p.room);
		p.room = null;
	}

	public void Handle(object from, object[] m)
	{
		Player p = (Player)from;
		switch ((string)m[0])
		{
		case "join":
			Room open = rooms.Find(r => r.players.Count < r.max);
			if (open == null) To(p, "cb", "OnPhotonRandomJoinFailed");
			else Enter(p, open, false);
			break;
		case "create":
			Room room = new Room { max = (int)m[1] };
			rooms.Add(room);
			Enter(p, room, true);
			break;
		case "rpc":	// "rpc", viewID, method, args, buffered, frame
			if (p.room == null) break;
			object[] rpc = { "rpc", m[1], m[2], m[3], m[5] };
			if ((bool)m[4]) p.room.buffered.Add(rpc);
			foreach (Player o in p.room.players) if (o != p) To(o, rpc);
			break;
		}
	}
}

// One TCP line between a player and the relay: messages (object[]) with a length before each.
class PhotonLink
{
	TcpClient tcp;
	List<byte> got = new List<byte>();

	public PhotonLink(TcpClient t)
	{
		tcp = t;
		tcp.NoDelay = true;
	}

	public bool Send(object[] msg)
	{
		try
		{
			byte[] b = PhotonWire.Pack(msg);
			tcp.GetStream().Write(BitConverter.GetBytes(b.Length), 0, 4);
			tcp.GetStream().Write(b, 0, b.Length);
			return true;
		}
		catch (Exception)
		{
			return false;
		}
	}

	// adds the whole messages that arrived; false once the other end has gone
	public bool Read(List<object[]> into)
	{
		bool alive = true;
		try
		{
			if (tcp.Client.Poll(0, SelectMode.SelectRead) && tcp.Available == 0) alive = false;
			byte[] buf = new byte[4096];
			while (tcp.Available > 0)
			{
				int n = tcp.GetStream().Read(buf, 0, buf.Length);
				for (int i = 0; i < n; i++) got.Add(buf[i]);
			}
		}
		catch (Exception)
		{
			alive = false;
		}
		while (got.Count >= 4)
		{
			int len = BitConverter.ToInt32(got.GetRange(0, 4).ToArray(), 0);
			if (got.Count < 4 + len) break;
			into.Add(PhotonWire.Unpack(got.GetRange(4, len).ToArray()));
			got.RemoveRange(0, 4 + len);
		}
		return alive;
	}

	public void Close()
	{
		tcp.Close();
	}
}

// Stand-in for Photon PUN's PhotonNetwork, for one program alone: connecting succeeds and joins the lobby,
// no room is ever found, so the program creates one and joins it. Callbacks arrive the next frame, sent to every
// active object as PUN does.
using System.Collections.Generic;
using UnityEngine;

public static class PhotonNetwork
{
	static int lastViewID = 1000;
	static PhotonHandler handler;

	static void Send(string callback)
	{
		if (handler == null)
		{
			GameObject go = new GameObject("PhotonMono");
			Object.DontDestroyOnLoad(go);
			handler = go.AddComponent<PhotonHandler>();
		}
		handler.queue.Add(callback);
	}

	public static bool Connect(string serverAddress, int port, string appID, string gameVersion)
	{
		Send("OnConnectedToPhoton");
		Send("OnJoinedLobby");
		return true;
	}

	public static bool JoinRandomRoom()
	{
		Send("OnPhotonRandomJoinFailed");
		return true;
	}

	public static bool CreateRoom(string roomName, bool isVisible, bool isOpen, int maxPlayers)
	{
		Send("OnCreatedRoom");
		Send("OnJoinedRoom");
		return true;
	}

	public static void Disconnect()
	{
		Send("OnDisconnectedFromPhoton");
	}

	public static int AllocateViewID()
	{
		return ++lastViewID;
	}
}

// PUN's hidden frame-loop object: delivers the queued callbacks.
public class PhotonHandler : MonoBehaviour
{
	internal List<string> queue = new List<string>();

	protected internal override void EngineUpdate(float dt)
	{
		List<string> now = new List<string>(queue);
		queue.Clear();
		HashSet<GameObject> targets = new HashSet<GameObject>();
		foreach (MonoBehaviour mb in FindObjectsOfType(typeof(MonoBehaviour))) targets.Add(mb.gameObject);
		foreach (string callback in now)
			foreach (GameObject go in targets) go.SendMessage(callback, SendMessageOptions.DontRequireReceiver);
	}
}

// Stand-in for Photon PUN's PhotonView: RPCs by method name (overloads by argument types) on this object's
// components. All/AllBuffered/MasterClient run here at once; All*/Others* go through the relay to the other
// players in the room, where the view with the same viewID runs them; *Buffered ones are replayed to a late joiner.
using System;
using System.Reflection;
using UnityEngine;

public class PhotonView : MonoBehaviour
{
	public int viewID;
	public Component observed;
	public ViewSynchronization synchronization;

	public void RPC(string methodName, PhotonTargets target, params object[] parameters)
	{
		if (target != PhotonTargets.Others && target != PhotonTargets.OthersBuffered) Run(methodName, parameters);
		if (target != PhotonTargets.MasterClient && PhotonNetwork.inRoom)
			PhotonNetwork.ToRelay("rpc", viewID, methodName, parameters, target == PhotonTargets.AllBuffered || target == PhotonTargets.OthersBuffered, Time.frameCount);
	}

	internal static PhotonView Find(int viewID)
	{
		foreach (GameObject go in EngineHost.SceneObjects)
			foreach (PhotonView pv in go.GetComponents<PhotonView>())
				if (pv.viewID == viewID) return pv;
		return null;
	}

	internal static void Receive(int viewID, string methodName, object[] parameters)
	{
		PhotonView pv = Find(viewID);
		if (pv != null) pv.Run(methodName, parameters);
		else Debug.Log("Photon: no view " + viewID + " for RPC " + methodName);
	}

	void Run(string methodName, object[] parameters)
	{
		foreach (MonoBehaviour mb in GetComponents<MonoBehaviour>())
		{
			MethodInfo m = FindRpc(mb.GetType(), methodName, parameters);
			try
			{
				if (m != null) m.Invoke(mb, parameters);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
			}
		}
	}

	static MethodInfo FindRpc(Type type, string name, object[] args)
	{
		foreach (MethodInfo m in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
		{
			if (m.Name != name) continue;
			ParameterInfo[] ps = m.GetParameters();
			if (ps.Length != args.Length) continue;
			bool fits = true;
			for (int i = 0; i < ps.Length; i++)
				if (args[i] == null ? ps[i].ParameterType.IsValueType : !ps[i].ParameterType.IsInstanceOfType(args[i])) fits = false;
			if (fits) return m;
		}
		return null;
	}
}

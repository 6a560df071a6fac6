// Stand-in for Photon PUN's PhotonView: RPCs for All/AllBuffered/MasterClient run at once on this object's
// components by method name (overloads by argument types); Others/OthersBuffered have no one to reach alone.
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
		if (target == PhotonTargets.Others || target == PhotonTargets.OthersBuffered) return;
		foreach (MonoBehaviour mb in GetComponents<MonoBehaviour>())
		{
			MethodInfo m = FindRpc(mb.GetType(), methodName, parameters);
			if (m != null) m.Invoke(mb, parameters);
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

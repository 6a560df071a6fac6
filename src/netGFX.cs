using UnityEngine;

// an effect shown on both ends of an online battle: the owner's copy removes the other when it goes
public class netGFX : MonoBehaviour
{
	public bool isMine;

	void OnDestroy()
	{
		PhotonView pv = GetComponent<PhotonView>();
		if (isMine && GOM.multiplayer && pv != null) pv.RPC("netGFXDestroy", PhotonTargets.Others);
	}

	[RPC]
	void netGFXDestroy()
	{
		Destroy(gameObject);
	}
}

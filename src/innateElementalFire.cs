/*
 * The first fire damage taken activates a boost. hurtHandler adds powerMult to host.PowerMult,
 * which multiplies each non-null weapon's damage by powerMultiplier (default 2). It then calls
 * powerBuff and shows gfx, mirrored to other clients by a buffered RPC. The boost lasts until a
 * disable or a later enable removes powerMult and hides gfx. The onHurt hook is added once and
 * never removed.
 */
using UnityEngine;

public class innateElementalFire : MonoBehaviour {

	bool activated;
	public GameObject gfx;
	bool initialized;

	public float powerMultiplier = 2f;

	statsController host;

	PhotonView netview;

	void OnEnable()
	{
		if(GOM.multiplayer)
		{
			if(netview == null)
			{
				netview = GetComponent<PhotonView>();
			}
			if(GOM.playerFaction == 1){return;}
		}

		if (!initialized) {
			initialized = true;
			host = GetComponent<statsController>();
			host.onHurt += hurtHandler;
		}
		
		if (activated) {
			activated = false;
			host.PowerMult -= powerMult;
			gfx.SetActive(false);
			if(GOM.multiplayer)
			{
				netview.RPC("netGFX", PhotonTargets.OthersBuffered, false);
			}
		}
	}
	
	void OnDisable()
	{
		if (activated) {
			gfx.SetActive(activated = false);
			host.PowerMult -= powerMult;
		}
	}

	void hurtHandler (statsController attacker, statsController victim, d_type type, float damage)
	{
		if (type != d_type.fire || activated) {
			return;
		}
		activated = true;
		host.PowerMult += powerMult;
		host.powerBuff();
		gfx.SetActive (true);
		if(GOM.multiplayer)
		{
			netview.RPC("netGFX", PhotonTargets.OthersBuffered, true);
		}
	}

	void powerMult ()
	{
		for (int i = 0; i < 4; i++) {
			if (host.wpn [i] != null) {
				host.wpn [i].damage *= powerMultiplier;
			}
		}
	}
	[RPC]
	void netGFX(bool on)
	{
		gfx.SetActive(on);
	}
}

/*
 * While enabled, adds 0.5 to the beastDiscount of its faction's mage and removes it on disable.
 * The mage is read from tracker_gui slot faction*40+5 only on the first enable. Both steps are
 * skipped when GOM.multiplayer is set and playerFaction is 1.
 */
using UnityEngine;

public class innateBeastDiscount : MonoBehaviour {

	private spellcasting_script summoner;
	private float discountRate = .5f;

	private	bool initialized;

	void OnEnable () {
		if (GOM.multiplayer && GOM.playerFaction == 1) {
			return;
		}
		if (!initialized) {
			int f = GetComponent<statsController> ().faction;
			if (tracker_gui.unit [f * 40 + 5] != null && tracker_gui.unitStats [f * 40 + 5].spcasting != null) {
				summoner = tracker_gui.unitStats [f * 40 + 5].spcasting;
			}
			initialized = true;
		}

		if (summoner != null) {
			summoner.manaAdjustment.beastDiscount += discountRate;
		}
	}

	void OnDisable () {
		if (GOM.multiplayer && GOM.playerFaction == 1) {
			return;
		}
		if (summoner != null) {
			summoner.manaAdjustment.beastDiscount -= discountRate;
		}
	}

}

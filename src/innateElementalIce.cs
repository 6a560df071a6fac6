/*
 * While enabled, lowers by 1 the regen of every mana type with mp_top above 0 on the opposing
 * mage, found once at slot (1 - faction)*40+5. Disable adds it back under the same test. Both
 * steps are skipped when GOM.multiplayer is set and playerFaction is 1.
 */
using UnityEngine;

public class innateElementalIce : MonoBehaviour {

	bool initialized;
	
	spellcasting_script foeMage;

	void OnEnable()
	{
		if (GOM.multiplayer && GOM.playerFaction == 1) {
			return;
		}

		if (!initialized) {
			initialized = true;
			int f = 1-GetComponent<statsController>().faction;
			if (tracker_gui.unitStats [f * 40 + 5] != null && tracker_gui.unitStats [f * 40 + 5].spcasting != null) {
				foeMage = tracker_gui.unitStats[f*40+5].spcasting;
			}
		}

		if(foeMage != null)
		{
			for(int i = 0; i < 8; i++)
			{
				if(foeMage.mp_top[i] > 0)
				{
					foeMage.mp_regen[i] -= 1;
				}
			}
		}
	}

	void OnDisable()
	{
		if (GOM.multiplayer && GOM.playerFaction == 1) {
			return;
		}

		if(foeMage != null)
		{
			for(int i = 0; i < 8; i++)
			{
				if(foeMage.mp_top[i] > 0)
				{
					foeMage.mp_regen[i] += 1;
				}
			}
		}
	}

}

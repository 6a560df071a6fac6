/*
 * An aura buff. setup registers it with its source, adds 3 to the host's buffedness and starts
 * execute. execute spawns the mist effect, turns events on, scans groups 2 to 7 of the caster's
 * faction and then of the other faction, and subscribes to summonEvent so later summons on either
 * side are also handled. dispel takes back the buffedness and the subscription.
 */
using UnityEngine;
using System.Collections;

public class siphoningMistAuraBuff : auraBuff
{
	private GameObject FX;
	
	
	public void setup(IBuffEvent sourceSpell)
	{
		initIBuff(sourceSpell);
		host.buffedness += 3;
		StartCoroutine(execute());
	}
	
	IEnumerator execute()
	{
		FX = GOM.chaseInst("mist", 444, new Vector3(0,-3,0));
		eventOn = true;
		int i = sc_script.stats.faction;
		for(int j = 2; j < 8; ++j)
		{
			if(loopThroughUnits(i,j) > 0) and(targetUnit + 1 | 0); 
		}
		// 1 - i swaps faction 0 and faction 1.
		i = (1 - i);
		for(int j = 2; j < 8; ++j)
		{
			if(loopThroughUnits(i,j) > 0) and(targetUnit - 1 | 0);
		}
		tracker_gui.summonEvent += siphonSummonHandler;
		yield return null;
	}
	
	void siphonSummonHandler(int i, int j)
    {
        // A summon is treated by whether it belongs to the caster's faction or the other one.
        if (i == sc_script.stats.faction)
        {
            if(loopThroughUnits(i,j) > 0) and(targetUnit + 1 | 0); 
        }
        else
        {            
            if(loopThroughUnits(i,j) > 0) and(targetUnit - 1 | 0); 
        }
    }
	
	public override void dispel()
	{
		host.removeBuff -= dispel;
		// This takes back the 3 added in setup, keeping buffedness balanced.
		host.buffedness -= 3;
		tracker_gui.summonEvent -= siphonSummonHandler;
		activateDispelEvent();
		Destroy(FX);
		DestroyObject(this);
	}
}

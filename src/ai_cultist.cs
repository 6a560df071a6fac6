/*
 * Cultists decide like the base class, but berserk units go straight to berserkAI. A unit whose
 * faction has no living cultistL leader in another row also turns berserk, though fear, charm and
 * banners still come first.
 */
using UnityEngine;

public class ai_cultist : ai_meleefighter
{

	protected override aiTask ai_main()
	{
		aiTimer = Time.time + 0.5f;//delay
		if(p2Skip)
			return task;
		if(!cc.enabled)	return aiTask.idle;
		if(!nav_agent.enabled)	return aiTask.idle;
		if(stats.fear) return panicAI();
		if(stats.ai_type == ai.charmed)
		{
			if(tracker_gui.banner[1-stats.faction])
			{
				return bannerAI();
			}
			return charmedAI();
		}
		if(stats.ai_type == ai.berserk)
		{
			return berserkAI();
		}
		if(tracker_gui.banner[stats.faction])
		{
			return bannerAI();
		}
		if(!findLeader())
			return berserkAI();
		switch(stats.ai_type)
		{
			case ai.defender:
				return defenderAI();
			case ai.attacker:
				return attackerAI();
			case ai.bodyguard:
				return bodyguardAI();
			case ai.assassin:
				return assassinAI();
			case ai.sieger:
				return siegerAI();
			default:
				return aiTask.idle;
		}
	}
	
	/// <summary>
	/// Checks rows 1 to 7 but never row 0, skipping the unit's own row, and returns true on the
	/// first slot holding a unit that is not dead and has id cultistL.
	/// </summary>
	private bool findLeader()
	{
		int faction = stats.faction;
		int position = stats.position;
		for(int j = 1; j < 8; j++) //look through all unit types
		{
			for(int k = 0; k < 5; k++) //look through unit type
			{
				if(j != position && tracker_gui.unitStats[faction * 40 + j * 5 + k] != null && !tracker_gui.unitStats[faction * 40 + j * 5 + k].dead && tracker_gui.unitStats[faction * 40 + j * 5 + k].id == pactEnum.cultistL)
				{
					return true;
				}
			}
		}
		return false;
	}
}

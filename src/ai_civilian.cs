/*
 * Civilians never fight: each pass they pull back to or stay near slot 5, otherwise idle.
 */
using UnityEngine;

public class ai_civilian : ai_base
{

	protected override aiTask ai_main()
	{
		aiTimer = Time.time + 0.5f;//delay
		if(p2Skip)
			return task;
		if(!cc.enabled)	return aiTask.idle;
		if(!nav_agent.enabled)	return aiTask.idle;
		if(pullBack(1) || goHome(1))
		{
			return aiTask.move;
		}
		return slackOff();
	}
}

/*
 * Fires the feat numbered featNumber on release unless a sleep cooldown, which drains the bar, is
 * running; pressing down records the frame in tracker_gui.mouseTakenTime.
 */
using UnityEngine;
using System.Collections;

public class battleFeatButton : MonoBehaviour 
{
	public int featNumber;
	public bool ready;
	public UIFillProgressBar bar;
	
	void Start () 
	{
		ready=true;
	}
	
	public IEnumerator sleep(float sleepTime)
	{
		ready=false;
		float timer=sleepTime;
		while(timer >=0.0f)
		{
			// With 1 second left of 2, the bar shows 50.
			bar.SetValueCurrent (Mathf.RoundToInt(timer/sleepTime*100.0f));
			timer-=Time.deltaTime;
			yield return null;
		}
		ready=true;
		
	}
	
	void OnPress(bool isPressed)
	{
		if(!isPressed)
		{
			if(ready)
			{
				tracker_gui.tracker.playerscript.clickFeat(featNumber);
			}
		}
		else
		{
			tracker_gui.mouseTakenTime=Time.frameCount;
		}
	}
}

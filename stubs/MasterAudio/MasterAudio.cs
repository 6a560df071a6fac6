// Stand-in for DarkTonic's Master Audio: plays nothing; a followed sound gives a result whose variation can be stopped.
using UnityEngine;
using DarkTonic.MasterAudio;

public class MasterAudio : MonoBehaviour
{
	public static bool PlaySound3DAtTransformAndForget(string sType, Transform sourceTrans, float volumePercentage = 1f, float? pitch = null, float delaySoundTime = 0f)
	{
		return true;
	}

	public static PlaySoundResult PlaySound3DFollowTransform(string sType, Transform sourceTrans)
	{
		return new PlaySoundResult { ActingVariation = new SoundGroupVariation() };
	}
}

namespace DarkTonic.MasterAudio
{
	public class PlaySoundResult
	{
		public SoundGroupVariation ActingVariation;
	}

	public class SoundGroupVariation
	{
		public void Stop()
		{
		}
	}
}

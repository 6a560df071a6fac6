/*
 * On start, plays clip1 at once and clip2 after delay seconds at this transform, then removes
 * itself.
 */
using UnityEngine;

public class gfxSoundCombo : MonoBehaviour {
	public soundClip clip1;
	public soundClip clip2;
	public float delay = 1;
	
	// Use this for initialization
	void Start () {
		MasterAudio.PlaySound3DAtTransformAndForget(clip1.ToString(), transform);
		MasterAudio.PlaySound3DAtTransformAndForget(clip2.ToString(), transform, 1f, 1f, delay);
		Destroy(this);
	}
}

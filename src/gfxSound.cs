/*
 * Plays clip once at this transform on start, then removes itself.
 */
using UnityEngine;

public class gfxSound : MonoBehaviour {
	public soundClip clip;
	public float pitch = 1;
	
	// Use this for initialization
	void Start () {
		MasterAudio.PlaySound3DAtTransformAndForget(clip.ToString(), transform, 1f, pitch);
		Destroy(this);
	}
}

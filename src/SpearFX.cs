/*
 * Animates two spears in alternation forever. Each cycle plays a bow sound, raises spear 0 while
 * lowering spear 1 over about 0.2 seconds, pauses 0.4 seconds, then plays the sound at spear 1,
 * reverses the movement and pauses again. Only y changes, between 0 and -1.35, and each spear
 * keeps its x and z.
 */
using UnityEngine;
using System.Collections;

public class spearFX : MonoBehaviour
{
	public Transform[] spears = new Transform[2];
	private Vector3[] upPos = new Vector3[2];
	private Vector3[] downPos = new Vector3[2];

	// Use this for initialization
	void Start () {
		upPos[0] = new Vector3(spears[0].localPosition.x, 0, spears[0].localPosition.z);
		downPos[0] = new Vector3(spears[0].localPosition.x, -1.35f, spears[0].localPosition.z);
		
		upPos[1] = new Vector3(spears[1].localPosition.x, 0, spears[1].localPosition.z);
		downPos[1] = new Vector3(spears[1].localPosition.x, -1.35f, spears[1].localPosition.z);
		
		StartCoroutine(spearAnim());
	}
	
	IEnumerator spearAnim()
	{
        float timer = 0;
        while (true)
        {
        MasterAudio.PlaySound3DAtTransformAndForget("bow", spears[0]);
        // timer carries over between the loops. The rising loop ends with timer just at or above
        // 1, and the falling loop counts it back below 0, so each half starts where the other
        // ended.
        while (timer < 1)
        {
            spears[0].localPosition = Vector3.Lerp(downPos[0], upPos[0], timer);
            spears[1].localPosition = Vector3.Lerp(upPos[1], downPos[1], timer);
            timer += Time.deltaTime * 5;
            yield return null;
        }
        yield return new WaitForSeconds(0.4f);
        MasterAudio.PlaySound3DAtTransformAndForget("bow", spears[1]);
        while (timer > 0)
        {
            spears[0].localPosition = Vector3.Lerp(downPos[0], upPos[0], timer);
            spears[1].localPosition = Vector3.Lerp(upPos[1], downPos[1], timer);
            timer -= Time.deltaTime * 5;
            yield return null;
        }
        yield return new WaitForSeconds(0.4f);
        }
	}
	
	
}

/*
 * After 20 seconds this adds two mana sources of 5 to the caster, if it is set. It then plays a
 * sound, swaps obj[1] and obj[2] for obj[0], and grows obj[0] to full size before destroying
 * itself.
 */
using UnityEngine;
using System.Collections;

public class manaSeed : MonoBehaviour
{
    public spellcasting_script caster =null;
    public Transform[] obj = new Transform[3];

    // Use this for initialization
    void Start ()
    {
        // Detaching obj[0] keeps it alive when the seed's object is destroyed below.
        obj[0].parent = null;
        StartCoroutine(grow());
    }

    IEnumerator grow()
    {
        yield return new WaitForSeconds(20);
        if(caster != null)
        {
            caster.addManaSource(5);
            caster.addManaSource(5);
        }
        
        MasterAudio.PlaySound3DAtTransformAndForget("bless", obj[0]);
        obj[1].gameObject.SetActive(false);
        obj[2].gameObject.SetActive(false);
        obj[0].gameObject.SetActive(true);
        float timer = 0;

        // The loop scales obj[0] from 0.1 to 1 over roughly one second of frames.
        while (timer <= 1)
        {
            obj[0].localScale = Vector3.Slerp(Vector3.one * 0.1f, Vector3.one, timer);
            timer += Time.deltaTime;
            yield return null;
        }
        Destroy(this.gameObject);
        Destroy(this);


    }
}

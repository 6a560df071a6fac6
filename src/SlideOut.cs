/*
 * After delay seconds, moves the object from begin to end over about 1/speed seconds. Disabling
 * snaps it back to begin. OnEnable resets timer but not delay, so the delay counts down only until
 * it first reaches zero.
 */
using UnityEngine;

public class slideOut : MonoBehaviour
{
    public Vector3 begin;
    public Vector3 end;
    public float delay;
    public float speed = 1;
    float timer;
    Transform myTrans;
    void OnEnable()
    {
        timer = 0;
    }

    void Start()
    {
        myTrans = transform;
    }

    void Update()
    {
        if (delay > 0)
        {
            delay -= Time.deltaTime;
            return;
        }
        if (timer <= 1)
        {
            timer += Time.deltaTime * speed;
            myTrans.localPosition = Vector3.Lerp(begin, end, timer);
        }
    }
    void OnDisable()
    {
        myTrans.localPosition = begin;
    }
}

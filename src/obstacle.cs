/*
 * Holds a transform and its radius squared, so 3 is stored as 9.
 */
using UnityEngine;

public struct obstacle
{
	public Transform trans;
	public float radius;
	public obstacle(Transform t, float r)
	{
		trans = t;
		radius = r*r;
	}
}

/*
 * Nine screen anchor positions in a three-by-three grid, listed row by row.
 */
using UnityEngine;


public enum ScreenPosition{	UpperLeft, UpperMiddle, UpperRight, Left, Middle, Right, LowerLeft, LowerMiddle, LowerRight};

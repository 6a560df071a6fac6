/*
 * Serializable holder for an array of eight UISprite slots.
 */
using System;
using UnityEngine;

[Serializable]
public class unit_dsprite {
	public UISprite[] unit = new UISprite[8];
}

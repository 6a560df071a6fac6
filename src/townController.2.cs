/*
 * Declares a delegate taking a UISprite and pactEnum, and the townButt enum.
 */
using UnityEngine;

public delegate void unitSpriteClicked(UISprite sprite, pactEnum id);

public enum townButt{
	townSquare,
	tavern,
	dojo,
	academy,
	barracks,
	workshop,
	diviner,
	leave
}

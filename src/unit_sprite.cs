using System;

/// <summary>
/// One faction's row of HUD portraits: tower, mage and the six pact positions.
/// </summary>
[Serializable]
public class unit_sprite {
	public unitIcon[] unit = new unitIcon[8];
}

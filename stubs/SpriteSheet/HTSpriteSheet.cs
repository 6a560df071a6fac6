// Stand-in for Hedgehog Team's HTSpriteSheet: keeps the fields the game sets; nothing is drawn.
using UnityEngine;

public class HTSpriteSheet : MonoBehaviour
{
	public MeshRenderer meshRender;
	public Material spriteSheetMaterial;
	public int uvAnimationTileY = 1;
	public Vector3 size = Vector3.one;
}

/*
 * Applies one indexed preset (material, vertical tile count and size) to a sprite-sheet effect and
 * activates it 50 units below its parent; 0.1 seconds later, show moves it back to the local
 * origin.
 */
using UnityEngine;

public class spellcastingFX : MonoBehaviour {

	public HTSpriteSheet htSprite;
	/// <summary>
	/// mat, tile and size are read at one shared index, so each must cover every idx passed to
	/// switchON.
	/// </summary>
	public Material[] mat = new Material[8];
	public int[] tile = new int[8];
	public float[] size = new float[8];
	
	public void switchON(int idx){

		transform.localPosition = new Vector3(0f,-50f,0f); // to fix bug world
		
		if(htSprite.meshRender == null){htSprite.spriteSheetMaterial = mat[idx];}
		else {htSprite.meshRender.material = mat[idx];}
						
		htSprite.uvAnimationTileY = tile[idx];		
		
		if(htSprite.meshRender == null){
		htSprite.size = Vector3.one*size[idx];
		} else {htSprite.transform.localScale = Vector3.one*size[idx];}
		
		if(htSprite.meshRender == null){
		htSprite.gameObject.SetActive(true);
		} else {htSprite.gameObject.SetActive(true);}
			
		Invoke("show",0.1f);
		
	}
	
	void show(){transform.localPosition = Vector3.zero;}
	
	public void switchOFF(){
	htSprite.gameObject.SetActive(false);
	}


}

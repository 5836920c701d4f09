/*
 * Packs the assigned textures into one atlas with 1-pixel padding and at most 3000 pixels per
 * side, then draws it labelled with its size. OnGUI rebuilds the atlas if it is missing.
 */
using UnityEngine;

public class atlasmaker : MonoBehaviour {

public Texture2D[] textures=new Texture2D[0];
public Texture2D texture;
	void Start () 
	{
		texture=new Texture2D (4096, 4096);
		Debug.Log(texture.name);
		texture.PackTextures (textures, 1, 3000);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
void OnGUI()
{
	if(texture==null)
	{
	Start ();
}
	GUI.DrawTexture(new Rect(0,0,400,400),texture);
	GUI.Box(new Rect(0,0,400,400),texture.width+"  "+texture.height);
}

}

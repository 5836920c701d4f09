/*
 * Serializable settings for placing one texture: language, transform values, file name, pivot and
 * color.
 */
using System;
using UnityEngine;

[System.Serializable]
public class TextureContainer 
{
	public string 		language;
	
	public LanguageCode languageCode;
	
	public Vector3		position;
	
	public Quaternion 	rotation;
	
	public Vector3		scale;
	
	public string 		file;
	
	public UITextureDynamic.Pivot 	pivot;
	
	public Color						color;
}

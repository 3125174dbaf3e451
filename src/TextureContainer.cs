/*
 * Exposes an inspector-assigned texture array as a public field.
 */
using UnityEngine;

public class TextureContainer : MonoBehaviour {

	public Texture2D[] LightIndigatore;
	
}

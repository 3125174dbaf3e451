/*
 * Passes a material index on to the Swaptex component on this object.
 */
using UnityEngine;

public class SpeedTrackChange : MonoBehaviour {
	[SerializeField]
	private Material[] speedMaterial;

	[SerializeField]
	private GameObject poster;

	public void cgangeMat (int matNumber) {
		
		GetComponent<Swaptex> ().changeTexture (matNumber);
			
	}

}

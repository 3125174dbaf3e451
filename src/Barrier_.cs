/*
 * Cycles a barrier between two target rotations on a random timer and swaps six light textures at
 * each phase. Update eases the object toward whichever target the coroutine last set, and the
 * coroutine restarts itself, so the cycle repeats.
 */
using UnityEngine;
using System.Collections;

public class Barrier_ : MonoBehaviour {
	public GameObject[] lights ;
	[SerializeField]
	private Texture2D[] onOff;
	public Material[] materialsOn ;
	public Material[] materialsOff ;

	private Quaternion rotation = Quaternion.Euler (0, 0, 0);

	// Use this for initialization
	void Start () {
		
		// The cycle starts here only if the parent is active at Start; otherwise nothing runs
		// until _startRotation is called.
		if (this.gameObject.transform.parent.gameObject.activeSelf == true) {
			this.StartCoroutine (targetRotation ());
		}

	}

	/// <summary>
	/// Each pass waits, aims at zero rotation with one light pattern, waits longer, switches the
	/// pattern and aims 90 degrees about z, then waits again. The integer Random.Range excludes its
	/// upper bound, so waits are 7 to 9 and 10 to 19 whole seconds.
	/// </summary>
	IEnumerator targetRotation(){



		yield return new WaitForSeconds (Random.Range (7, 10));

		rotation = Quaternion.Euler (0, 0, 0);
		// lights needs at least six entries and onOff at least two; indices 0 and 1 pick the two
		// textures.
		lights [0].GetComponent<Renderer>().material.mainTexture=onOff[0];
		lights [1].GetComponent<Renderer>().material.mainTexture=onOff[1];
		lights [2].GetComponent<Renderer>().material.mainTexture=onOff[1];
		lights [3].GetComponent<Renderer>().material.mainTexture=onOff[0];
		lights [4].GetComponent<Renderer>().material.mainTexture=onOff[1];
		lights [5].GetComponent<Renderer>().material.mainTexture=onOff[1];

		yield return new WaitForSeconds (Random.Range (10, 20));
		lights [0].GetComponent<Renderer>().material.mainTexture=onOff[1];
		lights [1].GetComponent<Renderer>().material.mainTexture=onOff[0];
		lights [2].GetComponent<Renderer>().material.mainTexture=onOff[1];
		lights [3].GetComponent<Renderer>().material.mainTexture=onOff[1];
		lights [4].GetComponent<Renderer>().material.mainTexture=onOff[0];
		lights [5].GetComponent<Renderer>().material.mainTexture=onOff[1];

		rotation = Quaternion.Euler (0, 0, 90);
		yield return new WaitForSeconds (Random.Range (7, 10));


		lights [0].GetComponent<Renderer>().material.mainTexture=onOff[1];
		lights [1].GetComponent<Renderer>().material.mainTexture=onOff[0];
		lights [2].GetComponent<Renderer>().material.mainTexture=onOff[1];
		lights [3].GetComponent<Renderer>().material.mainTexture=onOff[1];
		lights [4].GetComponent<Renderer>().material.mainTexture=onOff[0];
		lights [5].GetComponent<Renderer>().material.mainTexture=onOff[1];

		// This is the last step, so this pass ends and a fresh pass begins with new random waits.
		this.StartCoroutine (targetRotation ());
	

	}
	public void _startRotation(){

		this.StartCoroutine (targetRotation ());

	}

	// Update is called once per frame
	void Update () {
		// Each frame closes a fraction of the remaining angle, about 0.8 percent at 60 fps, so the
		// turn slows as it nears the target.
		transform.localRotation = Quaternion.Lerp (transform.localRotation, rotation, Time.deltaTime * 0.5f);

	

	}
}

/*
 * Enables one of two track mesh colliders: direction 1 picks the first, 2 the second, and any
 * other value does nothing.
 */
using UnityEngine;

public class TrackColliderSwitch : MonoBehaviour {
	public GameObject[] collider;
	public void ChangeTrack(int direction)
	{
		Debug.Log (direction);
		Debug.Log (transform.gameObject.tag);
		// Nothing changes if this object or either collider is Untagged; removeTag clears such
		// tags on collision.
		if (transform.gameObject.tag == "Untagged" || collider[0].gameObject.tag == "Untagged" || collider[1].gameObject.tag == "Untagged") {
			return;
		}
		
		//speed up(right)
		if (direction == 1) {

			collider [0].GetComponent<MeshCollider> ().enabled = true;
			collider [1].GetComponent<MeshCollider> ().enabled = false;


		}
		//speed down(left)
		else if (direction == 2) {

			collider [1].GetComponent<MeshCollider> ().enabled = true;
			collider [0].GetComponent<MeshCollider> ().enabled = false;


		}
	}
}

/*
 * Publishes this object's rigidbody speed every frame in a static field, and on touching a left or
 * right track clears the tag of that track's grandparent object.
 */
using UnityEngine;

public class removeTag : MonoBehaviour {
	private GameObject closestLefttrack;
	private GameObject closestRighttrack;
	private TrackChanger trackc;
	public static float engineSpeed;
	// Use this for initialization
	void Start () {
		trackc = (TrackChanger)FindObjectOfType (typeof(TrackChanger));

	}
	
	// Update is called once per frame
	void Update () {
		engineSpeed = GetComponent<Rigidbody> ().velocity.magnitude;


	}
	void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.tag == "Left_track" || collision.gameObject.tag == "Right_track") {
			collision.gameObject.transform.parent.gameObject.transform.parent.gameObject.tag = "Untagged";
		}
	}
}

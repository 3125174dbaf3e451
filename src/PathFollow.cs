/*
 * Moves this object toward the children of path one waypoint at a time, in child order, optionally
 * turning to face each, and wraps at either end so the route loops.
 */
using UnityEngine;

public class PathFollow : MonoBehaviour {

	public float speed = 1.0f;
	public float rspeed = 1.0f;
	public float reachDist = 1.0f;
	public int currentPoint=0;
	public Transform path;
	public enum direction{
		Forward,
		Backward
	}
	public enum rotateTOObject{
		yes,
		no
	}
	public rotateTOObject rotateOrNot;
	public direction PlayerDirection;
	// Use this for initialization
	void Start () {
		for (int i = 0;i<path.childCount;i++)
		{
			// Every waypoint child needs a Renderer; hiding them keeps the route invisible.
			path.GetChild(i).GetComponent<Renderer>().enabled = false;
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Distance is taken before the move, so the switch below uses this frame's starting
		// position.
		float targetDistance = Vector3.Distance (path.GetChild (currentPoint).transform.position, transform.position);
		transform.position = Vector3.MoveTowards (transform.position, path.GetChild (currentPoint).transform.position, Time.deltaTime*speed);

		Vector3 direction = path.GetChild (currentPoint).transform.position - transform.position;

		Quaternion rotation = Quaternion.LookRotation (direction);
		Quaternion currentRotation = transform.rotation;
		if (rotateOrNot == rotateTOObject.yes) {
			transform.rotation = Quaternion.Slerp (currentRotation, rotation, Time.deltaTime * rspeed);
		}

		if (targetDistance <= reachDist) {
			if (PlayerDirection == PathFollow.direction.Forward) {
				// With 4 waypoints, forward goes from 3 to 0 and backward from 0 to 3.
				currentPoint = (currentPoint + 1) % path.childCount;

			} else if (PlayerDirection == PathFollow.direction.Backward) {
				currentPoint = (currentPoint > 0) ? currentPoint - 1 : path.childCount - 1;

			}
		}
	}
}

/*
 * Reacts to the trigger colliders this object enters and leaves, using their tags to drive the
 * CarGameplay controller and the UIHandler message display, both found in the scene at start.
 * Entering tagged zones deducts coins, shows warnings, changes the speed limit, sets or clears
 * TrackChanger's track, or starts an enemy train's path. Leaving a horn zone charges coins if the
 * horn was not pressed while the zone was active.
 */
using UnityEngine;

public class coindeduct : MonoBehaviour
{
    CarGameplay traincontroller;
    UIHandler uiHandler;
    // Start is called before the first frame update
    void Start()
    {
        uiHandler = (UIHandler)FindObjectOfType(typeof(UIHandler));
        traincontroller = (CarGameplay)FindObjectOfType(typeof(CarGameplay));

    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Collision")
        {
            // The coroutine runs on this component, so it stops if this object is disabled or
            // destroyed.
            StartCoroutine(traincontroller.deductcoin(200.0f, false));
		}
		if(other.gameObject.tag == "HornMsg")
		{
			uiHandler.showMsg("Blow Horn Crossing is coming");
		}
		if (other.gameObject.tag == "horn")
        {
            
			traincontroller.checkHorn();
			uiHandler.showMsg("Blow Horn Crossing is coming");

		}
		if (other.gameObject.tag == "speedLevel")
		{
			// The marker's name must parse as a number, e.g. a marker named 60 sets the limit to
			// 60; disabling its collider keeps it from firing again.
			other.gameObject.GetComponent<BoxCollider>().enabled = false;
			traincontroller.speedLimit = float.Parse(other.gameObject.name);
			traincontroller.updateSpeedLimit();
			uiHandler.showMsg("Look at speed limit its changed");
		}

		if (other.gameObject.tag == "DT")
		{
			Debug.Log(other.gameObject.tag);
			other.gameObject.SetActive(false);
			traincontroller.gameObject.GetComponent<TrackChanger>().doulTrack = other.transform.root.gameObject;
			uiHandler.showMsg("Focus on Turn");
		}
		if (other.gameObject.tag == "TCL")
		{
			Debug.Log(other.gameObject.tag);
			other.gameObject.SetActive(false);
			traincontroller.gameObject.GetComponent<TrackChanger>().doulTrack = null;
		}

		if(other.gameObject.tag == "enemyTrain")
		{
			
			other.transform.parent.GetChild(2).transform.GetChild(0).GetComponent<PathFollow>().enabled = true;
			Debug.Log(other.transform.parent.GetChild(2).transform.GetChild(0));
			other.gameObject.SetActive(false);
		}

    }

	private void OnTriggerExit(Collider other)
	{
		
        if (other.gameObject.tag == "horn")
        {
			other.transform.parent.gameObject.SetActive(false);
			Debug.Log(traincontroller.hornPressed + " " + traincontroller.HornAreaActive);
			other.gameObject.GetComponent<BoxCollider>().enabled = false;
			// Charges only when the zone is still active and no horn press was recorded; clearing
			// HornAreaActive afterwards stops the zone from charging twice.
			if (!traincontroller.hornPressed && traincontroller.HornAreaActive)
			{
				Debug.Log(other.gameObject.tag);
				StartCoroutine(traincontroller.deductcoin(200.0f, false));
			}
			traincontroller.HornAreaActive = false;

		}
	}
}

using UnityEngine;


public class soundControll : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		

	}
	public void muteSound()
	{
		// Acts only when soundOnOff is 0, including when it was never saved.
		if (PlayerPrefs.GetInt ("soundOnOff") == 0) {
			AudioListener.pause = !AudioListener.pause;
		}
	}
	public void sound_()
	{
		if (PlayerPrefs.GetInt ("soundOnOff") == 0 && AudioListener.pause == true) {
			AudioListener.pause = false;

		}

	}
}

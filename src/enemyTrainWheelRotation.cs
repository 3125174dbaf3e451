using UnityEngine;

public class enemyTrainWheelRotation : MonoBehaviour
{
	
	float RPM = 100.0f;

    // Start is called before the first frame update
    void Start()
    {
        

    }

    // Update is called once per frame
    void Update()
    {
		
		// Spins at a fixed 1000 degrees per second, independent of any train speed.
		transform.Rotate(10 * RPM  * Time.deltaTime,0,0);
    }
}

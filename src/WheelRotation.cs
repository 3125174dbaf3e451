using UnityEngine;

public class WheelRotation : MonoBehaviour
{ 
	float speed;
	float RPM = 20.0f;

    // Start is called before the first frame update
    void Start()
    {
        

    }

    // Update is called once per frame
    void Update()
    {
		// Wheel spin follows the shared engine speed; zero speed stops it.
		speed = removeTag.engineSpeed * RPM;
		transform.Rotate(10 * speed  * Time.deltaTime,0,0);
    }
}

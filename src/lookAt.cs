using UnityEngine;

public class lookAt : MonoBehaviour
{
	public Transform obj;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Both transforms turn to face each other every frame; obj must be set.
        transform.LookAt(obj);
		obj.LookAt(transform);
    }
}

using UnityEngine;

public class CameraFollow : MonoBehaviour
{
	public Transform target;

	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
        // Only X tracks the target. Y is kept and Z is fixed at -20 so the camera stays in front
        // of the 2D scene.
        Vector3 targetPos = new Vector3 (target.position.x, transform.position.y, -20);
        // Slerp clamps its factor to 1, so this snaps straight to the target every frame.
        transform.position = Vector3.Slerp(transform.position, targetPos, 100000);
	}
}

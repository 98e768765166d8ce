/*
 * Each frame, moves this object toward Target at up to 10 units per second and plays its
 * PlayerController's Run or Idle animation depending on whether it moved.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoveAI : MonoBehaviour
{
	public Transform Target;
	private Vector3 lastPos;

	private void Start()
	{
		lastPos = transform.position;
	}

	private void Update()
	{
		transform.position = Vector3.MoveTowards(transform.position, Target.position, Time.deltaTime * 10f);
		if (IsMoving())
		{
			transform.GetComponent<PlayerController>().playerAnimator.Play("Run");
		}
		else
		{
			transform.GetComponent<PlayerController>().playerAnimator.Play("Idle");
		}
	}

	private bool IsMoving()
	{
		Vector3 vector = transform.position - lastPos;
		// Storing the position here makes each call measure movement since the previous call, so a
		// second call in the same frame would report no movement.
		lastPos = transform.position;
		return vector.magnitude > 0.001;
	}
}

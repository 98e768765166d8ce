using UnityEngine;
using UnityEngine.UI;

public class MoveAI : MonoBehaviour
{
	public Transform Target;
	private Vector3 lastPos;

	private void Start()
	{
		lastPos = base.transform.position;
	}

	private void Update()
	{
		// Speed is 10 units per second, scaled by frame time; MoveTowards never overshoots, so the
		// character stops exactly on Target.
		base.transform.position = Vector3.MoveTowards(base.transform.position, Target.position, Time.deltaTime * 10f);
		if (TrainMove())
		{
			base.transform.GetComponent<PlayerController>().playerAnimator.Play("Run");
		}
		else
		{
			base.transform.GetComponent<PlayerController>().playerAnimator.Play("Idle");
		}
	}

	private bool TrainMove()
	{
		Vector3 vector = base.transform.position - lastPos;
		lastPos = base.transform.position;
		// Any frame displacement above 0.001 units counts as moving.
		return vector.magnitude > 0.001;
	}
}

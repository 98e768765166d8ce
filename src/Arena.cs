/*
 * Freezes whatever enters this trigger: a Player loses gravity and its vertical movement, and an
 * Enemy loses gravity and all movement.
 */
using UnityEngine;

public class Arena : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		if(col.tag == "Player")
		{
			col.GetComponent<Rigidbody2D>().gravityScale = 0;
			col.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezePositionY;
		}
		if(col.tag == "Enemy")
		{
			col.GetComponent<Rigidbody2D>().gravityScale = 0;
			// FreezeAll also stops rotation and horizontal motion.
			col.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
		}
	}
}

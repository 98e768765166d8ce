/*
 * Moves a projectile and gives it a sound. On start it plays a sound chosen by its tag and
 * direction id, and during battle a Rocket is shrunk to half size. Each frame the projectile moves
 * 20 units per second, to the left for id L or to the right for id R.
 */
using UnityEngine;

public class Fire : MonoBehaviour
{
    public string id_st;
    private Rigidbody2D rocketRigidbody;

	// Use this for initialization
	void Start ()
    {
        //Khoi tao rigid tu bullet
        rocketRigidbody = GetComponent<Rigidbody2D>();
        if (tag == "MG")
        {
            SoundManager.SML.Shoot();
        }
        if (tag == "Fire")
        {
            if (id_st == "L")
            {
                SoundManager.SML.Sound("ban chuong X");
            }
            if (id_st == "R")
            {
                SoundManager.SML.Sound("ban chuong");
            }
        }
        if(tag == "Rocket")
        {
            if(GameController.b_Battle)
            {
                transform.localScale = new Vector3(transform.localScale.x/2, transform.localScale.y/2, transform.localScale.z/2);
            }
        }
	    
	}
	
	// Update is called once per frame
	void Update ()
    {
        if(id_st == "L")
        {
            transform.Translate(Vector3.left * Time.deltaTime * 20, Space.World);
        }
        if (id_st == "R")
        {
            // Rotating 180 degrees about Y mirrors the projectile so it faces right, and
            // Space.World keeps that rotation from turning the direction of travel.
            transform.localRotation = Quaternion.Euler(0, 180, 0);
            transform.Translate(Vector3.right * Time.deltaTime * 20, Space.World);
        }
	}
}

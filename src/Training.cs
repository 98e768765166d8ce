using UnityEngine;

public class Training : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Training target: projectiles that hit are removed 1 s later instead of at once.
	/// </summary>
	void OnTriggerEnter2D (Collider2D col){	//Bullet
		if(col.gameObject.tag == "Fire" || col.gameObject.tag == "MG" || col.gameObject.tag == "Rocket"){
			Destroy(col.gameObject,1f);
		}
	}
}

/*
 * Gives each fighter its child animator and lets the player trigger the next enemy in the Fight
 * scene. Touching a Target collider disables it, and 2 s later Enemy_Come spawns an enemy at x 70,
 * points Cam_2 at it and enables its MoveAI.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour {

	public Animator playerAnimator;
	public GameObject Enemy;
	GameObject target_1;

	Vector3 posEnemy = new Vector3(70f,-1f,0f);

	void Start () {
		playerAnimator = transform.GetChild(0).GetComponent<Animator>();	//get Animator (child)
	
		if(Application.loadedLevelName == "Fight"){	//Battle
			target_1 = GameObject.Find("target_1");

			if(tag == "Player"){
				gameObject.AddComponent<Rigidbody2D>();
				GetComponent<Rigidbody2D>().gravityScale = 0;
			}
		}
	}

	void Update () {
		if(gameObject.tag == "Player"){
			Enemy = GameObject.FindGameObjectWithTag("Enemy");
		}
	}

	void OnTriggerEnter2D (Collider2D col){	//Chi kich hoat cho 1 phia
		if(gameObject.tag == "Player" && col.CompareTag("Target")){
			// Disabling the collider keeps the same target from spawning a second enemy;
			// GameController.Reset enables it again.
			col.gameObject.GetComponent<BoxCollider2D>().enabled = false;	//Sensor
			Invoke("Enemy_Come",2f);
		}
	}	

	void Enemy_Come(){
		EnemyManager.EM.Create_Enemy(posEnemy);

		Enemy = GameObject.FindGameObjectWithTag("Enemy");
		GameObject cam_2 = GameObject.Find("Cam_2");	//Nhin vao 2 ben
		cam_2.GetComponent<CameraFollow>().target = Enemy.transform;
		Enemy.GetComponent<MoveAI>().enabled = true;	//On MoveAI
	}
}

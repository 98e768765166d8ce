using UnityEngine;

/// <summary>
/// The enemy's side of a fight: starts it on reaching target_2, and attacks once on each enemy turn.
/// </summary>
public class AI : MonoBehaviour {

	void Update () {
		if(tag == "Enemy" && GameController.b_Battle && GameController.i_Turn == 2){
			GameController.i_Turn = -2;
			Weapons wp = GetComponent<Weapons>();
			int rd = Random.Range(0, 4);
			if(rd == 0){
				wp.Active_Weapons("Fire", wp.posFire, null);
			}
			if(rd == 1){
				wp.Active_Weapons("MG", wp.posMG, null);
			}
			if(rd == 2){
				wp.Active_Weapons("Rocket", wp.posRocket, null);
			}
			if(rd == 3){
				wp.Active_Weapons("Shield", wp.posShield, wp.posShield.gameObject);
			}
			// The turn goes back once the attack has played, as the player's attacks wait before Next_Turn.
			Invoke("Turn", 3f);
		}
	}

	void Turn(){
		GameController.GC.Player_Turn();
	}

	void OnTriggerEnter2D (Collider2D col){
		if(tag == "Enemy" && col.CompareTag("Target")){
			// GameController.Reset turns the sensor back on for the next enemy.
			col.gameObject.GetComponent<BoxCollider2D>().enabled = false;
			GameController.GC.Start_Fight();
			IconsManager.IM.Icons();
		}
	}
}

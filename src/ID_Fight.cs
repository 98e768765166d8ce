using UnityEngine;

/// <summary>
/// Side tag for projectiles: 1 for the player, 2 for the enemy, set by Weapons.Active_Weapons.
/// </summary>
public class ID_Fight : MonoBehaviour {

	public float ID;
	// Use this for initialization
	void Start () {
		// During battle the player's MG_Brac shot is flipped 180° to face its side.
		if(GameController.b_Battle){
			if(transform.name == "MG_Brac(Clone)"){
				if(transform.GetComponent<ID_Fight>().ID == 1){
					transform.localRotation = Quaternion.Euler(0,180,0);//Sua lai phia cho khop player
				}
			}
		}

		if(transform.tag == "Rocket"){
			if(transform.GetComponent<ID_Fight>().ID == 1){	//ID tren chinh no style
				SoundManager.SML.Sound("ten lua");
			}
			else{
				SoundManager.SML.Sound("ten lua X");
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

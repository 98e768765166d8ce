using UnityEngine;
using System.Collections.Generic;	//List

/// <summary>
/// Spawns the prefab from lstWeapons whose tag matches weaponTag and sets it up for the side that
/// fired.
/// </summary>
public class Weapons : MonoBehaviour {

	public Weapons_Use WS;

	public Transform posRocket;
	public Transform posMG;
	public Transform posFire;
	public Transform posShield;

	GameObject player;
	GameObject enemy;

	public List<GameObject> lstWeapons = new List<GameObject>();

	void Start () {
		WS = Weapons_Use.Normal;
	}

	/// <summary>
	/// Every prefab in lstWeapons with tag weaponTag is spawned, so duplicate tags fire more than once.
	/// </summary>
	public void Active_Weapons(string weaponTag, Transform pos, GameObject parent){	//Function Active Weapons
		for(int i=0; i < lstWeapons.Count ;i++){	//Finding... Danh sach dan 
			if(lstWeapons[i].tag == weaponTag){	//Xac dinh dan dan 

				GameObject obj = Instantiate(lstWeapons[i].gameObject,pos.transform.position, Quaternion.identity) as GameObject;
				
				// With a parent, the shot sits on that parent's origin instead of at pos.
				if(parent){
					obj.transform.SetParent(parent.transform);
					obj.transform.localPosition = new Vector3(0,0,0);
				}

				if(obj.tag == "Rocket"){	//Nga tra lua ham doi
					if(tag == "Player"){
						enemy = GameObject.FindGameObjectWithTag("Enemy").gameObject;
						obj.GetComponent<Rocket>().target = enemy;
					}
					if(tag == "Enemy"){
						player = GameObject.FindGameObjectWithTag("Player").gameObject;
						obj.GetComponent<Rocket>().target = player;
					}
				}

				// Spawning a shield puts its owner in Shield state; the Shield script ends it.
				if(obj.tag == "Shield"){
					WS = Weapons_Use.Shield;
					obj.GetComponent<Shield>().obj = gameObject;
				}

				if(tag == "Player"){
					obj.GetComponent<ID_Fight>().ID = 1;
				}
				if(tag == "Enemy"){
					obj.GetComponent<ID_Fight>().ID = 2;
				}

				// Fire direction comes from the shooter's rotation: unrotated is "L", otherwise
				// "R".
				if(obj.GetComponent<Fire>()){
					if(transform.localRotation.y == 0){
						obj.GetComponent<Fire>().id_st = "L";
					}
					else{
						obj.GetComponent<Fire>().id_st = "R";
					}
				}

				if(obj.name == "Laze(Clone)" && GameController.b_Battle){
					if(tag == "Player"){
						obj.GetComponent<Flash>().id_st = "R";
					}
					if(tag == "Enemy"){
						obj.GetComponent<Flash>().id_st = "L";
					}
				}
			}
		}
	}
}

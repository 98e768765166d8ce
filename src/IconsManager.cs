/*
 * Shows portrait icons for the current player and enemy species. Start collects every child of
 * this object as an icon, and Update re-finds the enemy each frame. Icons hides all icons, then
 * shows the one whose name matches each fighter: the player at x -137, the enemy at x 137.
 */
using UnityEngine;

using System.Collections.Generic;	//List

public class IconsManager : MonoBehaviour {

	public List<GameObject> lstIcons = new List<GameObject>();	//Mang quan ly
	public GameObject Player;
	public GameObject Enemy;

	public static IconsManager IM;

	void Start () {
		Player = GameObject.FindGameObjectWithTag("Player");
		for(int i=0;i<transform.childCount;i++){	//Lay con
			lstIcons.Add(transform.GetChild(i).gameObject);
		}	

		IM = this;
	}
	
	void Update () {
		Enemy = GameObject.FindGameObjectWithTag("Enemy");
	}

	public void Icons(){
		for(int i=0;i<lstIcons.Count;i++){
			lstIcons[i].gameObject.SetActive(false);	//Lay con _off

			if(Player){
				if(Player.name.Contains("(")){	//Clone
					// Clone names are cut at the first '(', so Tric(Clone) matches icon Tric and
					// T_rex_Red(Clone) matches T_rex_Red.
					if(lstIcons[i].name == Player.name.Remove(Player.name.IndexOf("("))){
						lstIcons[i].SetActive(true);
						lstIcons[i].transform.localPosition = new Vector3(-137,-223,0);	//Neu gan dung cho, otherwize
					}
				}
				else{
					if(Player.name == lstIcons[i].name){
						lstIcons[i].SetActive(true);
						lstIcons[i].transform.localPosition = new Vector3(-137,-223,0);	//Neu gan dung cho, otherwize
					}
				}
			}

			// If both fighters share a species, their one icon ends at the enemy position because
			// this check runs second.
			if(Enemy){
				if(Enemy.name.Contains("(")){
					if(lstIcons[i].name == Enemy.name.Remove(Enemy.name.IndexOf("("))){
						lstIcons[i].SetActive(true);
						lstIcons[i].transform.localPosition = new Vector3(137,-223,0);	
					}
				}
				else{
					if(Enemy.name == lstIcons[i].name){
						lstIcons[i].SetActive(true);
						lstIcons[i].transform.localPosition = new Vector3(137,-223,0);	
					}
				}
			}
		}
	}
}

using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Lifetime of a shield effect: it ends when its owner goes back to Normal or dies, or after
/// time_Destroy seconds when no battle is running.
/// </summary>
public class Shield : MonoBehaviour {

	public int time_Destroy;
	public GameObject obj;

	public List<GameObject> lstPati = new List<GameObject>();
	// Use this for initialization
	void Start () {
		Invoke("Destroy",time_Destroy);

		// lstPati holds this object and its children with no duplicates; in battle Half_Size halves
		// each particle start size.
		if(GetComponent<ParticleSystem>() && !lstPati.Contains(gameObject)){
			lstPati.Add(gameObject);
		}

		for(int i=0;i<transform.childCount;i++){
			if(!lstPati.Contains(transform.GetChild(i).gameObject)){
				lstPati.Add(transform.GetChild(i).gameObject);
			}
		}

		if(GameController.b_Battle){
			Half_Size();
		}

		SoundManager.SML.Sound("bat khien");
	}
	
	// Update is called once per frame
	void Update () {
		if(obj.GetComponent<Weapons>().WS == Weapons_Use.Normal || obj.GetComponent<Weapons>().WS == Weapons_Use.Die){
			SoundManager.SML.Sound("tat khien");
			Destroy(gameObject);
		}
	}

	/// <summary>
	/// Outside battle the timer removes the shield and returns its owner to Normal; during battle
	/// the timer does nothing.
	/// </summary>
	void Destroy(){
		if(!GameController.b_Battle){
			SoundManager.SML.Sound("tat khien");
			Destroy(gameObject);
			obj.GetComponent<Weapons>().WS = Weapons_Use.Normal;
		}
	}

	void Half_Size(){
		for(int i=0;i<lstPati.Count;i++){
			lstPati[i].GetComponent<ParticleSystem>().startSize = lstPati[i].GetComponent<ParticleSystem>().startSize/2;
		}
	}

}

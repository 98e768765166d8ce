using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Tracks one fighter's health in the "Fight" scene, applies hit damage by projectile tag and
/// triggers win or loss at exactly 0.
/// </summary>
public class HP : MonoBehaviour {

	public float maxHealth = 100f;
	public float hp;
	private float calHealth;
	private GameObject healthBar;

	private float ID;

	GameController GC;
	float pos;
	bool knocked;
	public GameObject[] effect;

	public GameObject eff_bang;
	bool bangSpawned;

	void Start () {
		if(Application.loadedLevelName == "Fight"){
			hp = maxHealth;
			if(tag == "Player"){
				healthBar = GameObject.Find("Player_HP");
			}
			if(tag == "Enemy"){
				healthBar = GameObject.Find("Enemy_HP");
			}
			
			if(tag == "Player"){
				ID = 1;
			}
			if(tag == "Enemy"){
				ID = 2;
			}
			
			GC = GameObject.Find("GameController").GetComponent<GameController>();
		}
	}

	/// <summary>
	/// Lowered in the death loop but never read.
	/// </summary>
	float _color = 255;

	void Update () {
		// Death runs once: hp is moved to -1 so later frames skip it. Damage that takes hp below
		// zero without landing on 0 does not get here.
		if(hp == 0){
			hp = -1;
			GameController.b_Battle = false;
			GetComponent<PlayerController>().playerAnimator.Play("Die");
			GetComponent<Weapons>().enabled = false;
			GetComponent<AI>().enabled = false;
			GetComponent<PlayerController>().enabled = false;

			for(int i=0; i < GetComponent<PuzzleManager>().lstPuzzle_Display.Count; i++){
				_color -= Time.deltaTime/4;
				GetComponent<PuzzleManager>().lstPuzzle_Display[i].GetComponent<SpriteRenderer>().color = new Color(0,0,0,255);	
			}

			if(tag == "Player"){
				GC.Lose();

				Invoke("Sound_Lose", 1.5f);
			}
			// Win is delayed 2 s after "KO" so the death animation and the sound can play first.
			if(tag == "Enemy"){	//Win
				GC.KO();

				Invoke("WW", 2);
				Invoke("Sound_Win", 1.5f);
			}

			GetComponent<Weapons>().WS = Weapons_Use.Die;
			SoundManager.SML.Sound("Dead");

			if(!bangSpawned){
				bangSpawned = true;
				Instantiate(eff_bang, transform.position, Quaternion.identity);
			}
		}
	}

	void WW(){
		GC.Win();
	}

	void Sound_Win(){
		SoundManager.SML.Sound_Finish("stage complete");
	}

	void Sound_Lose(){
		SoundManager.SML.Sound_Finish("stage failed");
	}

	/// <summary>
	/// Clamps negative hp back to 0 so the death check in Update can fire on the next frame.
	/// </summary>
	void setHealthBar(float myHealth){
		if(hp < 0){
			hp = 0;
			healthBar.GetComponent<Image>().fillAmount = 0;
		}
		else{
			healthBar.GetComponent<Image>().fillAmount = myHealth;
		}

	}

	void decreaseHealth(){
		calHealth = hp / maxHealth;
		setHealthBar (calHealth);
	}

	/// <summary>
	/// Only projectiles with another side's ID hurt. Shield cuts damage: rocket/laser 25 to 10,
	/// machine gun 8 to 3, fire 25 to 10. Example: four unshielded rockets take 100 to 0. A dead
	/// fighter (hp -1) takes no more hits.
	/// </summary>
	void OnTriggerEnter2D (Collider2D col){	//Co dieu kien nhat dinh
		if(hp < 0) return;
		if(col.tag == "Rocket" || col.tag == "Laze"){
			if(ID != col.GetComponent<ID_Fight>().ID){//Di shoot doi phuong
				if(GetComponent<Weapons>().WS == Weapons_Use.Shield){
					hp -= 10;
					SoundManager.SML.Shield();
				}
				else{
					SoundManager.SML.Sound("no tru");
					hp -= 25;
				}
					
				decreaseHealth();
				Destroy(col.gameObject);	//Neu thanh cong thi huy
				hit();
			}

		}	
		if(col.tag == "MG" && ID != col.GetComponent<ID_Fight>().ID){	//Trung dan trong luong, cu~ng bi mat mau
			if(GetComponent<Weapons>().WS == Weapons_Use.Shield){
				hp -= 3;
				SoundManager.SML.Shield();
			}
			else{
				hp -= 8;
				SoundManager.SML.Sound("no_nho");
			}

			decreaseHealth();
			Destroy(col.gameObject);
			hit();
		}	
		if(col.tag == "Fire" && ID != col.GetComponent<ID_Fight>().ID){
			if(GetComponent<Weapons>().WS == Weapons_Use.Shield){
				hp -= 10;
				SoundManager.SML.Shield();
			}
			else{
				hp -= 25;
				SoundManager.SML.Sound("dinh_chuong");
			}

			decreaseHealth();
			Destroy(col.gameObject);
			hit();
		}	
	}

	/// <summary>
	/// Knocks the fighter 0.4 units away from the centre for 0.1 s, then restores the saved x. A hit
	/// during a knock-back keeps the x saved before it.
	/// </summary>
	void hit(){
		if(!knocked) pos = transform.position.x;
		knocked = true;

		if(tag == "Player"){
			transform.position = new Vector3(transform.position.x-0.4f, transform.position.y, transform.position.z);
		}
		else{
			transform.position = new Vector3(transform.position.x+0.4f, transform.position.y, transform.position.z);
		}
		StartCoroutine(Restore_Pos());
	}

	IEnumerator Restore_Pos(){
		yield return new WaitForSeconds(0.1f);
		transform.position = new Vector3(pos, transform.position.y, transform.position.z);
		knocked = false;
	}

}

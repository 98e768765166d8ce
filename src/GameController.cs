/*
 * Runs one fight from a single scene object. Start_Fight freezes both fighters' MoveAI, shrinks
 * them and places them on opposite sides. It then hides the follow camera and the fight button,
 * and starts timed coroutines that announce the fight and open turn 1. While b_readyFight is set,
 * Update fills the HP/mana bars until He sets hpFilled. The static flags are shared with HP,
 * Shield, ID_Fight and Weapons, which read or clear b_Battle. Win, Lose and KO show result
 * banners, and btnNext_Click either calls Reset for the next enemy or loads the main menu.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GameController : MonoBehaviour {

	/// <summary>
	/// Static handle assigned in Start, pointing at the most recently started controller.
	/// </summary>
	public static GameController GC;
	public GameObject player;
	public GameObject Enemy;
	private GameObject target_1;
	public GameObject[] arrHPMana;
	public GameObject player_HP;
	/// <summary>
	/// Set by Start_Fight and cleared by Reset; while it is true and hpFilled is false, Update
	/// grows the bars each frame.
	/// </summary>
	public static bool b_readyFight;
	float hpFill;
	public GameObject[] arrNotification;
	/// <summary>
	/// Turns true 3 s after Start_Fight; HP clears it when a fighter's hp reaches 0.
	/// </summary>
	public static bool b_Battle;
	/// <summary>
	/// 0 between fights or while the YourTurn banner shows, 1 once the player may act; Player_Turn
	/// proceeds only when it is -2.
	/// </summary>
	public static int i_Turn;

	private FireControlSystem FC;

	/// <summary>
	/// Fallback spots at x = ±9, used when a fighter's name matches no species case.
	/// </summary>
	Vector3 posPlayer = new Vector3(-9f,-1f,0f);
	Vector3 posEnemy = new Vector3(9f,-1f,0f);

	Vector3 posPlayer_Fly = new Vector3(-9f,-1f,0f);
	Vector3 posEnemy_Fly = new Vector3(9f,-1f,0f);

	public GameObject[] arrBarHP;

	/// <summary>
	/// Added to every per-species y in Start_Fight; for example, Tric on the player side ends at
	/// -1.37 + -1 = -2.37.
	/// </summary>
	float posY = -1f;

	public GameObject arena;

	bool hpFilled;

	public GameObject BG;

	/// <summary>
	/// Must run before Start_Fight, which needs player and FC; it also zeroes the static flags so a
	/// reloaded scene starts with no fight state.
	/// </summary>
	void Start () {
		GC = this;

		player = GameObject.FindGameObjectWithTag("Player");
		target_1 = GameObject.Find("target_1");
		FC = GameObject.Find("FireControlSystem").GetComponent<FireControlSystem>();

		b_readyFight = false;
		b_Battle = false;
		i_Turn = 0;

		BG.SetActive(true);
	}

	void Update () {
		// Looked up every frame because the enemy is created and destroyed during play; it is null
		// until one exists.
		Enemy = GameObject.FindGameObjectWithTag("Enemy");
		if(b_readyFight && !hpFilled){
			Reload_HP();
			// The call is queued again each frame until hpFilled turns true, so the fill runs for
			// about three seconds from its first frame.
			Invoke("He",3);
		}
	}

	void He(){
		hpFilled = true;
	}

	/// <summary>
	/// Needs Enemy to be found already; the name checks accept both prefab names and the "(Clone)"
	/// names that Instantiate gives.
	/// </summary>
	public void Start_Fight(){
		player.GetComponent<MoveAI>().enabled = false;
		Enemy.GetComponent<MoveAI>().enabled = false;

		player.transform.localScale = new Vector3(0.5f,0.5f,0.5f);
		Enemy.transform.localScale = new Vector3(0.5f,0.5f,0.5f);

		// Each species has its own y, offset by posY; names outside the list use posPlayer, and
		// Pter only matches as a clone.
		if(player.name == "Pter(Clone)"){
			player.transform.position = posPlayer_Fly;
		}	
		else if(player.name == "Tric" || player.name == "Tric(Clone)"){
			player.transform.position = new Vector3(-9f,-1.37f+posY,0);
		}
		else if(player.name == "Ther" || player.name == "Ther(Clone)"){
			player.transform.position = new Vector3(-9f,-1.58f+posY,0);
		}	
		else if(player.name == "Brac" || player.name == "Brac(Clone)"){
			player.transform.position = new Vector3(-9f,-1.8f+posY,0);
		}	
		else if(player.name == "T_rex" || player.name == "T_rex(Clone)" || player.name == "T_rex_Red" || player.name == "T_rex_Violet" || player.name == "T_rex_Red(Clone)" || player.name == "T_rex_Violet(Clone)")
		{
			player.transform.position = new Vector3(-9f,-1.27f+posY,0);
		}	
		else if(player.name == "Anky" || player.name == "Anky(Clone)"){
			player.transform.position = new Vector3(-9f,-2.02f+posY,0);
		}	
		else if(player.name == "Spin" || player.name == "Spin(Clone)"){
			player.transform.position = new Vector3(-9f,-2.09f+posY,0);
		}	
		else if(player.name == "Para" || player.name == "Para(Clone)"){
			player.transform.position = new Vector3(-9f,-2.05f+posY,0);
		}	
		else{
			player.transform.position = posPlayer;	
		}

		// Mirror of the player table at x = +9, with the same y values.
		if(Enemy.name == "Pter(Clone)"){
			Enemy.transform.position = posEnemy_Fly;
		}	
		else if(Enemy.name == "Tric" || Enemy.name == "Tric(Clone)"){
			Enemy.transform.position = new Vector3(9f,-1.37f+posY,0);
		}
		else if(Enemy.name == "Ther" || Enemy.name == "Ther(Clone)"){
			Enemy.transform.position = new Vector3(9f,-1.58f+posY,0);
		}	
		else if(Enemy.name == "Brac" || Enemy.name == "Brac(Clone)"){
			Enemy.transform.position = new Vector3(9f,-1.8f+posY,0);
		}	
		else if(Enemy.name == "T_rex" || Enemy.name == "T_rex(Clone)" || Enemy.name == "T_rex_Red" || Enemy.name == "T_rex_Violet" || Enemy.name == "T_rex_Red(Clone)" || Enemy.name == "T_rex_Violet(Clone)")
		{
			Enemy.transform.position = new Vector3(9f,-1.27f+posY,0);
		}	
		else if(Enemy.name == "Anky" || Enemy.name == "Anky(Clone)"){
			Enemy.transform.position = new Vector3(9f,-2.02f+posY,0);
		}	
		else if(Enemy.name == "Spin" || Enemy.name == "Spin(Clone)"){
			Enemy.transform.position = new Vector3(9f,-2.09f+posY,0);
		}	
		else if(Enemy.name == "Para" || Enemy.name == "Para(Clone)"){
			Enemy.transform.position = new Vector3(9f,-2.05f+posY,0);
		}	
		else{
			Enemy.transform.position = posEnemy;
		}

		// Reached through its parent because GameObject.Find skips inactive objects; Reset
		// reactivates the camera the same way.
		GameObject Cam_2 = GameObject.Find("CamManager").transform.FindChild("Cam_2").gameObject;
		Cam_2.GetComponent<CameraFollow>().enabled = false;
		Cam_2.GetComponent<CameraFollow>().target = null;
		Cam_2.SetActive(false);

		b_readyFight = true;

		GameObject btnFight = GameObject.Find("Canvas").transform.FindChild("btnFight").gameObject;
		btnFight.SetActive(false);
		// Timing from this call: ready-go sound at 0.8 s, Fight banner at 0.9 s, turn 1 and
		// b_Battle at 3 s, YourTurn at 5 s, fade at 5.2 s, controls and countdown at 7 s.
		StartCoroutine(Start_1());
		StartCoroutine(Start_2());
		StartCoroutine(Sound_Ready());

		arena.SetActive(true);
	}

	IEnumerator Sound_Ready(){
		yield return new WaitForSeconds(0.8f);
		SoundManager.SML.Sound("ready go");
	}

	IEnumerator Start_1(){
		yield return new WaitForSeconds(0.9f);
		Notification("Fight");
	}

	IEnumerator Start_2(){
	//Battle
		yield return new WaitForSeconds(3f);	
		i_Turn = 1;
		Invoke("Noti", 2f);
		Invoke("Button", 4f);
		b_Battle = true;
	}

	/// <summary>
	/// Example with two bars at 60 fps: each frame adds 2 × (1/60)/4 ≈ 0.0083, with the second bar
	/// slightly ahead, so both are full after about two seconds.
	/// </summary>
	public void Reload_HP(){
		for(int i=0;i<arrHPMana.Length;i++){
			// hpFill is shared and grows once per bar per frame, so with n bars the fill rises n/4 per
			// second; Default_HP sets it back to 0 for the next fight.
			hpFill += Time.deltaTime/4;
			arrHPMana[i].GetComponent<Image>().fillAmount = hpFill;
		}
	}

	/// <summary>
	/// Empties every bar and resets its scale, so the next fight refills from zero.
	/// </summary>
	void Default_HP(){
		hpFill = 0;
		for(int i=0;i<arrHPMana.Length;i++){
			arrHPMana[i].GetComponent<Image>().fillAmount = 0;
			arrHPMana[i].transform.localScale = new Vector3(1f,1f,1f);
		}
	}

	void Noti(){
		Notification("YourTurn");
		StartCoroutine(Off_Notification());
		Invoke("FAC",0.2f);
	}

	void FAC(){
		FC.Fade("Fade_2");
	}

	/// <summary>
	/// Battle must stay active for this Find; Nex and Reset change its scale, not its active state.
	/// </summary>
	void Button(){
		GameObject cd = GameObject.Find("Battle").transform.FindChild("CountDown_1").gameObject;
		cd.SetActive(true);
		FC.Active_Button(true);
	}

	/// <summary>
	/// Shows only the banner whose object name equals no and hides the rest; a name that matches no
	/// banner hides them all.
	/// </summary>
	public void Notification(string no){
		for(int i=0;i<arrNotification.Length;i++){
			if(arrNotification[i].name == no){
				arrNotification[i].gameObject.SetActive(true);
			}
			else{
				arrNotification[i].gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Hides every banner after 2 s, including one shown after this started.
	/// </summary>
	public IEnumerator Off_Notification(){
		yield return new WaitForSeconds(2f);
		for(int i=0;i<arrNotification.Length;i++){
			arrNotification[i].gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Sends the player back to x = -70, rotated 180° about y, walking toward FC.moveToTarget_1. It
	/// also restores the follow camera, destroys the current enemy and re-enables both target
	/// colliders so the player can trigger the next enemy.
	/// </summary>
	public void Reset(){
		hpFilled = false;

		b_readyFight = false;
		b_Battle = false;
		i_Turn = 0;
		FireControlSystem.b_fight = false;

		player.transform.rotation = Quaternion.Euler(0,180f,0);
		player.transform.position = new Vector3(-70f,-1f,0f);

		player.GetComponent<MoveAI>().enabled = true;
		player.GetComponent<MoveAI>().Target = FC.moveToTarget_1.transform;

		GameObject cam = GameObject.Find("CamManager").transform.FindChild("Cam_2").gameObject;
		cam.SetActive(true);

		cam.GetComponent<Camera>().enabled = true;
		cam.GetComponent<CameraFollow>().enabled = true;
		cam.GetComponent<CameraFollow>().target = player.transform;

		FireControlSystem.b_fight = true;

		FC.Active_Button(false);

		Notification("");

		Destroy(Enemy);

		player.transform.localScale = new Vector3(1f,1f,1f);

		GameObject t_1 = GameObject.Find("target_1");
		t_1.GetComponent<Collider2D>().enabled = true;

		GameObject t_2 = GameObject.Find("target_2");
		t_2.GetComponent<Collider2D>().enabled = true;

		Default_HP();
		// HP reacts only when hp is exactly 0 and leaves it at -1 after a death, so setting 100
		// lets the death check fire again.
		player.GetComponent<HP>().hp = 100;

		// Shows the HP bars that Win and Lose hide.
		End(true);

		GameObject _battle = GameObject.Find("Canvas").transform.FindChild("Battle").gameObject;
		_battle.transform.localScale = new Vector3(1f,1f,1f);
	}

	/// <summary>
	/// Sets i_Turn to 0 at once, so repeat calls during the 2 s delay do nothing; Player_Attack
	/// then sets it to 1.
	/// </summary>
	public void Player_Turn(){
		if(b_Battle && i_Turn == -2){
		//Battle
			i_Turn = 0;
			Notification("YourTurn");
			StartCoroutine(Player_Attack());
			StartCoroutine(Off_Notification());
		}
	}

	IEnumerator Player_Attack(){
	//Fight
		yield return new WaitForSeconds(2f);
	
		i_Turn = 1;

		// Controls return 3 s after Player_Turn; the countdown shows now, and Button shows it
		// again.
		Invoke("Button",1f);
		FC.Fade("Fade_2");

		GameObject cd = GameObject.Find("Battle").transform.FindChild("CountDown_1").gameObject;
		cd.SetActive(true);

		// Back to Normal, which also makes an active Shield destroy itself on its next Update.
		player.GetComponent<Weapons>().WS = Weapons_Use.Normal;
	}

	/// <summary>
	/// HP calls this 2 s after the enemy's KO; the Next button appears 2 s after the Win banner.
	/// </summary>
	public void Win(){
		Notification("Win");
		Invoke("Nex",2f);
	}

	void Nex(){
	//Next
		GameObject btnNext = GameObject.Find("Canvas").transform.FindChild("btnNext").gameObject;
		btnNext.SetActive(true);

		End(false);

		GameObject battle = GameObject.Find("Canvas").transform.FindChild("Battle").gameObject;
		// Shrinks Battle to zero rather than deactivating it, so Button and Player_Attack can
		// still find it; Reset sets its scale back to 1.
		battle.transform.localScale = new Vector3(0f,0f,0f);
	}

	/// <summary>
	/// Unlike Win, this shows its button at once.
	/// </summary>
	public void Lose(){
		Notification("Lose");

		GameObject btnMainMenu = GameObject.Find("Canvas").transform.FindChild("btnMainMenu").gameObject;
		btnMainMenu.SetActive(true);

		End(false);
	}

	public void KO(){
		Notification("KO");
	}

	public void btnNext_Click(){
		// Continues while EnemyManager still lists enemies; with an empty list, the run ends at
		// the main menu.
		if(GetComponent<EnemyManager>().lstEnemy.Count > 0){
			Reset();

			GameObject btnNext = GameObject.Find("Canvas").transform.FindChild("btnNext").gameObject;
			btnNext.SetActive(false);

			SoundManager.SML.Next_Music_T_rex();
		}
		else{	//MainMenu
			Application.LoadLevel("MainMenu");
			GameObject music = GameObject.FindGameObjectWithTag("Music");
			Destroy(music);
			Destroy(player);
		}
	}

	public void btnMainMenu_Click(){
		Application.LoadLevel("MainMenu");
		GameObject music = GameObject.FindGameObjectWithTag("Music");
		Destroy(music);
		Destroy(player);
	}

	/// <summary>
	/// true activates every HP bar, false deactivates them all.
	/// </summary>
	void End(bool show){
		for(int i=0;i<arrBarHP.Length;i++){
			if(show){
				arrBarHP[i].SetActive(true);
			}
			else{
				arrBarHP[i].SetActive(false);
			}
		}
	}
}

/*
 * Runs the player's attack buttons. Each attack handler spawns a weapon through
 * Weapons.Active_Weapons, sets GameController.i_Turn to -1 and shows btnFight again after one
 * second. In battle the handlers also disable and fade the buttons and call Next_Turn after 3
 * seconds, which announces the enemy turn and sets i_Turn to 2 two seconds later. Outside battle,
 * Fire, Shield and Rocket turn the buttons back on after a delay. Fight moves from training to a
 * fight by hiding the training objects, placing the player and enabling the follow camera.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class FireControlSystem : MonoBehaviour
{
    public GameObject player;
    public List<GameObject> lstButton_Control;
    public Weapons wp;
    public GameObject moveToTarget_1;
    private GameController GC;
    public static bool b_fight;
    private int posY;

	// Use this for initialization
	void Start ()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        wp = GameObject.FindGameObjectWithTag("Player").GetComponent<Weapons>();
        moveToTarget_1 = GameObject.Find("target_1");
        GC = GameObject.Find("GameController").GetComponent<GameController>();
        b_fight = false;
        player.GetComponent<HP>().enabled = true;
        player.GetComponent<AutoStretchSprite>().enabled = false;
        player.GetComponent<AI>().enabled = true;
        player.GetComponent<PlayerController>().enabled = true;
        // Pter is raised to y 2 and every other player stands at y -1; the name check matches both
        // the scene object and an instantiated clone.
        if(player.name == "Pter(Clone)" || player.name == "Pter")
        {
            posY = 2;
        }
        else
        {
            posY = -1;
        }
        player.transform.position = new Vector3(player.transform.position.x, posY, player.transform.position.z);
    }
	
	// Update is called once per frame
	void Update ()
    {

	}

    //Tan cong 1
    public void Fire()
    {
        player.GetComponent<PlayerController>().playerAnimator.SetTrigger("Fire");
        Active_Button(false);
        if (GameController.b_Battle)
        {
            Active_Button(false);
            Fade("Fade");
            // Invoke looks up the method by its name string, so renaming Next_Turn, AT, A_1, A_2,
            // Index or Fire_Skill breaks these delayed calls without a compile error.
            Invoke("Next_Turn", 3f);
        }
        else
        {
            Invoke("AT", 3f);
        }
        Stop_Time();
        StartCoroutine(Active_Fight());
        // The weapon appears 1.2 seconds after the Fire animation is triggered, not at once.
        Invoke("Fire_Skill", 1.2f);
    }

    private void Fire_Skill()
    {
        wp.Active_Weapons("Fire", wp.posFire, null);
    }

    //Tan cong 2
    public void MachineGun()
    {
        if(!b_fight)
        {
            wp.Active_Weapons("MG", wp.posMG, null);
        }
        else
        {
            wp.Active_Weapons("MG", wp.posMG, null);
            // During a fight one press fires three bursts, at 0, 0.2 and 0.4 seconds; outside a
            // fight it fires once.
            Invoke("A_1", 0.2f);
            Invoke("A_2", 0.4f);
        }
        if (GameController.b_Battle)
        {
            Active_Button(false);
            Fade("Fade");
            Invoke("Next_Turn", 3f);
        }
        Stop_Time();
        StartCoroutine(Active_Fight());
    }

    private void A_1()
    {
        wp.Active_Weapons("MG", wp.posMG, null);
    }

    private void A_2()
    {
        wp.Active_Weapons("MG", wp.posMG, null);
        
    }

    //Khien
    public void Shield()
    {
        // The shield gets its own spawn point's GameObject as the third argument, where the other
        // weapons pass null.
        wp.Active_Weapons("Shield", wp.posShield, wp.posShield.gameObject);
        Active_Button(false);
        if(GameController.b_Battle)
        {
            Active_Button(false);
            Fade("Fade");
            Invoke("Next_Turn", 3f);
        }
        else
        {
            Invoke("AT", 3f);
        }
        Stop_Time();
        StartCoroutine(Active_Fight());
    }

    //Bom
    public void Rocket()
    {
        wp.Active_Weapons("Rocket", wp.posRocket, null);
        Active_Button(false);
        if (GameController.b_Battle)
        {
            Active_Button(false);
            Fade("Fade");
            Invoke("Next_Turn", 3f);
        }
        else
        {
            // Outside battle the rocket turns the buttons back on after 2 seconds, where Fire and
            // Shield wait 3.
            Invoke("AT", 2.0f);
        }
        Stop_Time();
        StartCoroutine(Active_Fight());
    }

    //Doi tuong chien dau
    public void Fight()
    {
        b_fight = true;
        GameObject target = GameObject.Find("target");
        // GameObject.Find returns only active objects, so target and training must still be active
        // when Fight runs.
        target.SetActive(false);

        GameObject training = GameObject.Find("training");
        training.SetActive(false);

        player.transform.rotation = Quaternion.Euler(0, 180, 0);
        player.transform.position = new Vector3(-70, -1, 0);
        player.GetComponent<MoveAI>().enabled = true;
        player.GetComponent<MoveAI>().Target = moveToTarget_1.transform;

        GameObject camera = GameObject.Find("CamManager").transform.FindChild("Cam_2").gameObject;

        camera.GetComponent<Camera>().enabled = true;
        camera.GetComponent<CameraFollow>().enabled = true;
        camera.GetComponent<CameraFollow>().target = player.transform;

        Active_Button(false);
        Fade("Hide");
        GameObject btnfight = GameObject.Find("Canvas").transform.FindChild("btnFight").gameObject;
        btnfight.transform.localScale = new Vector3(0, 0, 0);
        SoundManager.SML.Next_Music_T_rex();
    }

    //Bat nut tan cong
    public void Active_Button(bool active)
    {
        for (int i = 0; i < lstButton_Control.Count; i++)
        {
            lstButton_Control[i].GetComponent<Button>().enabled = active;
        }
    }

    private void AT()
    {
        Active_Button(true);
    }

    //An bang button
    public void Fade(string name)
    {
        for (int i = 0; i < lstButton_Control.Count; i++)
        {
            // btnFight is skipped, so the fight button never plays the fade animation.
            if(lstButton_Control[i].name != "btnFight")
            {
                lstButton_Control[i].GetComponent<Animator>().Play(name);
            }
        }
    }

    //Luot tiep
    public void Next_Turn()
    {
        if(GameController.b_Battle)
        {
            // Index sets i_Turn to 2 two seconds after the EnemyTurn notice, which starts the
            // enemy's turn.
            Invoke("Index", 2f);
            GC.Notification("EnemyTurn");
            StartCoroutine(GC.Off_Notification());
            // FindGameObjectWithTag returns a single object, so only the first Enemy found has its
            // weapon state set back to Normal.
            GameObject enemy = GameObject.FindGameObjectWithTag("Enemy");
            enemy.GetComponent<Weapons>().WS = Weapons_Use.Normal;
        }
    }

    private void Index()
    {
        GameController.i_Turn = 2;
    }

    private void Stop_Time()
    {
        // A value of -1 is not 1, so CountDown treats it as a different turn and hides itself.
        GameController.i_Turn = -1;
    }

    private IEnumerator Active_Fight()
    {
        yield return new WaitForSeconds(1);
        GameObject btnfight = GameObject.Find("Canvas").transform.FindChild("btnFight").gameObject;
        btnfight.SetActive(true);
    }
}

/*
 * Completes a piece when a trigger collider with the same object name enters it: both colliders
 * and the parent's Drag are turned off, the matched module's sprites turn opaque white, and the
 * parent is hidden half a second later. Each match lowers the ModuleManager counters in order and
 * reveals the next module group when one reaches zero; when the last counter reaches zero, Finish
 * plays the player's Idle animation, hides the frame and shows btnNext.
 */
using UnityEngine;

public class Puzzle : MonoBehaviour {
    public SpriteRenderer change_color;
    private GameObject obj;

	void Start () {	
	}
	
	void Update () {
		
	}
    void OnTriggerEnter2D(Collider2D col)
    {
        if(col.gameObject.name == name)
        {
            transform.parent.GetComponent<Drag>().enabled = false;
            GetComponent<BoxCollider2D>().enabled = false;
            col.GetComponent<BoxCollider2D>().enabled = false;

            for(int i=0;i< col.GetComponent<Module>().lstMod.Count; i++)
            {
                col.GetComponent<Module>().lstMod[i].GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
            }
            
            Invoke("Display", 0.5f);

            // Example with num_Step 3, Step_1 2, Step_2 1 and Step_3 1: the first two matches
            // empty Step_1 and show group 1, the third empties Step_2 and shows group 2, and the
            // fourth drops Step_3 to 0.
            if(ModuleManager.md.num_Step==3)
            {
                if (ModuleManager.md.Step_1 > 0)
                {
                    ModuleManager.md.Step_1 = ModuleManager.md.Step_1 - 1;
                    if (ModuleManager.md.Step_1 == 0)
                        ModuleManager.md.Display_ModuleQueue(1);
                }
                else if (ModuleManager.md.Step_2 > 0)
                {
                    ModuleManager.md.Step_2--;
                    if (ModuleManager.md.Step_2 == 0)
                        ModuleManager.md.Display_ModuleQueue(2);
                }
                else if (ModuleManager.md.Step_2 == 0 && ModuleManager.md.Step_1 == 0)
                {
                    ModuleManager.md.Step_3--;
                }
            }else
            {
                // With any num_Step other than 3, Step_2 is lowered once Step_1 is zero, with no
                // check that it is still above zero.
                if (ModuleManager.md.Step_1 > 0)
                {
                    ModuleManager.md.Step_1 = ModuleManager.md.Step_1 - 1;
                    if (ModuleManager.md.Step_1 == 0)
                        ModuleManager.md.Display_ModuleQueue(1);
                }
                else
                {
                    ModuleManager.md.Step_2--;
                }
            }
           
            // Only num_Step values 2 and 3 can end the puzzle; with any other value, Finish is
            // never called.
            if(ModuleManager.md.num_Step==2)
            {
                if (ModuleManager.md.Step_2 == 0)
                {
                    Invoke("Finish", 0.5f);
                }
            }else if(ModuleManager.md.num_Step==3)
            {
                if (ModuleManager.md.Step_3 == 0)
                {
                    Invoke("Finish", 0.8f);
                }
            }

            SoundManager.SML.Puzzle();
        }
    }
    void Finish()
    {
        GameObject p = GameObject.FindGameObjectWithTag("Player");
        p.transform.GetChild(0).GetComponent<Animator>().Play("Idle");

        ModuleManager.md.frame.SetActive(false);
        GameObject nextFight = GameObject.Find("Canvas").transform.FindChild("btnNext").gameObject;
        nextFight.SetActive(true);
    }
    void Display()
    {
        transform.parent.gameObject.SetActive(false);
    }
}

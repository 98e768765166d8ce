/*
 * Sets up this object for the current scene. In Puzzle, it makes every sprite in lstPuzzle_Display
 * translucent and turns on AutoStretchSprite; in Fight, it turns on the HP, AI and
 * PlayerController components and turns AutoStretchSprite off.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class PuzzleManager : MonoBehaviour {
    public List<GameObject> lstPuzzle_Display = new List<GameObject>();

	void Start () {
        if(SceneManager.GetActiveScene().name == "Puzzle")
        {
            Display_Module();
            GetComponent<AutoStretchSprite>().enabled = true;
        }
        if (SceneManager.GetActiveScene().name == "Fight")
        {
            GetComponent<HP>().enabled = true;
            GetComponent<AutoStretchSprite>().enabled = false;
            GetComponent<AI>().enabled = true;
            GetComponent<PlayerController>().enabled = true;
        }
    }
    public void Display_Module()
    {
        for(int i=0;i< lstPuzzle_Display.Count;i++)
        {
            // Alpha 100 of 255 draws these sprites at roughly 39% opacity.
            lstPuzzle_Display[i].GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 100);
        }
    }
}

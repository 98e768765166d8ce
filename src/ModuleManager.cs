/*
 * Holds the puzzle's step counters and module groups behind the static md, which Puzzle reads and
 * lowers on each match; in the Puzzle scene, Start shows group 0 and the frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ModuleManager : MonoBehaviour {
    public static ModuleManager md;
    public int num_Step;
    public int Step_1;
    public int Step_2;
    public int Step_3;
    public GameObject[] arrGroup_Module;
    public GameObject frame;

	void Start () {
        md = this;
        if (SceneManager.GetActiveScene().name == "Puzzle")
        {
            Display_ModuleQueue(0);
            frame.SetActive(true);
        }
	}
	
	void Update () {
	}
    /// <summary>
    /// Activates only the group at index num and leaves earlier groups active; a num outside the
    /// array shows nothing.
    /// </summary>
    public void Display_ModuleQueue(int num)
    {
        for(int i=0;i<arrGroup_Module.Length;i++)
        {
            if(num == i)
            {
                arrGroup_Module[i].gameObject.SetActive(true);
            }
        }
    }

    public void btnNext_Click()
    {
        Application.LoadLevel("Fight");
    }
}

/*
 * Spawns the arrCharacter prefab whose name equals Select.nameCharacter, keeps it across scene
 * loads and tags it Player; 0.05 seconds after Start, the object named module is parented under
 * that player.
 */
using UnityEngine;

public class Character : MonoBehaviour {
    public GameObject[] arrCharacter;
    private GameObject player;
    public static Character CH;

	void Start () {
        CH = this;
        Create();
        player = GameObject.FindGameObjectWithTag("Player");
        Invoke("B", 0.05f);
	}
    public void Create()
    {
        for (int i=0;i<arrCharacter.Length;i++)
        {
            if(Select.nameCharacter == arrCharacter[i].name)
            {
                GameObject character = Instantiate(arrCharacter[i]);
                DontDestroyOnLoad(character);
                character.tag = "Player";
            }
        }
    }

    /// <summary>
    /// Detaches each direct child named module from the player, the reverse of B.
    /// </summary>
    void A()
    {
        for (int i = 0; i < player.transform.childCount; i++)
        {
            if (player.transform.GetChild(i).gameObject.name == "module")
            {
                player.transform.GetChild(i).transform.parent = null;
            }
        }
    }
    void B()
    {
        GameObject mod = GameObject.Find("module");
        mod.transform.parent = player.transform;
    }
}

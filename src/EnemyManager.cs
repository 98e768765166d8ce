/*
 * Keeps a static reference to itself and a pool of enemy prefabs taken from arrEnemy_Queue,
 * leaving out the prefab named like the player. Create_Enemy spawns one random prefab from that
 * pool at the given position, aims its MoveAI at target_2 and tags it Enemy. It then removes that
 * prefab from the pool, so it cannot be picked again.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnemyManager : MonoBehaviour
{
    public static EnemyManager EM;
    public List<GameObject> lstEnemy = new List<GameObject>();
    public GameObject[] arrEnemy_Queue;
    private GameObject player;
    private GameObject target_2;

	// Use this for initialization
	void Start ()
    {
        EM = this;
        player = GameObject.FindGameObjectWithTag("Player");
        target_2 = GameObject.Find("target_2");
        Add_Enemy();
    }
	
	// Update is called once per frame
	void Update ()
    {
	    
	}

    //Tao ra dich ngau nhien
    public void Create_Enemy(Vector3 posStart)
    {
        int rd = Random.Range(0, lstEnemy.Count);
        for (int i = 0; i < lstEnemy.Count; i++)
        {
            if(i == rd)
            {
                GameObject enemy = Instantiate(lstEnemy[i].gameObject);
                enemy.transform.position = posStart;
                enemy.GetComponent<MoveAI>().Target = target_2.transform;
                enemy.gameObject.tag = "Enemy";
                lstEnemy.RemoveAt(i);
            }
        }
    }

    //Them dich can nhieu vao list
    private void Add_Enemy()
    {
        // Instantiated objects carry a "(Clone)" suffix, so cutting at "(" turns "Pter(Clone)"
        // into "Pter" and it matches the prefab name.
        int cut = player.name.IndexOf("(");
        string playerName = cut >= 0 ? player.name.Remove(cut) : player.name;
        for (int j = 0; j < arrEnemy_Queue.Length; j++)
        {
            if (arrEnemy_Queue[j].gameObject.name != playerName && !lstEnemy.Contains(arrEnemy_Queue[j]))
            {
                lstEnemy.Add(arrEnemy_Queue[j]);
            }
        }
    }
}

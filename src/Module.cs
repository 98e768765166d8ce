/*
 * At Start, gathers this module's sprites into lstMod: the object itself when it has a
 * SpriteRenderer, then, unless the object is named Than, each direct child that has one.
 */
using System.Collections.Generic;
using UnityEngine;

public class Module : MonoBehaviour {
    public List<GameObject> lstMod = new List<GameObject>();

	void Start () {
        if(GetComponent<SpriteRenderer>())
        {
            lstMod.Add(gameObject);
            if (name != "Than")
                Add();
       }else
        {
            if (name != "Than")
                Add();
        }
    }
    void Add()
    {
        // Only direct children are checked, so sprites nested deeper are never added.
        if(transform.childCount>0)
        {
            for(int i=0;i<transform.childCount;i++)
            {
                if(transform.GetChild(i).GetComponent<SpriteRenderer>())
                {
                    lstMod.Add(transform.GetChild(i).gameObject);
                }
            }
        }
    }
	void Update () {
		
	}
}

/*
 * Fades a particle effect and then removes it. After 1.5 seconds, the start alpha of the
 * grandchild ParticleSystem drops by half a unit per second, and the object destroys itself after
 * timeDestroy seconds.
 */
using UnityEngine;
using System.Collections;

public class Flash : MonoBehaviour
{
    public int timeDestroy;
    private bool fading;
    public string id_st;
	void Start ()
    {
	    Invoke("Laze", 1.5f);
        StartCoroutine(Destroy());
        if(id_st == "R")
        {
            // With id R the effect is turned around to face right.
            transform.localRotation = Quaternion.Euler(0, 180, 0);
        }
	}

    void Update ()
    {
        if(fading == true)
        {
            transform.GetChild(0).transform.GetChild(0).GetComponent<ParticleSystem>().startColor = new Color(255, 255, 255, transform.GetChild(0).transform.GetChild(0).GetComponent<ParticleSystem>().startColor.a - Time.deltaTime/2);
        }
	}

    void Laze()
    {
        fading = true;
    }

    IEnumerator Destroy()
    {
        yield return new WaitForSeconds(timeDestroy);
        Destroy(gameObject);
    }
}

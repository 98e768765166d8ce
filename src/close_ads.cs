using UnityEngine;

public class close_ads : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}

    void OnMouseDown()
    {
        // Find only returns active objects, so "www" must still be showing.
        GameObject close = GameObject.Find("www");
        close.SetActive(false);
    }
}

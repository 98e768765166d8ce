/*
 * When clicked, opens the URL set in Start with a device query suffix added.
 */
using UnityEngine;

public class more : MonoBehaviour {
    public string URL;

	void Start () {
        URL = "http://redirect.example/com.example.DinosaurRobotWars";
	}
	
	void Update () {
	}
    public void OnMouseDown()
    {
        Application.OpenURL(URL + "&device=UNITY_ANDROID");
    }
}

/*
 * Opens external store or social pages: clicking an object named like or rate opens the matching
 * page, where rate opens the developer page, while Like and Rate do the same from code and Rate
 * chooses the app page by platform.
 */
using UnityEngine;

public class rate_game : MonoBehaviour {

	void Start () {
		
	}
	
	void Update () {
		
	}
    void OnMouseDown()
    {
        if(name=="like")
        {
            Application.OpenURL("https://www.facebook.com/examplegames/");
        }
        if(name=="rate")
        {
            Application.OpenURL("https://play.google.com/store/apps/developer?id=ExampleGames");
        }
    }

    public void Like()
    {
        Application.OpenURL("https://www.facebook.com/examplegames/");
    }
    /// <summary>
    /// On platforms other than Android and iPhone, Rate opens nothing.
    /// </summary>
    public void Rate()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.TrexDinosaurWar");
        }
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            Application.OpenURL("https://itunes.apple.com/us/app/dinosaurs-robot-wars/id0000000000?mt=8");
        }
    }
}

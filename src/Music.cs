/*
 * Adds this object to SoundManager's music list; objects whose name contains Music_ raise their
 * AudioSource volume over time while On_Off is set.
 */
using UnityEngine;

public class Music : MonoBehaviour {
    public bool On_Off = true;
    private float volume;


	void Start () {
        SoundManager.SML.lstCurrentMusic.Add(gameObject);
	}
	
	void Update () {
        if(name.Contains("Music_"))
        {
            if (On_Off)
                volume += Time.deltaTime;
            GetComponent<AudioSource>().volume = volume;
        }
    }
}

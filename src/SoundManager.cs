/*
 * Plays named one-shot clips and three fixed clips through this object's AudioSource, and stops or
 * replaces the music objects listed in lstCurrentMusic. Start publishes the instance in SML and
 * keeps the object across scene loads, so SML stays null until that first Start has run.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Plays the game's sounds and music from the object tagged Music, which outlives scene loads.
/// </summary>
public class SoundManager : MonoBehaviour {

	public static SoundManager SML;
	public List<GameObject> lstCurrentMusic = new List<GameObject>();
	public AudioClip[] arrSound;
	public AudioClip clipShield;
	public AudioClip clipShoot;
	public AudioClip clipPuzzle;
	public GameObject music_T_rex;

	void Start () {
		SML = this;
		DontDestroyOnLoad(gameObject);
	}

	public void Sound(string nameSound){
		// Plays every clip whose name matches, so duplicates play together and an unknown name
		// plays nothing.
		for(int i=0;i<arrSound.Length;i++){
			if(arrSound[i].name == nameSound){
				GetComponent<AudioSource>().PlayOneShot(arrSound[i]);
			}
		}
	}

	public void Sound_Finish(string nameSound){
		// Stops the music but keeps its objects listed, unlike Next_Music_T_rex, which destroys
		// them.
		for(int i=0;i<lstCurrentMusic.Count;i++){
			lstCurrentMusic[i].GetComponent<AudioSource>().Stop();
		}
		Sound(nameSound);
	}

	public void Shield(){
		GetComponent<AudioSource>().PlayOneShot(clipShield);
	}

	public void Shoot(){
		GetComponent<AudioSource>().PlayOneShot(clipShoot);
	}

	public void Puzzle(){
		GetComponent<AudioSource>().PlayOneShot(clipPuzzle);
	}

	public void Next_Music_T_rex(){
		for(int i=0;i<lstCurrentMusic.Count;i++){
			Destroy(lstCurrentMusic[i]);
		}
		lstCurrentMusic.Clear();
		// The new music adds itself to lstCurrentMusic in Music.Start.
		GameObject music = Instantiate(music_T_rex);
		music.transform.SetParent(transform);
		music.GetComponent<AudioSource>().Play();
	}
}

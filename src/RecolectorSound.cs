using UnityEngine;

public class RecolectorSound : MonoBehaviour {
    public AudioClip audio;


	// Use this for initialization
	void Start () {
        // Needs an AudioSource on the same object. The clip starts once at scene start.
        GetComponent<AudioSource>().clip = audio;
        GetComponent<AudioSource>().Play();
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}

using UnityEngine;

/// <summary>
/// FixedUpdate is empty, so this component plays no sound.
/// </summary>
public class SonidoPasos : MonoBehaviour {

    // Use this for initialization
    void Start () {
		
	}
	
	void FixedUpdate () {
        
	}
}

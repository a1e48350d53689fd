/*
 * Recycles its object to the pool once its AudioSource has stopped playing.
 */
using UnityEngine;

public class sounds2 : MonoBehaviour {

	void Start () {
	
	}
	
	void OnEnable() {
		
	}

	void Update () {
		if(!GetComponent<AudioSource>().isPlaying) {
			gameObject.Recycle();
		}
	}
}

/*
 * Keeps the TextMesh reading "sound on" or "sound off" to match menumanager.ismute; it updates
 * every frame, after a short delay at start, and on chgtex.
 */
using UnityEngine;

public class sounftex : MonoBehaviour
{
	TextMesh tm;
	void Start () {
		tm=GetComponent<TextMesh>();

		Invoke("tesawal",0.1f);
	}

	void tesawal() {
		if(menumanager.ismute) {
			tm.text="sound off";
		} else {
			tm.text="sound on";
		}
	}

	public void chgtex() {
		if(menumanager.ismute) {
			tm.text="sound off";
		} else {
			tm.text="sound on";
		}
	}

	void Update () {
	
		if(menumanager.ismute) {
			tm.text="sound off";
		} else {
			tm.text="sound on";
		}
	}
}

/*
 * Loads the scene named in toscene as soon as Fire1 or Fire2 is pressed.
 */
using UnityEngine;

public class presszx : MonoBehaviour
{
	public string toscene;
	
	void Start () {
	
	}
	
	void Update () {
		if(Input.GetButtonDown("Fire1") || Input.GetButtonDown("Fire2")) {
			Application.LoadLevel(toscene);
		}
	}
}

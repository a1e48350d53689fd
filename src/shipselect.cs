/*
 * Each ship signal stores "alpha" or "beta" under the "ship" PlayerPrefs key, then loads the
 * "seldiff" scene.
 */
using UnityEngine;

public class shipselect : MonoBehaviour {
	
	void Start () {
	
	}
	
	[Signal]
	void selaplha() {
		PlayerPrefs.SetString("ship","alpha");
		Application.LoadLevel("seldiff");
	}
	
	[Signal]
	void selbeta() {
		PlayerPrefs.SetString("ship","beta");
		Application.LoadLevel("seldiff");
	}
	
	void Update () {
	
	}
}

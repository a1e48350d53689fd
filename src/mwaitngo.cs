using UnityEngine;
using System.Collections;

/// <summary>
/// Loads the named scene after a fixed delay from scene start.
/// </summary>
public class mwaitngo : MonoBehaviour {

	public float delay;
	public string namalevel;
	// Use this for initialization
	void Start () {
		StartCoroutine(waitngo());
	}
	
	IEnumerator waitngo()
	{
		yield return new WaitForSeconds(delay);
		Application.LoadLevel(namalevel);
	}

	// Update is called once per frame
	void Update () {
		
	}
}

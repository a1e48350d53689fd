using UnityEngine;

[ExecuteInEditMode]
public class bataslevel : MonoBehaviour {

	public float wi = 800;
	public float he = 600;

	// Use this for initialization
	void Start () {
	
	}

	/// <summary>
	/// Draws the level bounds (wi by he) in the editor only.
	/// </summary>
	void OnDrawGizmos(){
		Gizmos.color = Color.red;
		Gizmos.DrawWireCube (transform.position, new Vector3(wi,he,0));
	}

	// Update is called once per frame
	void Update () {
	}
}

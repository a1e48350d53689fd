using UnityEngine;

public class coin_s : MonoBehaviour {

	public float speed;

	private GameObject ply;

	// Use this for initialization
	void Start () {
		ply = GameObject.FindGameObjectWithTag ("Player");
	}
	
	// Update is called once per frame
	void Update () {
		// Homes straight at the player at a constant speed; the player is looked up once in Start.
		transform.position = Vector3.MoveTowards (transform.position, ply.transform.position, speed * Time.deltaTime);
	}
}

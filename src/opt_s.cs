/*
 * On each enable, a pooled object attaches itself to the Player-tagged object so it follows the
 * ship, then recycles itself after delay seconds.
 */
using UnityEngine;
using System.Collections;

public class opt_s : MonoBehaviour {

	public float delay;
	private GameObject ply;

	void Awake()
	{
				ply = GameObject.FindGameObjectWithTag("Player");
	}

	void Start () {
		transform.parent = ply.transform;
	}
	
	void OnEnable()
	{
		transform.parent = ply.transform;
		StartCoroutine(slese());
	}

	IEnumerator slese()
	{
		yield return new WaitForSeconds(delay);

		gameObject.Recycle();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}

/*
 * At Start lays out one icon per bomb in ply.jmlbomb, in a row from poss stepping jarak along x;
 * the count is read only once.
 */
using UnityEngine;
using System.Collections.Generic;

public class bombicon : MonoBehaviour {

	public playershoot ply;
	public GameObject bicon;
	public Transform poss;
	public float jarak;

	private List<GameObject> arr = new List<GameObject>();

	// Use this for initialization
	void Start () {
		bicon.CreatePool ();
		int jml = ply.jmlbomb;
		for(int i = 0; i < jml; i++){
			Vector3 posz = poss.position;
			posz.x += i * jarak;
			GameObject icon = bicon.Spawn (posz);
			arr.Add(icon);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

using UnityEngine;

public class edebug : MonoBehaviour {

	/// <summary>
	/// Inspector flags only; nothing in this class reads them.
	/// </summary>
	public bool aktifdebug;
	public bool cekwaktu;
	public bool resetstat;
	public bool ismute;
	public float waktu = 1;

	public string setplayer = "alpha";

	void Awake(){
	
	}

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}

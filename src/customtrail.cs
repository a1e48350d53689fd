using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Leaves a chain of pooled trail sprites behind the object, keeping at most jmltrail alive.
/// </summary>
public class customtrail : MonoBehaviour {

	public GameObject Otrm;
	public float jrktrail;
	public Transform posz;
	public int jmltrail = 3;

	public List<GameObject> gg = new List<GameObject>();
	// The trail that last took each sprite out of its pool.
	static Dictionary<GameObject, customtrail> induk = new Dictionary<GameObject, customtrail>();

	// Use this for initialization
	void Start () {
		Otrm.CreatePool ();
	}

	void OnEnable(){
		StartCoroutine ("z");
	}

	void OnDisable(){
		if(gg.Count > 0){
			// Keeps the last entry in the list; removed entries are not recycled here.
			gg.RemoveRange (0,gg.Count - 1);
		}
	}

	IEnumerator z(){
		yield return new WaitForSeconds(0.04f);
		StartCoroutine ("tes");
	}

	IEnumerator tes(){
		GameObject piece;
		if(posz != null){
			piece = Otrm.Spawn(posz.position);
		}else{
			piece = Otrm.Spawn(transform.position);
		}
		gg.Remove(piece);
		gg.Add(piece);
		induk[piece] = this;
		// The oldest sprite is recycled only if still active and still this trail's, since it may
		// have expired on its own and gone out again.
		if(gg.Count > jmltrail){
			if(gg[0].activeSelf && induk[gg[0]] == this){
				gg[0].Recycle();
			}
			gg.RemoveAt(0);
		}
		yield return new WaitForSeconds(jrktrail);
		StartCoroutine("tes");
	}
	
	// Update is called once per frame
	void Update () {
	}
}

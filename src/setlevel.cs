/*
 * When enabled, stores levl as manager.level, calls banyakawan, and sets the player's shot count,
 * spread angle and missile count for levels "L-1" to "L-4".
 */
using UnityEngine;

public class setlevel : MonoBehaviour
{
	public string levl;

	playershoot ply;

	manager mgr;

	void Awake () {
		mgr=FindObjectOfType<manager>();
	}
	
	void Start () {
	
	}

	void OnEnable () {
		manager.level=levl;
		mgr.banyakawan();
		ply=FindObjectOfType<playershoot>();
		if(levl=="L-1") {
			ply.jml=3;
			ply.angle=14;
			ply.jmlmisil=0;
		} else if(levl=="L-2") {
			ply.jml=4;
			// L-2 leaves jmlmisil at whatever value it already had.
			ply.angle=24;
		} else if(levl=="L-3") {
			ply.jml=4;
			ply.angle=24;
			ply.jmlmisil=2;
		} else if(levl=="L-4") {
			ply.jml=4;
			ply.angle=24;
			ply.jmlmisil=4;
		}
	}
	
	void Update () {
	
	}
}

/*
 * Spawns enn from its pool in bursts, after an optional awaldelay. goo places jml copies at a
 * fixed, random or own position, offset by jarak per copy and optionally rotated by angle plus
 * angle_plus per copy, waiting delay between copies. It repeats every counterdelay seconds for
 * counter bursts, then destroys itself unless dondestroy is set. Each spawn is recorded in anak
 * and in the shared induk map, so OnDisable knows which spawns it still owns.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class spawner : MonoBehaviour {
	public GameObject enn;
	public int jml=1;
	public float awaldelay;

	public bool donpool;

	public bool spawnonme;
	public Vector2 xpos;
	public bool randx;
	public Vector2 ypos;
	public bool randy;
	public float delay;
	public float angle;
    public float angle_plus;
    public Vector3 jarak;
	public int counter;
	public float counterdelay;
	public GameObject lenn;
	public bool dondestroy;
	public bool clearondeath;

	List<GameObject> anak=new List<GameObject>();
	// The spawner that last took each pooled enemy out of its pool.
	static Dictionary<GameObject, spawner> induk=new Dictionary<GameObject, spawner>();

	void Start() {
		if(!donpool) {
			enn.CreatePool();
		}

		if(awaldelay>0) {
			StartCoroutine("awal");
		} else {
			StartCoroutine(goo());
		}
	}

	IEnumerator awal() {
		yield return new WaitForSeconds(awaldelay);
		StartCoroutine(goo());
	}

	IEnumerator goo() {
		Vector3 pos=new Vector3();
		if(spawnonme) {
			pos=transform.position;
		} else {
			// When random, xpos and ypos hold a min-max pair; when fixed, only their x component
			// is used.
			if(randx) {
				pos.x=Random.Range(xpos.x,xpos.y);
			} else {
				pos.x=xpos.x;
			}
			if(randy) {
				pos.y=Random.Range(ypos.x,ypos.y);
			} else {
				pos.y=ypos.x;
			}
		}

		for (int i = 0; i < jml; i++)
		{
			// With spawnonme, the position is read again for every copy, so spawns follow the
			// spawner as it moves.
			if(spawnonme) {
				pos=transform.position;
			}

			// With jarak=(1,0,0), jml=3 and pos at the origin, the copies land at x=0, 1 and 2.
			Vector3 pp=pos+jarak*i;
			if(angle==0 && angle_plus==0) {
				lenn = enn.Spawn (pp,Quaternion.identity);
			} else {
                lenn = enn.Spawn (pp,Quaternion.Euler(new Vector3(0,0,angle+(angle_plus*i))));
			}
			// Removing first keeps anak free of duplicates when the pool hands back an object this
			// spawner used before.
			anak.Remove(lenn);
			anak.Add(lenn);
			// Overwrites any earlier owner, so only the last spawner to take the object counts it
			// in OnDisable.
			induk[lenn]=this;
			yield return new WaitForSeconds(delay);
		}

		// counter counts bursts; with counter=3 goo runs three times, and a value of zero or less
		// still gives one burst.
		counter-=1;
		if(counter<=0) {
			if(!dondestroy) {
				Destroy(gameObject);
			}
		} else {
			yield return new WaitForSeconds(counterdelay);
			StartCoroutine(goo());
		}
	}

	/// <summary>
	/// With clearondeath set, disabling the spawner kills its still-active spawns through
	/// enHP.mati, but not those that went back to the pool and out again to another spawner.
	/// </summary>
	void OnDisable() {
		if(clearondeath && anak.Count>0) {
			foreach(GameObject obj in anak) {
				// activeSelf skips objects that are back in the pool, and every object in anak has
				// an induk entry because both are written at spawn.
				if(obj!=null && obj.activeSelf && induk[obj]==this) {
					enHP eh=obj.GetComponent<enHP>();
					eh.mati();
				}
			}
		}
	}

	void Update () {
	
	}
}

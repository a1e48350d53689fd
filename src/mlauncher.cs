/*
 * Fires a pooled missile volley. Each time it is enabled, it waits 0.1 s, fires jml missiles
 * fanned evenly over ang degrees centred on curang, then recycles itself after 2 s.
 */
using UnityEngine;
using System.Collections;

public class mlauncher : MonoBehaviour {

	public GameObject misil;
	public int jml;
	public float ang;
	public float curang;
	public AudioClip sfx;

	void Start () {
		misil.CreatePool();	
	}

	void OnEnable()
	{
		StartCoroutine("de");
	}

	IEnumerator de()
	{
		yield return new WaitForSeconds(.1f);
		misileshot();
		yield return new WaitForSeconds(2f);
		gameObject.Recycle();
	}

	void misileshot()
	{
		// Example: jml 5, ang 60, curang 90 gives a 15° step and angles 60, 75, 90, 105, 120.
		float angz = ang / (jml - 1);
		float st = curang - ang / 2;
		GameObject[] _arren = GameObject.FindGameObjectsWithTag("en");

		int n = 0;

		for(int i = 0;i < jml;i++)
		{
			GameObject mss = misil.Spawn( transform.position,Quaternion.Euler( new Vector3(0f,0f,st) ));
			b1 b = mss.GetComponent<b1>();
			if(_arren.Length > 0)
			{
				// Targets are given out round-robin over objects tagged "en": 2 enemies and 5
				// missiles give 0, 1, 0, 1, 0. With no enemies, no target is assigned.
				b._target = _arren[n];
				if(n >= _arren.Length -1)
				{
					n = 0;
				}
				else
				{
					n++;
				}
			}
			st += angz;
		}

		if(sfx != null && !menumanager.ismute)
		{
			AudioSource.PlayClipAtPoint(sfx,Vector3.zero,.18f);
		}
	}

	GameObject nerbyenemy()
	{
		GameObject[]  _arren = GameObject.FindGameObjectsWithTag("en");

		if(_arren.Length > 0)
		{
			float closestDis = Mathf.Infinity;
			GameObject cloze = _arren[0];
			foreach(GameObject n in _arren )
			{
			    	Vector3 dist =  n.transform.position - transform.position;
			    
			    	if(dist.sqrMagnitude < closestDis )
			    	{
			    		closestDis = dist.sqrMagnitude;
			    		cloze = n;
			    	}
			}
			return cloze;
		}

		return null;
	}

	void Update () {
	
	}
}

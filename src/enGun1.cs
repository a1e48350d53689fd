/*
 * Fires pooled bullet patterns: shoot runs jml1 volleys of jml shots aimed at shotangle, the
 * object's or parent's rotation, or the player, optionally fanned across wideangle, jittered or
 * repeated at jmlpos offsets, then waits shotdelay and starts itself again. goo starts that loop,
 * after delayawal if set, and stoop halts it. angleturn separately keeps tweening shotangle
 * through the angle;delay steps of angturn.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Holoville.HOTween;

public class enGun1 : MonoBehaviour {
	public GameObject bull;
	public AudioClip sfx;
	public bool autoshoot;
	
	public float delayawal;
	public float delay1;
	public float delay2;
	public float middelay;
	public float shotdelay;
	public bool homing;

	public int jml1;
	public int jml;
	public int jml2;

	public bool prandom;
	public float sizerandom;
	public float wideangle;
	public float shotangle;
	public bool useownangle;
	public bool useownangle2;//USEOWNANGLE PARENTS

	public string angturn;

	public int jmlpos;
	public Vector2 jrkpos;
	private List<Vector3> posz = new List<Vector3>();

	private GameObject pla;
	private Vector3 ang = new Vector3();
	private string[] angseq;

	void Awake(){
		// A volley count of zero is raised to 1 so each cycle runs at least one volley.
		if(jml1 == 0){
			jml1 = 1;
		}

		if(angturn != string.Empty){
			angseq = angturn.Split(',');
		}else{
			angseq = new string[0];
		}

		// Filled here, not in Start, because OnEnable may fire the first volley before Start runs.
		if(jmlpos > 0){
			for(int i = 0; i < jmlpos; i++){
				// Muzzle offsets start at the gun itself, e.g. jmlpos 3 with jrkpos (10,0) gives
				// 0, 10 and 20 on x.
				posz.Add (jrkpos * i);
			}
		}
	}

	// Use this for initialization
	void Start () {
		
	}

	void OnEnable(){
		// Homing aim reads this, so an object tagged Player must exist when the gun is enabled.
		pla = GameObject.FindGameObjectWithTag ("Player");
		if(autoshoot){
			goo();
		}
		if(angseq.Length > 0){
			StartCoroutine("angleturn");
		}
	}

	public void goo(){
		// A gun already firing or waiting starts over, so it never runs two firing loops.
		stoop();
		if(delayawal > 0){
			StartCoroutine("b4shoot");
		}else{
			StartCoroutine("shoot");
		}
	}

	public void stoop(){
		// Name-based stops only end coroutines started by name, as goo and shoot do; angleturn
		// keeps running.
		StopCoroutine ("b4shoot");
		StopCoroutine ("shoot");
	}

	void OnDisable(){
		StopAllCoroutines ();
		
	}
	
	IEnumerator angleturn(){
		for(int xx = 0; xx < angseq.Length; xx++){
			string[] step = angseq[xx].Split(';');
			float adelay = float.Parse(step[1], CultureInfo.InvariantCulture);
			float angle = float.Parse(step[0], CultureInfo.InvariantCulture);
			// A zero-angle step only waits, acting as a pause in the sequence.
			if(Mathf.Abs(angle) > 0){
				toang(angle, adelay);
			}
			yield return new WaitForSeconds(adelay);
		}
		StartCoroutine("angleturn");
	}

	IEnumerator b4shoot(){
		yield return new WaitForSeconds(delayawal);
		StartCoroutine ("shoot");
	}

	//BULLET GUN
	IEnumerator shoot(){
		for(int volley = 0; volley < jml1; volley++){
			for(int i = 0; i < jml; i++){
				Vector3 pos = transform.position;
				// In a full circle the first and last angles would point the same way, so index 0
				// is skipped and jml-1 shots go out.
				if(wideangle == 360 && i == 0){
					i = 1;
				}
				pos = transform.position;
				// These overwrite shotangle on every shot, so they take precedence over any
				// angleturn tween on it.
				if(useownangle){
					shotangle = transform.eulerAngles.z;
				}else if(useownangle2){
					shotangle = transform.parent.eulerAngles.z;
				}else if(homing){
					shotangle = homingangle();
				}
				float ss = 0;
				float dd = 0;
				if(Mathf.Abs(wideangle) > 0 && jml > 1){
					// A negative wideangle gives the same fan swept in the opposite order,
					// starting at the high edge.
					if(wideangle > 0){
						ss = shotangle -  Mathf.Abs(wideangle/2);
					}else{
						ss = shotangle +  Mathf.Abs(wideangle/2);
					}
					// Shot spacing, e.g. wideangle 90 with jml 4 gives 30 degrees: -45, -15, 15,
					// 45 around shotangle. A single shot goes straight at shotangle.
					dd = Mathf.Abs(wideangle) / (jml-1);
				}

				Vector3 pz = pos;
				if(prandom){
					pz.x = Random.Range(pos.x - sizerandom,pos.x + sizerandom);
					pz.y = Random.Range(pos.y - sizerandom,pos.y + sizerandom);
				}

				if(Mathf.Abs(wideangle) > 0 && jml > 1){
					if(wideangle > 0){
						ang.z = ss + (i * dd);
					}else{
						ang.z = ss - (i * dd);
					}
				}else{
					ang.z = shotangle;
				}
				if(jmlpos > 0){
					foreach(Vector3 offset in posz){
						// Offsets are added without rotation, so muzzles keep their world spacing
						// whatever the aim.
						Vector3 posak = pz + offset;
						bull.Spawn(posak,Quaternion.Euler(ang));
						if(sfx != null && !menumanager.ismute){
							// Played at the world origin, once for every bullet spawned.
							AudioSource.PlayClipAtPoint(sfx,Vector3.zero,0.03f);
						}
					}
				}else{
					if(jml2 > 0){
						// Bursts use the unjittered position and the plain shotangle, ignoring the
						// fan and the random offset.
						for(int burst = 0; burst < jml2; burst++){
							if(useownangle){
								shotangle = transform.eulerAngles.z;
							}else if(useownangle2){
								shotangle = transform.parent.eulerAngles.z;
							}
							ang.z = shotangle;
							pos = transform.position;
							bull.Spawn(pos,Quaternion.Euler(ang));
							if(sfx != null && !menumanager.ismute){
								AudioSource.PlayClipAtPoint(sfx,Vector3.zero,0.03f);
							}
							yield return new WaitForSeconds(delay2);
						}
					}else{
						bull.Spawn(pz,Quaternion.Euler(ang));
						if(sfx != null && !menumanager.ismute){
							AudioSource.PlayClipAtPoint(sfx,Vector3.zero,0.03f);
						}
					}
				}

				if(middelay > 0){
					yield return new WaitForSeconds(middelay);
				}
			}
			yield return new WaitForSeconds(delay1);
		}
		
		// For example jml1 2, jml 3, middelay 0.1, delay1 0.5 and shotdelay 2 make one cycle last
		// 3.6s.
		yield return new WaitForSeconds(shotdelay);
		StartCoroutine ("shoot");
	}

	float homingangle(){
		Vector3 vec3 = transform.position;
		Vector3 target = pla.transform.position - vec3;
		target.Normalize();
		float angle = Mathf.Atan2(target.y, target.x) * Mathf.Rad2Deg;
		ang.z = angle;
		return angle;
	}

	public void toang(float za, float zt){
		TweenParms tp = new TweenParms();
		// The relative tween adds za to shotangle over zt seconds, e.g. 90 with a 45;2 step
		// reaches 135 after 2s.
		tp.Prop("shotangle", za, true);
		tp.Ease(EaseType.Linear);
		HOTween.To (this, zt, tp);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

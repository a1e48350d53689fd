/*
 * Drives the player's weapons each frame. Update accumulates time in ptime and fires a bullet
 * volley through shoot every delay seconds. When jmlmisil is above zero it also fires missiles
 * through misileshot every delaymisil seconds. Fire2 to Fire4 presses spawn skill objects, which
 * spend bombs (jmlbomb, loaded from PlayerPrefs "pbom") as mana. Holding Fire1 switches to focus
 * mode and halves MoveShip's mvrate. Start creates the pools for every spawned prefab, and
 * canshot, toggled by ded and reset, gates all of Update.
 */
using UnityEngine;
using System.Collections.Generic;

public class playershoot : MonoBehaviour
{
	public float delay;
	public float delaymisil;
    public GameObject coin;
	public GameObject bull;
	public GameObject misil;
	public GameObject[] skillobj;

	public float[] skilldelay;

	public float[] skillcurdelay;
    public int[] skillmana;

	public Sprite[] skillsprt;

	public int curskill;

	public bool infocus;

	public int jml;
	public Transform[] gunpos1;
	public Transform[] gunpos2;
	public float jrkgun;
	public int jmlmisil;
	public int jmlbomb;
	public float angle;
	public float anglemisil;
	public bool canshot;
	public float curangle;

	public bool autotarget;

	public float ptime;
	public float ptime2;

	public GameObject bombring;

	public TextMesh bomtex;

	MoveShip mv;

	void Awake () {
		mv=GetComponent<MoveShip>();
	}

	List<GameObject> arr=new List<GameObject>();

	void Start() {
		bull.CreatePool();
		misil.CreatePool();
        coin.CreatePool();
        bombring.CreatePool();
		foreach(GameObject skl in skillobj) {
			skl.CreatePool();
		}

		jmlbomb=PlayerPrefs.GetInt("pbom",0);
	}

	void shoot() {
		if(infocus) {
			if(gunpos2.Length>0) {
				foreach(Transform tf in gunpos2) {
					bull.Spawn(tf.position,tf.rotation);
				}
			} else {
				Vector3 sftpos=transform.position;
				// In focus mode without gun points, jml bullets fly straight up at 90°, spaced
				// jrkgun apart and centred on the ship; with jml=3 and jrkgun=0.5 the x offsets
				// are -0.5, 0 and 0.5.
				sftpos.x-=(jml-1)/2f*jrkgun;

                for(int i=0;i<jml;i++) {
					Vector3 apos=sftpos;
					apos.x+=i*jrkgun;
                    bull.Spawn(apos, Quaternion.Euler(new Vector3(0, 0, 90)));
				}
			}
			
		} else {
			if(gunpos1.Length>0) {
				foreach(Transform tf in gunpos1) {
					bull.Spawn (tf.position, tf.rotation);
				}
			} else {
				// Spread mode fans jml bullets evenly across angle degrees, centred on curangle;
				// with angle=24, jml=4 and curangle=90 the step is 8 and the shots go at 78, 86,
				// 94 and 102.
				float jrk=angle/(jml-1);
				
				float ssd=(curangle-angle/2f);
				for(int i=0;i<jml;i++) {
					bull.Spawn (transform.position,Quaternion.Euler(new Vector3 (0, 0, ssd)));
					ssd+=jrk;
				}
			}
		}
	}

	void misileshot() {
		// Uses the same fan layout as spread shots but with anglemisil and jmlmisil; each
		// missile's b1 component gets the nearest "en" object as _target at the moment it spawns.
		float jrk=anglemisil/(jmlmisil-1);
		
		float ssd=(curangle-anglemisil/2f);
		for(int i=0;i<jmlmisil;i++) {
			GameObject mss=misil.Spawn (transform.position,Quaternion.Euler(new Vector3 (0, 0, ssd)));
			mss.GetComponent<b1>()._target=nerbyenemy();
			ssd+=jrk;
		}
	}

	[Signal]
	void bomb() {
		// Turns every "enbull"-tagged object into a coin at its position, recycles it, and spends
		// one bomb; the ring is parented to the ship so it moves with it.
		if(jmlbomb>0) {
			GameObject gm=bombring.Spawn (transform.position);
			gm.transform.parent=transform;
			GameObject[] enbll=GameObject.FindGameObjectsWithTag("enbull");
			foreach(GameObject gms in enbll) {
				coin.Spawn (gms.transform.position);
				gms.Recycle();
			}
			delbomb(1);
		}
	}

	/// <summary>
	/// Callers check the stock first: bomb needs at least one, and each skill needs skillmana no
	/// greater than jmlbomb.
	/// </summary>
	void delbomb(int a=1) {
		if(jmlbomb>0) {
			jmlbomb-=a;
		}
	}

	public void addbomb() {
		// Pickups cannot raise the bomb stock above 20.
		if(jmlbomb<20) {
			jmlbomb++;
		}
	}

	public void ded() {
		canshot=false;
	}

	public void reset() {
		canshot=true;
	}

	void chgskill() {
		// Cycles curskill through the skillobj indices, wrapping from the last one back to 0.
		curskill++;
		if(curskill>skillobj.Length-1) {
			curskill=0;
		}
	}

	void Update () {
		// While the ship is dead or manager.infreeze is set, nothing in Update runs, so the fire
		// and cooldown timers pause as well.
		if(canshot && !manager.infreeze) {
			ptime+=Time.deltaTime;

			bomtex.text=": "+jmlbomb;

			if(ptime>delay) {
				// Subtracting delay rather than zeroing keeps the leftover time, so the fire rate
				// holds steady when frames run long.
				ptime-=delay;
				shoot();
				
				// The aim is updated after the volley has fired, so auto-targeting first affects
				// the next volley.
				if(autotarget) {
					GameObject enm=nerbyenemy();
					if(enm!=null) {
						curangle=pos2angle(enm.transform.position);
					}
				}
			}

			if(Input.GetButton("Fire1")) {
				infocus=true;
				mv.mvrate=0.5f;
			} else {
				infocus=false;
				mv.mvrate=1;
			}
			// Cooldowns count down and may dip slightly below zero; a skill is ready once its
			// value is at or below zero.
			for(int i=0;i<skillcurdelay.Length;i++) {
				if(skillcurdelay[i]>0) {
					skillcurdelay[i]-=Time.deltaTime;
				}
			}
			// A skill fires only when its cooldown has run out and the bomb stock covers its cost;
			// the cooldown is added rather than set, so any negative remainder carries over.
			if(Input.GetButtonDown("Fire2") && skillcurdelay[0]<=0 && skillmana[0]<=jmlbomb) {
				skillobj[0].Spawn (transform.position);
				skillcurdelay[0]+=skilldelay[0];
				delbomb(skillmana[0]);
			}

			if(Input.GetButtonDown("Fire3") && skillcurdelay[1]<=0 && skillmana[1]<=jmlbomb) {
				skillobj[1].Spawn (transform.position);
				skillcurdelay[1]+=skilldelay[1];
				delbomb(skillmana[1]);
			}
			if(Input.GetButtonDown("Fire4") && skillcurdelay[2]<=0 && skillmana[2]<=jmlbomb) {
				skillobj[2].Spawn (transform.position);
				skillcurdelay[2]+=skilldelay[2];
				delbomb(skillmana[2]);
			}

			if(jmlmisil>0) {
				ptime2+=Time.deltaTime;
				if(ptime2>delaymisil) {
					ptime2-=delaymisil;
					
					misileshot();
				}
			}
		}
	}

	/// <summary>
	/// Returns the angle in degrees from the ship to v2, measured from the positive x axis; a
	/// target straight above gives 90.
	/// </summary>
	float pos2angle(Vector2 v2) {
		Vector2 bsv=transform.position;
		Vector2 v2d=v2-bsv;
		v2d.Normalize();
		return Mathf.Atan2(v2d.y,v2d.x)*Mathf.Rad2Deg;
	}

	GameObject nerbyenemy() {
		// Scans every "en"-tagged object and compares squared distances, which avoids square
		// roots; returns null when there are none.
		GameObject[] listenm=GameObject.FindGameObjectsWithTag("en");
		if(listenm.Length > 0) {
			float closestDis = Mathf.Infinity;
			GameObject cloze=listenm[0];
			foreach(GameObject n in listenm) {
				Vector3 dist=n.transform.position - transform.position;
				float sqrdist = dist.sqrMagnitude;
				if(closestDis >sqrdist) {
					closestDis = sqrdist;
					cloze=n;
				}
				
			}
			return cloze;
		}
		return null;
	}

}

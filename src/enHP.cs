/*
 * Tracks an enemy's hit points and takes damage from colliders tagged "bull" or from hurt calls,
 * tinting its sprites red for 0.35 s on a hit. At zero hp it untags itself, calls enemyai_z.goded,
 * spawns explosions and, for bosses, clears tagged bullets. It then adds its score through the
 * manager and recycles itself. OnEnable restores hp and canhurt, so a reused object starts fresh.
 */
using UnityEngine;
using System.Collections;

public class enHP : MonoBehaviour {
	public bool bosses;
	public int lives, score;
	public GameObject explod;
	public GameObject hpbar;
	public SpriteRenderer[] sprs;
	public int jmlexplod = 1;
	public int hp;
	/// <summary>
	/// _canhurt keeps the inspector value so OnEnable can undo changes made to canhurt while the
	/// object was live.
	/// </summary>
	public bool canhurt = true; bool _canhurt;
	bool merah;
	Color cl; manager mgr;
	GameObject myhpbar;

	void Awake(){
		mgr = Object.FindObjectOfType<manager>();
		_canhurt = canhurt;
		// Score comes from lives before the boss doubling: lives 10 gives score 30, and a boss
		// then starts with 20 hp.
		score = (lives*2)+10;
		if(bosses){
			lives *= 2;
		}
	}

	public int gethp{
		get{ return hp; }
	}

	void Start () {
		explod.CreatePool();
		hpbar.CreatePool();
		SpriteRenderer a = GetComponent<SpriteRenderer>();
		// cl is the colour restored after a red flash; without a SpriteRenderer on this object it
		// is read from the first entry of sprs.
		if(a){ cl  =a.color; }
		else if(sprs.Length>0){
			a = sprs[0];
			cl = a.color;
		}
		hp = lives;
	}

	void OnEnable(){
		hp = lives;
		canhurt = _canhurt;
		this.gameObject.tag = "en";
	}

	void OnDisable(){
		merah = false;
		SpriteRenderer spr = GetComponent<SpriteRenderer>();
		if(spr){ spr.color = cl; }
		if(sprs.Length>0){
			foreach(SpriteRenderer s in sprs){
				s.color = cl;
			}
		}
	}

	public void makehpbar(){
		myhpbar = hpbar.Spawn();
		hpbarscript a = myhpbar.GetComponent<hpbarscript>();
		a.hptarget = this;
	}

	void bnormal(){
		merah = false;
		SpriteRenderer spr = GetComponent<SpriteRenderer>();
		if(spr){ spr.color = cl; }
		if(sprs.Length>0){
			foreach(SpriteRenderer s in sprs){
				s.color = cl;
			}
		}
	}

	void bmerah(){
		merah = true;
		var cs = GetComponent<SpriteRenderer>();
		Color cc = new Color(1f, 0.65f, 0.65f, 1f);
		if(cs){
			cs.color = cc;
		}
		if(sprs.Length>0){
			foreach(SpriteRenderer s in sprs){
				s.color = cc;
			}
		}
		// merah stays true until bnormal runs, so further hits inside the 0.35 s do not restart
		// the flash.
		Invoke("bnormal", 0.35f);
	}

	public void hurt(int d){
		if(canhurt && hp>0){
		if(!merah){ bmerah(); }
			hp -= d;
			if(hp<=0){
				destroy();
			}
		}
	}
	
	void OnTriggerEnter2D(Collider2D other) {
		if(hp>0 && other && other.CompareTag("bull")){
			b1 b = other.GetComponent<b1>();
			if(!b.dontdestroy){ b.destroy(); }

			if(canhurt){
				if(!merah){ bmerah(); }
				hp -= other.GetComponent<b1>().damage;
				if(hp<=0){
					destroy();
				}
			}
		}
	}

	void OnTriggerStay2D(Collider2D other) {
		if(hp>0 && other && other.CompareTag("bull")){
			b1 b= other.GetComponent<b1>();
			if(!b.dontdestroy){ b.destroy(); }
			
			if(canhurt){
				if(!merah){ bmerah(); }
				// This subtracts ovrtimedmg on every physics step the bullet keeps overlapping, on
				// top of the damage taken on entry.
				hp -= other.GetComponent<b1>().ovrtimedmg;
				if(hp<=0){
					destroy();
				}
			}
		}
	}

	public void mati(){
		hp=0;
		destroy();
	}

	void destroy(){
		StartCoroutine(ddestroy());
	}
	
	IEnumerator ddestroy(){
		// After the "en" tag is dropped, FindGameObjectsWithTag lookups for "en" no longer return
		// this enemy while its explosions play.
		gameObject.tag = "Untagged";
		Vector3 p = transform.position;
		float zx = 0, zy = 0;
		if(GetComponent<SpriteRenderer>() == null){
			// Without a SpriteRenderer the explosions scatter over a fixed 50-unit half-width
			// around the position, not the renderer bounds.
			zx = 50; zy = 50;
		} else {
			zx = GetComponent<Renderer>().bounds.extents.x;
			zy = GetComponent<Renderer>().bounds.extents.y;
		}
		if(bosses){
			GameObject[] ar = GameObject.FindGameObjectsWithTag("enbull");
			foreach(GameObject g in ar){
				b1 b = g.GetComponent<b1>();
				b.destroy();
			}
			GameObject[] zzz = GameObject.FindGameObjectsWithTag("enzz");
			foreach(GameObject g in zzz){
				g.Recycle();
			}
		}
		if(myhpbar != null){
			myhpbar.Recycle();
		}

		if(gameObject.GetComponent<enemyai_z>()){
			gameObject.GetComponent<enemyai_z>().goded();
		}
		
		if(jmlexplod>1){
			// With jmlexplod 4, four explosions appear at random points inside the box, 0.05 s
			// apart, so removal comes about 0.22 s after death.
			for(int ii=0; ii<jmlexplod; ii++){
				float rx = Random.Range(p.x-zx, p.x+zx);
				float ry = Random.Range(p.y-zy, p.y+zy);
				explod.Spawn(new Vector3(rx, ry, 0f));
				yield return new WaitForSeconds(0.05f);
			}
		}else {
			explod.Spawn(transform.position);
		}
		yield return new WaitForSeconds(0.02f);
		_destroy();
	}

	void _destroy(){
		// Boss cleanup runs again here for enemy bullets and "enzz" objects that appeared during
		// the explosion delay.
		if(bosses){
			GameObject[] ar = GameObject.FindGameObjectsWithTag("enbull");
			foreach(GameObject g in ar){
				b1 b = g.GetComponent<b1>();
				b.destroy();
			}
			GameObject[] zzz = GameObject.FindGameObjectsWithTag("enzz");
			foreach(GameObject g in zzz){
				g.Recycle();
			}
		}
		mgr.addscore(score);
		gameObject.Recycle();
	}

	void Update () {
	
	}
}

using UnityEngine;
using System.Collections;
using System.Globalization;
using Holoville.HOTween;
using Holoville.HOTween.Plugins;

/// <summary>
/// Pooled enemy bullet: motion, speed and size tweens, homing, turning and sprite animation all
/// restart in OnEnable, because pooled instances are reused.
/// </summary>
public class b1 : MonoBehaviour {
	public Sprite[] sprs;
	public float fps;
	public float enbullspeed = 1f;//LAJU PELURU 
	public int damage = 1;//KERUSAKAN
	public Transform muterT;//TRANSFORM PROPELLER PELURU, (UNTUK  MEMUTAR)
	public float muterspeed;//KECEPATAN PUTAR PROPELLER
	public float speed;//KECEPATAN TERBANG PELURU
	public string accel;
	public string sizes;
	public float lifetime;//LIFETIME PELURU
	public bool killother;//BISA MENGHANCURKAN PELURU LAIN JIKA NYENTUH?
	public bool dontdestroy;//TIDAK IKUT HANCUR SAAT MENGHANCURKAN PELURU LAIN?
	public bool nobound;//PELURU TIDAK DIHAPUS SAAT KELUAR VIEWPORT?
	public int ovrtimedmg;//DAMAGE OVERTAKE PELURU 1 = OVERTAKE KALO NYENTUH TARGET 0 CUMA NGEHIT 1X
	public int homing;//HOMINGMODE 0 = STRAIGHT, 1 = TO PLAYER, 2 = KE POSISI PLAYER TERDEKAT SAAT MULAI
	public float homdelay;//delay NYARI target
	public float turnsped;//LAMA BELOK HOMING
	public bool homingonce;//TARGETING 1 KALI DULU?
	public Transform exposition;//EFEK WHEN HITTING POINT
	public GameObject explod;//OBJEK WHEN HITTING
	public float turnwait;//delay BELOK
	public float turndelay;//seberapa cepat belok
	public float angturn;
	
	public GameObject _target;

	private TweenParms ct;//gantiSPEED
	private TweenParms st;//gantiSIZE
	private float spda;//kecepatan awal
	private float spdb;//KECEPATAN Akhir
	private float accdel;//DELAY GERAK AWAL
	private float delay;

	public bool cantrack;
	private Vector3 ppos;
	public bool canmove;

	Tweener htwn;

	private Vector3 sizeawal;
	private float sizedelay;

	private float ptime;

	void Awake(){
		// accel is "start,end,seconds", e.g. "100,400,2" starts at 100 and eases linearly to 400
		// over 2 seconds. Fewer than three parts makes Parse throw.
		if(accel != string.Empty){
			string[] cr = accel.Split(',');
			spda = float.Parse(cr[0], CultureInfo.InvariantCulture);
			spdb = float.Parse(cr[1], CultureInfo.InvariantCulture);
			accdel = float.Parse(cr[2], CultureInfo.InvariantCulture);

			
			ct = new TweenParms();
			ct.Prop("speed", spdb);
			ct.Ease(EaseType.Linear);
		}

		sizeawal = transform.localScale;
		// sizes is "scale,seconds"; the original scale is kept so OnDisable can restore it before
		// reuse.
		if(sizes != string.Empty){
			string[] sz = sizes.Split(',');
			float bs = float.Parse(sz[0], CultureInfo.InvariantCulture);
			sizedelay = float.Parse(sz[1], CultureInfo.InvariantCulture);
			st = new TweenParms();
			st.Prop("localScale", new Vector3(bs, bs, 1));
			st.Ease(EaseType.Linear);
		}
	}

	// Use this for initialization
	void Start () {
	
		ObjectPool.CreatePool(explod);

		TrailRenderer trl = GetComponent<TrailRenderer>();
		if(trl){
			trl.sortingLayerName = GetComponent<Renderer>().sortingLayerName;
		}
	}

	public GameObject htarget {
		set { _target = value; }
		get { return _target; }
	}

	void OnEnable(){
		canmove = true;
		cantrack = false;
		if(lifetime > 0){
			// Each activation schedules its own recycle; OnDisable stops the coroutine, so an
			// early recycle does not leave a stale timer.
			StartCoroutine(die (lifetime));
		}
		if(homing > 0){
			StartCoroutine(gomsl());
		}

		StartCoroutine(trailon());

		if(turnwait > 0){
			Invoke("goturn",turnwait);
		}

		if(accel != string.Empty){
			// The tween only runs from spda when speed is reset first; otherwise a reused bullet
			// would start at its last speed.
			speed = spda;
			HOTween.To(this, accdel, ct);
		}

		if(sizes != string.Empty){
			HOTween.To(transform, sizedelay, st);
		}
		if(sprs.Length > 0){
			GetComponent<SpriteRenderer>().sprite = sprs[0];
			ptime = 0;
		}
	}

	void OnDisable(){
		// Running coroutines, the pending turn and the homing, speed, size and turn tweens must not
		// carry over into the next use of this pooled object.
		StopAllCoroutines();
		_target = null;
		if(htwn!=null){
			htwn.Kill();
		}
		foreach(Tweener t in HOTween.GetTweenersByTarget(this, false)){ t.Kill(); }
		foreach(Tweener t in HOTween.GetTweenersByTarget(transform, false)){ t.Kill(); }
		CancelInvoke("goturn");

		TrailRenderer trl = GetComponent<TrailRenderer>();
		if(trl){
			trl.enabled = false;
			// A negative time clears the old trail so it does not streak from the last position;
			// trailon turns it back on after 0.1s.
			trl.time = -1;
		}
		transform.localScale = sizeawal;
	}

	void goturn(){
		TweenParms tp = new TweenParms();
		tp.Prop("eulerAngles", new PlugVector3Z(angturn, true));
		tp.Ease(EaseType.Linear);
		HOTween.To (transform, turndelay, tp);
	}

	
	IEnumerator trailon(){
		yield return new WaitForSeconds(0.1f);
		TrailRenderer trl = GetComponent<TrailRenderer>();
		if(trl){
			trl.enabled = true;
			trl.time = 0.5f;
		}
	}

	IEnumerator die(float w){
		yield return new WaitForSeconds(w);
		gameObject.Recycle ();
	}


	public void destroy(){
		if(exposition != null){
			explod.Spawn (exposition.position);
		}else{
			explod.Spawn (transform.position);
		}
		gameObject.Recycle();
	}

	void OnTriggerEnter2D (Collider2D other){
		if(killother){
			if(other.CompareTag("enbull")){
				other.gameObject.Recycle();
				
				if(!dontdestroy) {
					destroy();
				}
			}
		}
	}
	void diem(){
		canmove = false;
	}

	/// <summary>
	/// Nearest object with tag tg, or null when none exist; on equal distance the later one wins
	/// because of &lt;=.
	/// </summary>
	GameObject _cari(string tg){
		GameObject[] targets = GameObject.FindGameObjectsWithTag(tg);
		
		GameObject hsl = null;
		foreach(GameObject go in targets){
			if(hsl == null){
				hsl = go;
			}
			if(Vector2.Distance(transform.position,go.transform.position) <= Vector2.Distance(transform.position,hsl.transform.position))
				hsl = go;
		}
		
		return hsl;
	}

	void homingmove(){
		if(_target != null && _target.activeSelf){
			Vector3 vec3 = transform.position;
			Vector3 target;
			if( homing == 1){
				target = _target.transform.position - vec3;
				// Inside 10 units tracking stops, so the bullet keeps its last heading instead of
				// circling the target.
				if(Vector3.Distance(vec3, _target.transform.position) < 10){
					cantrack = false;
				}
			}else{
				target = ppos - vec3;
				if(Vector3.Distance(vec3,ppos) < 10){
					cantrack = false;
				}
			}
			target.z = 0;
			target.Normalize();
			float angle = Mathf.Atan2(target.y, target.x) * Mathf.Rad2Deg;
			
			TweenParms tp = new TweenParms();
			tp.Prop("rotation", new PlugQuaternion(new Vector3(0,0,angle)));
			tp.Ease(EaseType.Linear);
			htwn = HOTween.To (transform, turnsped, tp);
		}
	}

	IEnumerator gomsl(){
		yield return new WaitForSeconds(homdelay);
		cantrack = true;

		if(homing == 2){
			// Mode 2 aims once at the player's position at this moment; if no Player exists,
			// _target is null and the next line throws.
			_target = _cari("Player");
			ppos = _target.transform.position;
		}
		homingmove();
	}

	void OnBecameInvisible(){
	}
	// Update is called once per frame
	void Update () {
		if(canmove){
			if(cantrack){
				homingmove ();
			}
			transform.Translate (Vector3.right * speed * Time.deltaTime);
		}

		if(muterT != null){
			Vector3 ang = muterT.eulerAngles;
			// The spin is applied per frame, not scaled by deltaTime, so the spin rate follows the
			// frame rate.
			ang.z += muterspeed * enbullspeed;
			muterT.eulerAngles = ang;
		}

		if(sprs.Length > 0){
			ptime += Time.deltaTime * enbullspeed;
			// Frame index wraps, e.g. ptime 1.3s at fps 10 with 4 sprites gives 13 % 4 = 1.
			int indx = (int)(ptime * fps);
			indx = indx % sprs.Length;
			GetComponent<SpriteRenderer>().sprite = sprs[indx];
			if(indx == sprs.Length -1){
			}
		}

		if(!nobound){
			Vector3 viewportBottomLeft = Camera.main.ViewportToWorldPoint(Vector3.zero);
			Vector3 viewportTopRight = Camera.main.ViewportToWorldPoint(new Vector3(1f, 1f, 0f));
			// 25 units beyond the visible area before a bullet is culled; homing bullets are never
			// culled here.
			Vector3 extents = new Vector3(25f, 25f, 0f);
			Vector3 min = viewportBottomLeft - extents;
			Vector3 max = viewportTopRight + extents;
			if(transform.position.x > max.x || transform.position.x < min.x ||
			   transform.position.y < min.y || transform.position.y > max.y){
				if(this.gameObject.activeSelf){
					if(homing == 0){
						this.gameObject.Recycle();
					}
				}
			}
		}
	}
}

/*
 * Moves an enemy by running a small script: each entry of seq is a comma-separated command whose
 * first field picks the action. On enable, jalan waits 0.1 s plus delay and starts the optional
 * HOPath tween in parallel through gohopath. It also creates a boss hp bar, then steps through
 * seq, yielding waits scaled by mytimescale. Commands move, rotate, spawn, toggle guns and
 * hurtability, and jump within seq. Either the path tween's completion or an "end" entry recycles
 * the object, and enHP calls goded on death to stop coroutines, guns and tweens.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Holoville.HOTween;
using Holoville.HOTween.Core;
using Holoville.HOTween.Plugins;
using Holoville.HOTween.Path;

public class enemyai_z : MonoBehaviour {
	public float mytimescale=1f;
	public bool cango;
	public int loopath = 1;
	public bool yoyo = true;
	public bool savestartpos;
	public float delay, speed;
	public List<string> seq = new List<string>();
	public float pathdelay;
	public HOPath mHop;
	public bool orientopath;
	public GameObject[] gunz;
	public GameObject[] spwn;
	GameObject pla;
	bool autoturn;
	TweenParms ptwn;
	Vector3 spos;
	Tweener mytween, trntween;
	float atrndly = 0.3f;

	void Awake(){
		if(savestartpos){ spos = transform.localPosition; }
		// A loop count of 0 becomes 1 before gohopath passes loopath to Loops.
		if(loopath==0){ loopath=1; }
	}

	void Start(){
		if(spwn.Length>0){
			for(int i=0; i<spwn.Length; i++){
				spwn[i].CreatePool();
			}
		}
	}

	void OnEnable(){
		pla = GameObject.FindGameObjectWithTag("Player");
		if(cango){ StartCoroutine("jalan"); }
	}

	void OnDisable(){
		StopAllCoroutines();
		autoturn = false; mytimescale = 1f;
		// localPosition reverts to the value saved in Awake, so a recycled enemy restarts from the
		// same spot.
		if(savestartpos){ transform.localPosition = spos; }
	}

	public void goded(){
		StopAllCoroutines();
		if(gunz.Length>0){
			for(int i=0; i<gunz.Length; i++){
				enGun1 g = gunz[i].GetComponent<enGun1>();
				if(g != null){
					g.stoop();
				}
			}
		}
		List<Tweener> a = HOTween.GetTweenersByTarget(transform, true);
		foreach(Tweener t in a){
			t.Kill();
		}
	}

	IEnumerator gohopath(){
		yield return StartCoroutine(MyWaitFunction(pathdelay));
		ptwn = new TweenParms();
		PlugVector3Path pth = mHop.MakePlugVector3Path();
		pth.Is2D(true);
		if(orientopath){ pth.OrientToPath(); }
		ptwn.Prop("position", pth, true);
		ptwn.SpeedBased();
		ptwn.Ease(EaseType.Linear);
		// slesepath runs once all loops of the path finish and recycles the enemy, cutting short
		// whatever seq is still doing.
		ptwn.OnComplete(slesepath);
		
		if(yoyo){
			ptwn.Loops(loopath, LoopType.Yoyo);
		} else {
			ptwn.Loops(loopath, LoopType.Restart);
		}
		
		// SpeedBased makes HOTween read speed as a speed rather than a duration.
		mytween = HOTween.To(transform, speed, ptwn);
	}

	IEnumerator jalan(){
		yield return StartCoroutine(MyWaitFunction(0.1f));
		if(delay>0){
			yield return StartCoroutine(MyWaitFunction(delay));
		}
		if(mHop != null){
			StartCoroutine(gohopath());
		}
		enHP mhp = GetComponent<enHP>();
		if(mhp!= null && mhp.bosses){
			mhp.makehpbar();
		}
		if(seq.Count>0){
			int i=0;
			while(i<seq.Count){
				string[] act = seq[i].Split(',');
				string kode = act[0];
				// "m,x,y,rel,time,wait": an x or y of "p" takes the player's world coordinate, and
				// a rel of "t" makes the target an offset for localPosition. "m,p,4,f,1,0.5" moves
				// to the player's x and y 4 over 1 s, then waits 0.5 s.
				if(kode == "m"){
					float px, py;
					if(act[1] == "p"){px = pla.transform.position.x;}
					else {px = float.Parse(act[1], CultureInfo.InvariantCulture);}
					if(act[2] == "p"){py = pla.transform.position.y;}
					else {py = float.Parse(act[2], CultureInfo.InvariantCulture);}
					Vector3 p = new Vector3(px,py,0);
					TweenParms twn = new TweenParms();
					bool rel = false;
					if(act[3] == "t"){ rel = true; }
					twn.Prop("localPosition", p, rel);
					twn.Ease(EaseType.Linear);
					HOTween.To(transform, float.Parse(act[4], CultureInfo.InvariantCulture), twn);
					float d = float.Parse(act[5], CultureInfo.InvariantCulture);
					if(d>0){
						yield return StartCoroutine(MyWaitFunction(d));
					}
				} else if(kode == "ma"){
					float ss;
					if(act[1] == "p"){ //target to player
						Vector3 currentPosition = transform.position;
						Vector3 moveDirection = pla.transform.position - currentPosition;
						moveDirection.Normalize();
						ss = Mathf.Atan2(moveDirection.y, moveDirection.x)*Mathf.Rad2Deg;
					} else if(act[1] == "c"){ //target to current
						ss = transform.eulerAngles.z;
					} else {
						ss = float.Parse(act[1], CultureInfo.InvariantCulture);
					}
					float rd = Mathf.Deg2Rad*ss;
					float jk = float.Parse(act[2], CultureInfo.InvariantCulture);
					Vector3 tg = new Vector3((Mathf.Cos(rd) *jk), (Mathf.Sin(rd) *jk),0);
					tg += transform.position;
					TweenParms twn = new TweenParms();
					twn.Prop("position", tg);
					twn.Ease(EaseType.Linear);
					HOTween.To(transform, float.Parse(act[3], CultureInfo.InvariantCulture), twn);
					float d = float.Parse(act[4], CultureInfo.InvariantCulture);
					if(d>0){
					yield return StartCoroutine(MyWaitFunction(d));
					}
				} else if(kode == "w"){
					yield return StartCoroutine(MyWaitFunction(float.Parse(act[1], CultureInfo.InvariantCulture)));
				} else if(kode == "rev"){
					if(mytween != null){ mytween.Reverse(true); }
					yield return StartCoroutine(MyWaitFunction(float.Parse(act[1], CultureInfo.InvariantCulture)));
				} else if(kode == "ptwn"){
					if(mytween != null){ 
						mytween.Pause();  
						StartCoroutine(twnplay(float.Parse(act[1], CultureInfo.InvariantCulture)));
					}
					yield return StartCoroutine(MyWaitFunction(float.Parse(act[2], CultureInfo.InvariantCulture)));
				} else if(kode == "stoptwn"){
					if(mytween != null){ mytween.Kill(); }
					yield return StartCoroutine(MyWaitFunction(float.Parse(act[1], CultureInfo.InvariantCulture)));
				} else if(kode == "spwn"){
					int nmr = int.Parse(act[1]);
					float dl = float.Parse(act[2], CultureInfo.InvariantCulture);
					spwn[nmr].Spawn(transform.position);
					yield return StartCoroutine(MyWaitFunction(dl));
				} else if(kode == "end"){
					if(mytween != null){ mytween.Kill(); }
					StopAllCoroutines();
					gameObject.Recycle();
					break;
				} else if(kode == "if"){
					int ifgoto = int.Parse(act[1])-1;
					string op = act[2];
					float ftes = float.Parse(act[4], CultureInfo.InvariantCulture);
					if(op == "<"){
						if(act[3]=="x"){
							if(transform.position.x >= ftes){
								i = ifgoto;
							}
						} else {
							if(transform.position.y >= ftes){
								i = ifgoto;
							}
						}
					} else {
						if(act[3]=="x"){
							if(transform.position.x <= ftes){
								i = ifgoto;
							}
						} else {
							if(transform.position.y <= ftes){
								i = ifgoto;
							}
						}
					}
				} else if(kode=="hp"){
					bool canhurt = false;
					if(act[1] == "t"){ canhurt=true; }
					StartCoroutine(changehurt(canhurt, float.Parse(act[2], CultureInfo.InvariantCulture)));
					float d = float.Parse(act[3], CultureInfo.InvariantCulture);
					if(d>0){
						yield return StartCoroutine(MyWaitFunction(d));
					}
				} else if(kode=="rp"){
					float d = float.Parse(act[2], CultureInfo.InvariantCulture);
					if(d>0){
						yield return StartCoroutine(MyWaitFunction(d));
						i = int.Parse(act[1])-1;
					}else {
						i = int.Parse(act[1])-1;
					}
				} else if(kode == "rpb"){
					int chp = GetComponent<enHP>().gethp;
					int ahp = GetComponent<enHP>().lives;
					float php = (float)chp / (float)ahp;
					if(php > float.Parse(act[1], CultureInfo.InvariantCulture)){
						yield return StartCoroutine(MyWaitFunction(float.Parse(act[3], CultureInfo.InvariantCulture)));
						i = int.Parse(act[2])-1;
					}
				} else if(kode == "r"){
					TweenParms twn = new TweenParms();
					float ss=0;
					if(act[1] == "p"){ 
						Vector3 currentPosition = transform.position;
						Vector3 moveDirection = pla.transform.position - currentPosition;
						moveDirection.Normalize();
						ss = Mathf.Atan2(moveDirection.y, moveDirection.x)*Mathf.Rad2Deg;
						ss -= transform.eulerAngles.z;
						// The difference is folded into -180..180: a player at -170 degrees while
						// facing 20 gives -190, which becomes 170.
						if(ss > 180f){ ss = ss - 360f; }
						else if(ss < -180f){ ss = ss + 360f; }
					} else if(act[1] == "pa"){
						autoturn = true;
						atrndly = float.Parse(act[2], CultureInfo.InvariantCulture);
					} else if(act[1] == "px"){
						autoturn = false;
						atrndly = float.Parse(act[2], CultureInfo.InvariantCulture);
					} else {
						ss = float.Parse(act[1], CultureInfo.InvariantCulture);
					}
					if(act[1] != "pa" && act[1] != "px"){
						twn.Prop("eulerAngles", new PlugVector3Z(ss, true));
						twn.Ease(EaseType.Linear);
						HOTween.To(transform, float.Parse(act[2], CultureInfo.InvariantCulture), twn);
					}
					yield return StartCoroutine(MyWaitFunction(float.Parse(act[3], CultureInfo.InvariantCulture)));
				} else if(kode == "g"){
					string[] gon = act[1].Split('.');
					string[] goff = act[2].Split('.');
					if(gon[0] != "-1"){
						foreach(string z in gon){
							int ii = int.Parse(z);
							gunz[ii].GetComponent<enGun1>().goo();
						}
					}
					if(goff[0] != "-1"){
						foreach(string z in goff){
							int ii = int.Parse(z);
							gunz[ii].GetComponent<enGun1>().stoop();
						}
					}
					float d = float.Parse(act[3], CultureInfo.InvariantCulture);
					if(d>0){
						yield return StartCoroutine(MyWaitFunction(d));
					}
				}
			i++;
			}
		}
	}

	 IEnumerator MyWaitFunction(float delay){
		float timer = 0.0f;
		// With mytimescale 0.5 every scripted wait takes twice as long; twnplay and changehurt use
		// plain WaitForSeconds instead.
		while (timer < delay){
			timer += Time.deltaTime*mytimescale;
			yield return null;
		}
	 }

	IEnumerator twnplay(float t){
		yield return new WaitForSeconds(t);
		if(mytween != null){ mytween.Play(); }
	}

	IEnumerator changehurt(bool b, float t){
		yield return new WaitForSeconds(t);
		GetComponent<enHP>().canhurt = b;
	}

	void slesepath(){
		StopAllCoroutines();
		gameObject.Recycle();
	}

	void Update () {
		if(autoturn){
			float ss=0;
			Vector3 currentPosition = transform.position;
			Vector3 moveDirection = pla.transform.position - currentPosition;
			moveDirection.Normalize();
			ss = Mathf.Atan2(moveDirection.y, moveDirection.x)*Mathf.Rad2Deg;
			ss -= transform.eulerAngles.z;
			if(ss > 180f){ ss = ss - 360f; }
			else if(ss < -180f){ ss = ss + 360f; }
			TweenParms twn = new TweenParms();
			twn.Prop("eulerAngles", new PlugVector3Z(ss, true));
			twn.Ease(EaseType.Linear);
			// While auto-turn is on, a new turn tween toward the player starts every frame and
			// replaces the last one.
			if(trntween != null){ trntween.Kill(); }
			trntween = HOTween.To(transform, atrndly, twn);
		}
	}
}

/*
 * Runs one play scene. It keeps score, elapsed time and combo, updates the HUD, and handles pause,
 * mute, slow-motion freeze and the end of the stage. The static score, waktu and level are read by
 * other classes, such as the high-score keyboard. Between stages these values travel through
 * PlayerPrefs: gonexlvl writes them and Start reads them back. gameover and selesai stop the clock
 * by setting iselese and then, after 2.8 s, load the next level or the menu.
 */
using UnityEngine;
using System.Collections;

public class manager : MonoBehaviour {

	public static int score;
	public static float  waktu;
	public static string level;
	/// <summary>
	/// Combo points needed for each bonus bomb; addscore scales it by multi.
	/// </summary>
	public static int btscorebonus = 2000;
	public static bool infreeze;
	public static float freezesec;
	public TextMesh scoretex, timer, texcombo,texcomboscore;
	public GameObject pauseobj,gmovertex,clr,plusbomprefab;
	public GameObject[] awans;
	public int jmlawan = 10;
	public bool goawan;
	public Transform posscombo;
	public spawn_mgr spawnmgr;
	public spnmgr_r spnR;
	public bool ispause, mute,iselese;
	public int combo;
	public int comboscore;
	public float combotimer;
	public GameObject player,player2;
	public string nexlevel,dislevel;
	private string mplayer;
	private float sec, min;
	private float tmr;
	private float multi;
	private int ascore,abom;
	private float ashield;

	
	void Awake()
	{
		mute = menumanager.ismute;
		GetComponent<AudioSource>().mute = mute;

		// Only the chosen ship stays active; any stored value other than "alpha" keeps player2.
		mplayer =PlayerPrefs.GetString("ship","alpha");

		if(mplayer == "alpha")
		{
			player2.SetActive(false);
		}else
		{
			player.SetActive(false);
		}

	}

	// Use this for initialization
	void Start () {
		score = PlayerPrefs.GetInt("score",0);
		// Remembers the score at stage start, so reset can restore it when the stage is retried.
		ascore = score;
		waktu = PlayerPrefs.GetFloat("waktu",0);
		level = dislevel;
		pauseobj.SetActive(false);
		sec = min = 0;
		tmr = waktu;
		multi = PlayerPrefs.GetFloat("multi",1);

		if(goawan)
		{
			foreach(GameObject a in awans)
			{
				a.CreatePool();	
			}
			awan_s.guidpos = 0;
			for(int i = 0;i < jmlawan;i++)
			{
				// Random.Range with int arguments returns 0 or 1 here, so only the first two
				// entries of awans are ever spawned.
				GameObject awan = awans[Random.Range(0,2)].Spawn();
				awan.GetComponent<awan_s>().startpos();
			}
		}

		plusbomprefab.CreatePool();
	}

	/// <summary>
	/// Only sets the flags; Update does the actual slowdown.
	/// </summary>
	public static void freeze(float s = 1f)
	{
		infreeze = true;
		freezesec = s;
	}

	/// <summary>
	/// Each call raises combo (capped at 10) and restarts the 2 s combo timer. Example with multi
	/// 1: combo goes from 2 to 3 and i is 100, so score gains 300 and comboscore gains 300.
	/// comboscore is unscaled, but the threshold is scaled by multi. Reaching the threshold grants
	/// one bomb, and the threshold is subtracted so any excess carries over.
	/// </summary>
	public void addscore(int i)
	{
		if(combo < 10)
		{
			combo++;
		}
		combotimer = 2;
		score +=(Mathf.FloorToInt( i * multi )) * combo;
		comboscore += ( i * combo );
		if(comboscore >= Mathf.FloorToInt( btscorebonus * multi ) )
		{
			if(mplayer == "alpha")
			{
				if(player != null)
				{
					player.GetComponent<playershoot>().addbomb();
				}
			}else
			{
				if(player2 != null)
				{
					player2.GetComponent<playershoot>().addbomb();
				}
			}
			comboscore -= Mathf.FloorToInt( btscorebonus * multi );
			plusbomprefab.Spawn(posscombo.position);
		}
	}

	public void banyakawan()
	{
		StartCoroutine( _bykawan() );
	}

	/// <summary>
	/// Raises cloud speed to 600, spawns 20 clouds marked dest at random x between -160 and 160 and
	/// y 306, one every 0.15 s, then restores speed 300 after 0.45 s.
	/// </summary>
	private IEnumerator _bykawan()
	{
		awan_s.speed = 600;
		for(int i = 0;i < 20;i++)
		{
			Vector3 p = new Vector3(Random.Range(-160,160), 306, 0);
			GameObject awan = awans[Random.Range(0,2)].Spawn( p );
			awan.GetComponent<awan_s>().dest = true;
			yield return new WaitForSeconds(.15f);
		}
		yield return new WaitForSeconds(.45f);
		awan_s.speed = 300;
	}

	[Signal]
	void reset()
	{
		// Restores the stage-start score before reloading, and resets timeScale because pause may
		// have set it to 0.
		score = ascore;
		Application.LoadLevel(Application.loadedLevelName);
		Time.timeScale = 1f;
		infreeze = ispause = false;
	}

	[Signal]
	void pause()
	{
		pauseobj.SetActive(true);
		Time.timeScale = 0;
		ispause = true;
		// Sets infreeze during pause; Update's freeze step needs !ispause, so it never overrides
		// the 0 time scale.
		infreeze = ispause;
	}

	[Signal]
	void resume()
	{
		pauseobj.SetActive(false);
		Time.timeScale = 1f;
		ispause = false;
		infreeze=false;
	}

	[Signal]
	void tomenu()
	{
		LoadingScreen.show();
		Application.LoadLevel("menu");
		Time.timeScale = 1f;
	}

	[Signal]
	void mutetoogle()
	{
		mute = !mute;
		GetComponent<AudioSource>().mute = mute;
		menumanager.ismute = mute;
		PlayerPrefs.SetInt("vol", menumanager.ismute ? 1 :0);
	}

	public void gameover()
	{
		// Freezes the recorded time; whichever spawner is assigned is stopped, and spawnmgr is
		// checked first.
		waktu = tmr;
		gmovertex.Spawn(new Vector3(0,325,0));
		if(spawnmgr != null)
		{
			spawnmgr.stopwave();
		}else if(spnR != null)
		{
			spnR.stopwave();
		}
		iselese = true;
		Time.timeScale = 1f;
		StartCoroutine(gotohiscore());
	}

	IEnumerator gotohiscore()
	{
		yield return new WaitForSeconds(2.8f);
		// Only runs that began at lvl-1 or lvl-4 go to name entry; menumanager.Awake reads
		// inhiscore and clears it.
		if(PlayerPrefs.GetString("startlevel") == "lvl-1" || PlayerPrefs.GetString("startlevel") == "lvl-4")
		{
			menumanager.inhiscore = true;
		}
		LoadingScreen.show();
		Application.LoadLevel("menu");
	}

	public void selesai()
	{
		// Unlocks the bonus stage when a run started at level 1 clears the stage whose dislevel is
		// "L-3".
		if(PlayerPrefs.GetString("startlevel") == "lvl-1" && level == "L-3" && PlayerPrefs.GetInt("bonus",0) == 0)
		{
			PlayerPrefs.SetInt("bonus", 1);
		}

		clr.Spawn(new Vector3(0,325,0));
			
		if(mplayer == "alpha")
		{
			player.GetComponent<playershield>().cantouch = false;
		}else
		{
			player2.GetComponent<playershield>().cantouch = false;
		}

		iselese = true;
		Time.timeScale = 1;
		// An empty nexlevel marks the last stage, which ends like a game over.
		if(nexlevel == string.Empty)
		{
			StartCoroutine(gotohiscore());
		}
		else
		{
			StartCoroutine(gonexlvl());
		}
	}

	IEnumerator gonexlvl()
	{
		playershield s;
		playershoot sh;
		if(mplayer == "alpha")
		{
			s = player.GetComponent<playershield>();
			sh = player.GetComponent<playershoot>();
		}else
		{
			 s = player2.GetComponent<playershield>();
			 sh = player2.GetComponent<playershoot>();
		}
		s.cantouch = false;
		// The shield value saved here is read back by playershield.Start in the next scene.
		PlayerPrefs.SetFloat("pshield", s.spoin);
		PlayerPrefs.SetInt("pbom",sh.jmlbomb);
		yield return new WaitForSeconds(2.8f);
		PlayerPrefs.SetFloat("waktu", waktu);
		PlayerPrefs.SetInt("score", score);
		LoadingScreen.show();
		Application.LoadLevel(nexlevel);
	}

	

	public void resetcombo()
	{
		combo = 0;
		comboscore = 0;
	}

		// Update is called once per frame
	void Update () {
		scoretex.text = score.ToString("000000");
		timer.text = min.ToString("00")  + ":" +sec.ToString("00");
		if(combo > 1)
		{
			texcombo.text = combo.ToString() + "x";
			texcomboscore.text = "+"+comboscore.ToString();
		}
		else
		{
			texcombo.text = string.Empty;
			texcomboscore.text = string.Empty;
		}	

		
		if(!iselese)
		{
			tmr += Time.deltaTime;
			waktu = tmr;

			 // Example: tmr 125.7 gives min 2 and sec 5, shown as "02:05".
			 min = Mathf.Floor(tmr / 60);
 			 sec = (Mathf.Floor(tmr - min * 60));

			if(combotimer > 0 && combo > 0)
			{
				combotimer -= Time.deltaTime;
					if(combotimer <= 0)
					{
						resetcombo();
					}
			}

			if(infreeze && !ispause)
			{
				// freezesec falls by 0.1 per frame, not per second, so the default of 1 lasts 10
				// frames at 0.2 speed.
				Time.timeScale = .2f;
				freezesec -= .1f;
				if(freezesec <= 0)
				{
					infreeze = false;
					Time.timeScale = 1;
				}
			}
			// The pause toggle works only while the stage has not ended.
			if(Input.GetButtonDown("Pause"))
			{
				if(ispause)
				{
					resume();
				}
				else
				{
					pause();
				}
			}
		}
	}
}

/*
 * Runs the main menu by sliding itself with HOTween to fixed positions for each page: high score
 * at y 480, credits at 960, options at -480, and the main page at 0. intrans blocks other menu
 * actions while a slide runs, and udah clears it after one second, the length of the tween. The
 * static ismute and inhiscore are shared with the play scene.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;

public class menumanager : MonoBehaviour {

	public bool intrans;
	public GameObject insertname,backbutton;
	public GameObject prefabgm;
	public AudioSource bgmz;
	public static bool ismute;
	public static bool inhiscore;
	// Use this for initialization
	void Awake () {
		ismute = PlayerPrefs.GetInt("vol", 0) == 1;
		// Coming back from a finished run: the menu opens on the high-score page with name entry.
		// intrans stays true until keyboard.insertscore clears it.
		if(inhiscore)
		{
			transform.position = new Vector3(0,480, 0);
			inhiscore = false;
			intrans = true;
		}else
		{
			insertname.SetActive(false);
		}
	}
	
	void Start()
	{
		GameObject a = Instantiate(prefabgm);
		bgmz = a.GetComponent<AudioSource>();

		Invoke("plybgm" ,.1f);
		
	}

	void plybgm()
	{
		bgmz.mute = ismute;
		bgmz.Play();
	}

	[Signal]
	private void goplay()
	{
		if(!intrans)
		{
			Application.LoadLevel("selship");
		}
	}

	[Signal]
	private void exit()
	{
		if(!intrans)
		{
			Application.Quit();
		}
	}

	[Signal]
	private void gohiscore()
	{
		if(!intrans)
		{
			intrans= true;
			HOTween.To(transform,1,"position",new Vector3(0,480,0));
			StartCoroutine(udah());
		}
	}

	[Signal]
	private void gocredit()
	{
		if(!intrans)
		{
			intrans= true;
			HOTween.To(transform,1,"position",new Vector3(0,960,0));
			StartCoroutine(udah());
		}
	}

	[Signal]
	private void gooptions()
	{
		if(!intrans)
		{
			intrans = true;
			HOTween.To(transform,1,"position",new Vector3(0,-480,0) );
			StartCoroutine( udah() );
		}
	}

	[Signal]
	private void mutetoogle()
	{
		ismute =!ismute;
		bgmz.mute = ismute;
		PlayerPrefs.SetInt("vol",ismute ? 1:0 );
	}

	[Signal]
	private void gomenu()
	{
		if(!intrans)
		{
			intrans = true;
			HOTween.To(transform,1,"position",new Vector3(0,0,0));
			StartCoroutine(udah());
		}
	}

	IEnumerator udah()
	{
		yield return new WaitForSeconds(1);
		intrans = false;
	}

	private string tmconv(float f)
	{
		float min = (Mathf.Floor(f / 60));
 		float sec = (Mathf.Floor(f - min * 60));
	
		return min.ToString("00") + ":" + sec.ToString("00");
	}



	void Update () {
		// The Pause button quits the application, except during a transition.
		if(Input.GetButtonDown("Pause"))
		{
			exit();
		}
	}
}

/*
 * Handles stage selection: each handler clears the carried score, time and bomb prefs, shows the
 * loading screen, records a starting-stage key and loads that stage's scene. The bonus stage loads
 * only after the "bonus" pref is set, and until then its label is drawn at half alpha.
 */
using UnityEngine;

public class levelsel : MonoBehaviour {

	public TextMesh texbonus;

	void Start()
	{
			if(PlayerPrefs.GetInt("bonus",0) == 0)
			{
				Color c = texbonus.color;
				c.a = 0.5f;
				texbonus.color = c;
			}
	}

	[Signal]
	void stg1()
	{
		mulai();
		LoadingScreen.show();
		PlayerPrefs.SetString("startlevel","lvl-1");
		Application.LoadLevel("level1");
	}

	[Signal]
	void stg2()
	{
		mulai();
		LoadingScreen.show();
		PlayerPrefs.SetString("startlevel","lvl-2");
		Application.LoadLevel("level2");
	}

	[Signal]
	void stg3()
	{
		mulai();
		LoadingScreen.show();
		PlayerPrefs.SetString("startlevel","lvl-3");
		Application.LoadLevel("level3");
	}

	[Signal]
	void stgbonus()
	{
		int bonus = PlayerPrefs.GetInt("bonus",0);
		if(bonus > 0 )
		{
			mulai();
			LoadingScreen.show();
			PlayerPrefs.SetString("startlevel","lvl-4");
			Application.LoadLevel("level4");
		}
	}

	private void mulai()
	{
		PlayerPrefs.SetInt("score", 0);
		PlayerPrefs.SetFloat("waktu", 0);
		PlayerPrefs.SetInt("pbom", 0);
		bgmenu.dst();
	}

	void Update () {
		
	}
}

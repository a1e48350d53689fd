/*
 * Fills four TextMesh columns with HighScoreManager's table. If the table is empty, Start first
 * adds five placeholder entries. Each column is then rebuilt as a header line followed by one line
 * per score.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class showhiscore : MonoBehaviour {
	public TextMesh zname;
	public TextMesh score;
	public TextMesh lvl;
	public TextMesh time;

	GameJoltAPIManager gjapi;

	void Awake() {
	}

	void Start() {
		cekawal();
		show();
	}

	void cekawal() {
		List<Scores> csc=HighScoreManager._instance.GetHighScore();
		if(csc.Count==0) {
			for(int i=0;i<5;i++) {
				HighScoreManager._instance.SaveHighScore("ZZZ",1000,"L-1",300);
			}
		}
	}

	IEnumerator z() {
		yield return new WaitForSeconds(1);
	}

	public void show() {
		List<Scores> highscores=HighScoreManager._instance.GetHighScore();
		zname.text="name\n";
		score.text="score\n";
		lvl.text="lvl\n";
		time.text="time\n";
		foreach(Scores sc in highscores)
		{
			zname.text+=sc.name+"\n";
			// Scores are padded with zeros to five digits, so 1000 shows as 01000.
			score.text+=sc.score.ToString("00000")+"\n";
			lvl.text+=sc.lev+"\n";
			time.text+=tmconv(sc.tmr)+"\n";
		}
	}
	string tmconv(float f) {
		// Converts seconds to mm:ss and drops fractions; 300 gives 05:00, and 125.7 gives 02:05.
		float menit=Mathf.Floor(f/60);
		float detik=Mathf.Floor(f-(menit*60));
		return menit.ToString("00")+":"+detik.ToString("00");
	}

	void Update () {
	
	}
}

/*
 * Reads the table slot by slot from index 0 until the first missing name key. Saving inserts the
 * new result at its rank and rewrites only the first five slots.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The five best results, kept in PlayerPrefs: higher score first, and on equal scores the shorter
/// time.
/// </summary>
public class HighScoreManager {

	public static HighScoreManager _instance = new HighScoreManager();
	private int jmlscore = 5;

	public List<Scores> GetHighScore()
	{
		List<Scores> ls = new List<Scores>();
		for(int i = 0; PlayerPrefs.HasKey("hsname" + i); i++)
		{
			Scores sc = new Scores();
			sc.name = PlayerPrefs.GetString("hsname" + i);
			sc.score = PlayerPrefs.GetInt("hsscore" + i);
			sc.lev = PlayerPrefs.GetString("hslev" + i);
			sc.tmr = PlayerPrefs.GetFloat("hstmr" + i);
			ls.Add(sc);
		}
		return ls;
	}

	public void SaveHighScore(string name, int score, string lev, float tmr)
	{
		List<Scores> ls = GetHighScore();
		int i = 0;
		// Skips entries with a higher score, or an equal score and no longer time, so a full tie
		// goes after the older entry. Example: 900/50, 500/30, new 500/40 gives i = 2.
		while(i < ls.Count && (ls[i].score > score || ls[i].score == score && ls[i].tmr <= tmr))
		{
			i++;
		}
		// Rank five or more: nothing is written.
		if(i >= jmlscore)
		{
			return;
		}
		Scores sc = new Scores();
		sc.name = name;
		sc.score = score;
		sc.lev = lev;
		sc.tmr = tmr;
		ls.Insert(i, sc);
		for(i = 0; i < ls.Count && i < jmlscore; i++)
		{
			PlayerPrefs.SetString("hsname" + i, ls[i].name);
			PlayerPrefs.SetInt("hsscore" + i, ls[i].score);
			PlayerPrefs.SetString("hslev" + i, ls[i].lev);
			PlayerPrefs.SetFloat("hstmr" + i, ls[i].tmr);
		}
	}
}

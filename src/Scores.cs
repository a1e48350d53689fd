/*
 * Plain data record holding a score together with name, lev and tmr values.
 */
using UnityEngine;

public class Scores {
		public int score;
		public string name, lev;
		public float tmr;
}

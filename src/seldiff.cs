/*
 * Each difficulty signal handler stores "multi" and "pshield" values in PlayerPrefs and then loads
 * the "selevel" scene; easy stores 0.5 and 200, normal 1 and 100, hard 4 and 10.
 */
using UnityEngine;

public class seldiff : MonoBehaviour
{
	void Start () {
	
	}

	[Signal]
	void s_easy() {
		PlayerPrefs.SetFloat("multi",0.5f);
		PlayerPrefs.SetFloat("pshield",200);
		Application.LoadLevel("selevel");
	}
	
	[Signal]
	void s_normal() {
		PlayerPrefs.SetFloat("multi",1);
		PlayerPrefs.SetFloat("pshield",100);
		Application.LoadLevel("selevel");
	}
	
	[Signal]
	void s_hard() {
		PlayerPrefs.SetFloat("multi",4);
		PlayerPrefs.SetFloat("pshield",10);
		Application.LoadLevel("selevel");
	}
	
	void Update () {
	
	}
}

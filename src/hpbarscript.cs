/*
 * Each frame scales the bars child along x to the target's hp over lives, so 15 of 20 hp gives
 * 0.75; enHP.makehpbar sets hptarget.
 */
using UnityEngine;

public class hpbarscript : MonoBehaviour {
	public enHP hptarget;
	public Transform bars;
	public Vector3 stpos;

	void Start () {
	transform.position = stpos;
	}

	void OnEnable(){
		bars.localScale = new Vector3(1,1,1);
		transform.position = stpos;
	}


	void Update () {
		Vector3 scale = bars.localScale;
		scale.x = ((float)hptarget.hp/(float)hptarget.lives);
		bars.localScale = scale;
	}
}

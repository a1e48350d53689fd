/*
 * On enable, rises jarak units over 0.4 s and then grows to gsize, and pulses efk from full size
 * to 0.1 ten times across delay seconds. After delay it shrinks back to its starting scale and
 * recycles itself. With delay 2 each efk pulse lasts 0.2 s.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;

public class gvoids : MonoBehaviour {
	public float jarak, gsize, delay;
	public Transform efk;
	float asize;
	Tweener at, bt;

	void Awake(){
		// The starting x scale is kept so each reuse resets to it and the final shrink returns to
		// it.
		asize = transform.localScale.x;
	}

	void Start(){

	}

	void OnEnable () {
		transform.localScale = new Vector3(asize,asize,1);
		efk.localScale = new Vector3(0.1f, 0.1f, 1f);
		at = HOTween.To(transform, 0.4f, "position", new Vector3(0f, jarak,0),true);
		bt = HOTween.To(transform, 0.4f, "localScale", new Vector3(gsize, gsize, 1f), false, EaseType.Linear, 0.4f);
		StartCoroutine("z");
		StartCoroutine("cz");
	}

	IEnumerator cz(){
		yield return new WaitForSeconds(0.4f);
		efk.localScale = new Vector3(1f, 1f, 1f);
		TweenParms t = new TweenParms();
		t.Prop("localScale", new Vector3(0.1f, 0.1f, 1f));
		t.Loops(10);
		HOTween.To(efk, delay/10f, t);
	}

	IEnumerator z(){
		yield return new WaitForSeconds(delay);
		TweenParms t = new TweenParms();
		t.Prop("localScale", new Vector3(asize, asize, 1f));
		t.OnComplete(_ds);
		HOTween.To(transform, 0.4f, t);
	}

	void _ds(){
		gameObject.Recycle();
	}

	void OnTriggerEnter2D(Collider2D other) {
		if(other && other.tag=="enbull"){
		}
	}

	void Update () {
	
	}
}

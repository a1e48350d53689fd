/*
 * Blinks a sprite between full and half alpha every delay seconds, with f restarting itself by
 * name so brenti can stop it; after dedtimer seconds brenti hides the sprite at alpha 0.
 */
using UnityEngine;
using System.Collections;

public class flashing : MonoBehaviour {
	SpriteRenderer sprr;
	Color clr;
	public float delay, dedtimer;
	void Awake(){
		sprr = GetComponent<SpriteRenderer>();
		clr = sprr.color;
	}

	void Start () {
	
	}

	void OnEnable(){
		clr.a = 1f; sprr.color = clr;
		StartCoroutine("f");
		Invoke("brenti", dedtimer);
	}

	void OnDisable(){}

	IEnumerator f(){
		if(sprr.color.a == 1f){
			clr.a = 0.5f; sprr.color = clr;
		} else {
			clr.a = 1f; sprr.color = clr;
		}
		yield return new WaitForSeconds(delay);
		StartCoroutine("f");
	}

	void brenti(){
		StopCoroutine("f");
		clr.a = 0f; sprr.color = clr;
	}

	void Update () {
	
	}
}

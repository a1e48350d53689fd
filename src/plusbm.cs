/*
 * On each enable, the sprite fades in from 10% alpha while it tweens 50 units down from where it
 * is, and the object goes back to its pool after one second.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;

public class plusbm : MonoBehaviour
{
	SpriteRenderer spr;

	void Awake () {
		spr=GetComponent<SpriteRenderer>();
	}

	void Start () {
	
	}
	
	void OnEnable() {
		spr.color=new Color(1,1,1,0.1f);
		HOTween.To(transform,1,"position",new Vector3(0,-50,0),true);
		HOTween.To(spr,0.9f,"color",Color.white);
		StartCoroutine(slese());
	}

	IEnumerator slese() {
		yield return new WaitForSeconds(1);
		gameObject.Recycle();
	}

	void Update () {
	
	}
}

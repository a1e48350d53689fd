/*
 * Drives a pooled player laser. On each enable it turns to 90°, attaches itself to the
 * Player-tagged object and starts a chain of HOTween steps. It slides to the ship's origin over
 * adly, grows from asz to bsz over bdly, holds for cdly, shrinks back to asz over bdly, then
 * recycles. Each step starts from the previous tween's OnComplete callback.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;

public class plaser_s : MonoBehaviour {

	public float adly,bdly,cdly;
	public Vector3 asz;
	public Vector3 bsz;
	public AudioClip efek;
	private GameObject ply;

	void Start () {
		transform.eulerAngles = new Vector3(0f,0f,90f);
		ply = GameObject.FindGameObjectWithTag("Player");
		transform.parent = ply.transform;
	}
	
	void OnEnable()
	{
		transform.eulerAngles = new Vector3(0f,0f,90f);
		ply = GameObject.FindGameObjectWithTag("Player");
		transform.parent = ply.transform;
		transform.localScale = asz;
		HOTween.To(transform,adly,new TweenParms().Prop("localPosition",Vector3.zero ).OnComplete(span));
		if(!menumanager.ismute)
		{
			AudioSource.PlayClipAtPoint(efek,Vector3.zero,2.0f);
		}
	}

	void span()
	{
		HOTween.To(transform,bdly,new TweenParms().Prop("localScale", bsz).OnComplete(slese));
	}

	void slese()
	{
		StartCoroutine("ss");
	}

	IEnumerator ss()
	{
		yield return new WaitForSeconds(cdly);
		HOTween.To(transform,bdly,new TweenParms().Prop("localScale", asz).OnComplete(_zx));
	}

	void _zx()
	{
		gameObject.Recycle();
	}

	void Update () {
	
	}
}

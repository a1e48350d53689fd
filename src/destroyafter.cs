/*
 * Recycles its object delay seconds after every enable; for trails it first resets the sprite to
 * mycolor and, 0.12s later, fades it to clrakhir over gradtime.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;
using Holoville.HOTween.Plugins;
using Holoville.HOTween.Core;

public class destroyafter : MonoBehaviour {

	public float delay;
	public bool istrail;

	public Color mycolor;
	public Color clrakhir;
	public float gradtime;

	private Tweener mytween;

	// Use this for initialization
	void Start () {
	
	}

	void OnEnable(){
		if(istrail){
			GetComponent<SpriteRenderer>().color = mycolor;
			StartCoroutine("clr");
		}
		StartCoroutine ("tes");
	}

	IEnumerator clr(){
		yield return new WaitForSeconds(0.12f);
		mytween = HOTween.To (GetComponent<SpriteRenderer>(),gradtime,"color", clrakhir);
	}

	IEnumerator tes(){
		yield return new WaitForSeconds(delay);
		if(mytween != null){
			mytween.Kill();
		}
		gameObject.Recycle();
	}

	/// <summary>
	/// Stops the fade so it cannot keep recolouring the object after it is recycled.
	/// </summary>
	void OnDisable(){
		if(mytween!=null){
			mytween.Kill();
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

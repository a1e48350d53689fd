/*
 * On each enable, resets the scale to sizeawal and tweens it up to size over delay seconds, then
 * recycles the object once that same delay has passed.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;

public class ringexpand : MonoBehaviour
{
    public float delay;
    public float size;
    public float sizeawal=0.1f;
	
	void Start () {
	
	}
	
	void OnEnable() {
		transform.localScale=new Vector3(sizeawal,sizeawal,1);
        HOTween.To(transform, delay, "localScale", new Vector3(size, size, 1));
        StartCoroutine("z");
	}

	IEnumerator z() {
        yield return new WaitForSeconds(delay);

		gameObject.Recycle();
	}
	
	void Update () {
	
	}
}

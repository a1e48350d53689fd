/*
 * Destroys this group once every child without an enGun1 is gone: with 5 children, 2 of them guns,
 * it goes when 2 remain.
 */
using UnityEngine;

public class engrup : MonoBehaviour {
	int jmlall, sisa;
	void Start () {
		for(int i=0; i<transform.childCount; i++){
			Transform c = transform.GetChild(i);
			if(c.gameObject.GetComponent<enGun1>()==null){ jmlall++; }
		}
		sisa = transform.childCount - jmlall;
	}
	
	void Update () {
		if(transform.childCount==sisa){
			Destroy(gameObject);
		}
	}
}

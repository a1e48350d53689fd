/*
 * Holds offset, colour, layer and object settings for a 2D shadow, plus cached sprite and text
 * references; Start calls init, which sets mulai, and Update branches on istex only once that flag
 * is set.
 */
using UnityEngine;
using System.Collections;

public class shadow2d : MonoBehaviour
{
    public float xoff;
    public float yoff;

    public bool istex;

    public bool isawan;

    public string texlayer;

    public Color texshadowcolor;

    public GameObject myshadow;

    SpriteRenderer ospr;
    SpriteRenderer mspr;


    TextMesh tm;
    TextMesh tm2;

	void Start () {
        init();
	}

    void init() {
        
            if(istex) {
            } else {
            }
        mulai=true;
    }
	
    IEnumerator ze() {
        yield return new WaitForSeconds(0.1f);

    }

    bool mulai;
	
	void Update ()
    {
        if(mulai) {
            if(istex) {
            } else {
            }
        }
	}
}

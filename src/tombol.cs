/*
 * Menu button: a mouse press fires the onpress signal and, if set, changes snd's texture. Hovering
 * moves the mp pointer onto this button.
 */
using UnityEngine;

public class tombol : MonoBehaviour {
    public Signal onpress;
    public menupointer mp;
    public sounftex snd;

    void Start () {
    }

    void OnMouseDown() {
        onpress.Invoke();
        if (snd != null) {
            snd.chgtex();
        }
    }

    void OnMouseOver() {
        if (mp != null) {
            mp.moveto(transform);
        }
    }

    /// <summary>
    /// True only when p lies strictly inside the renderer's extents centred on this transform,
    /// checking x and y only, so points on an edge return false.
    /// </summary>
    bool cekin(Vector3 p) {
        Vector3 bmin = transform.position - GetComponent<Renderer>().bounds.extents;
        Vector3 bmax = transform.position + GetComponent<Renderer>().bounds.extents;

        if ((p.x > bmin.x) && (p.x < bmax.x) && (p.y > bmin.y) && (p.y < bmax.y)) {
            return true;
        }
        return false;
    }

    void Update () {
        
    }
}

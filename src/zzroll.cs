using UnityEngine;

public class zzroll : MonoBehaviour {

    public AudioClip sfx;

    // Use this for initialization
    void Start () {
	
	}

    /// <summary>
    /// Plays every time the object is enabled, not only on first load. It plays at the origin at
    /// volume 0.2 and is skipped when muted.
    /// </summary>
    void OnEnable() {
        if (menumanager.ismute == false) {
            AudioSource.PlayClipAtPoint(sfx, Vector3.zero, .2f);
        }        
    }

    // Update is called once per frame
    void Update () {
	
	}
}

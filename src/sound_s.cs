/*
 * On each enable, plays one clip chosen at random from explod at half volume, unless
 * menumanager.ismute is set.
 */
using UnityEngine;
using Holoville.HOTween;

public class sound_s : MonoBehaviour
{
    public AudioClip[] explod;
	void Awake() {
	}

    void Start() {
    }

    void OnEnable() {
		if(!menumanager.ismute) {
			GetComponent<AudioSource>().PlayOneShot(explod[Random.Range(0,explod.Length)] , 0.5f);
		}
    }

    void Update() {
    }
}

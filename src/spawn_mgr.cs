/*
 * Runs a level's wave script. Each seq entry is either "index,seconds", which instantiates
 * spwnr[index] and then waits, or a lone "seconds" pause. After an initial delay, goo handles one
 * entry and restarts itself for the next. A spawner whose enemy has enHP.bosses set pauses the
 * script: wboss sets inboss, and Update resumes once no "en" objects remain. After the last entry,
 * cekakhir makes Update call mgr.selesai when the field is clear.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

public class spawn_mgr : MonoBehaviour
{
    public GameObject[] spwnr;

    public List<string> seq;

    string[] waves;

	public float delay;

    public int curpos;

    public bool inboss;

    public bool cekakhir;

    public manager mgr;

    void Start() {
        StartCoroutine(wwa());

    }

	IEnumerator wwa() {
		yield return new WaitForSeconds(delay);
		StartCoroutine("goo");
	}

    IEnumerator goo() {
        // Numbers are parsed with the invariant culture, so "2,1.5" means spwnr[2] and then 1.5
        // seconds on any system locale.
        string arr=seq[curpos];
        waves=arr.Split(',');

        bool skip=false;

        if(waves.Length>1) {
            int si = int.Parse(waves[0]);
			float f = float.Parse(waves[1], CultureInfo.InvariantCulture);
            GameObject gobs=Instantiate(spwnr[si]);
            spawner sps=gobs.GetComponent<spawner>();
            if(sps!=null) {
                enHP eh=sps.enn.GetComponent<enHP>();
                // For a boss there is no wait here and curpos stays put; Update advances it once
                // the boss is gone.
                if(eh!=null && eh.bosses) {
                    skip=true;
                    StartCoroutine("wboss");
                    StopCoroutine("goo");
                } else {
                    yield return new WaitForSeconds(f);
                }
            } else {
                yield return new WaitForSeconds(f);
            }
        } else {
			float f = float.Parse(waves[0], CultureInfo.InvariantCulture);
			yield return new WaitForSeconds(f);
        }
        // curpos only advances while entries remain, so it stops on the last index; with three
        // entries it goes 0, 1, 2, and then cekakhir is set.
        if(!skip && curpos<seq.Count-1) {
            curpos++;
            StartCoroutine("goo");
        } else if(!skip && curpos>=seq.Count-1) {
            cekakhir=true;
        }

    }

    IEnumerator wboss() {
        // Update checks for an empty field on a boss only after this delay, so no enemies are
        // counted during the first three seconds.
        yield return new WaitForSeconds(3);
        inboss=true;
    }

    IEnumerator delo(GameObject oo,float f) {
        yield return new WaitForSeconds(f);
        Destroy(oo);
    }

    public void stopwave() {
        // Stops only the goo chain, so a wboss that is still waiting will still set inboss.
        StopCoroutine("goo");
    }

    void Update() {
        if(cekakhir) {
            GameObject[] ens=GameObject.FindGameObjectsWithTag("en");
            if(ens.Length==0) {
                cekakhir=false;
                mgr.selesai();
            }
        }

        if(inboss) {
            GameObject[] ens=GameObject.FindGameObjectsWithTag("en");
            // Once the boss wave is cleared, resumes the script at the next entry.
            if(ens.Length==0 && curpos<seq.Count-1) {
                curpos++;
                StartCoroutine("goo");
                inboss=false;
            } else if(ens.Length==0) {
                // The boss was the last entry, so the level ends once it is gone.
                inboss=false;
                cekakhir=true;
            }
        }

    }
}

/*
 * Builds a shuffled spawn script once in Start and then plays it one entry at a time through
 * coroutines. Each entry in seq is either "kind,index,delay" (p, m or b pool) or a bare delay in
 * seconds. goo handles the entry at curpos and restarts itself to move on. When a spawned object's
 * enemy is flagged as a boss, control passes to wboss and Update, which resume goo only after no
 * "en"-tagged objects remain. After the last entry, Update calls mgr.selesai once the field is
 * clear.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

public class spnmgr_r : MonoBehaviour {

	public manager mgr;
	public List<GameObject> popcorn = new List<GameObject>();
	public List<GameObject> miden = new List<GameObject>();
	public List<GameObject> bosses = new List<GameObject>();
	public Vector2 dly_pop;
	public Vector2 dly_mid;

	private string[] waves;
    public List<string> seq = new List<string>();
	public int waveperboss;
	public float awaldelay;
	public int curpos;
	public bool inboss;
	public bool cekakhir;

	void Start () {
        popcorn = ShuffleList(popcorn);
        miden = ShuffleList(miden);
        bosses = ShuffleList(bosses);

        int x1c = waveperboss / 2;
        int x2c = waveperboss / 2;
        int x3c = x1c > 0 ? popcorn.Count / x1c : 0;
        int x4c = x2c > 0 ? miden.Count / x2c : 0;

        List<List<string>> seqs = new List<List<string>>();

        List<int> rndp = rndint(popcorn.Count);
        List<int> rndm = rndint(miden.Count);

        for (int i = 0; i < bosses.Count; i++)
        {
            List<string> seqz = new List<string>();
            for (int j = 0; j < waveperboss; j++)
            {
                // Index lists are refilled and reshuffled only when empty, so every pool member is
                // used once before any repeats.
                if (rndp.Count == 0)
                {
                    rndp = rndint(popcorn.Count);
                }
                if (rndm.Count == 0)
                {
                    rndm = rndint(miden.Count);
                }
                // Invariant culture keeps a decimal point in the text, so the float.Parse in goo
                // reads it back regardless of device locale; for example, dly_pop (1,3) might give
                // "p,4,2.37".
                seqz.Add("p" + "," + rndp[0] + "," + Random.Range(dly_pop.x, dly_pop.y).ToString(CultureInfo.InvariantCulture));
                seqz.Add("m" + "," + rndm[0] + "," + Random.Range(dly_mid.x, dly_mid.y).ToString(CultureInfo.InvariantCulture));

                rndp.RemoveAt(0);
                rndm.RemoveAt(0);
            }
            seqs.Add(seqz);
        }

        // With two bosses and waveperboss 1, seq becomes p,m,"2","b,0,2","2" and then the same
        // pattern ending in "b,1,2".
        for (int i = 0; i < bosses.Count; i++)
        {
            seq.AddRange(seqs[i]);
            seq.Add("2");
            seq.Add("b" + "," + i + "," +"2");
            seq.Add("2");
        }

        StartCoroutine(wwa());
    }

    /// <summary>
    /// Returns 0..i-1 in random order, or an empty list when i is zero or less.
    /// </summary>
    private List<int> rndint(int i)
    {
        List<int> o = new List<int>();
        for (int j = 0; j < i; j++)
        {
            o.Add(j);
        }
        o = ShuffleList(o);
        return o;
    }

    IEnumerator wwa() {
		yield return new WaitForSeconds (awaldelay);
		StartCoroutine ("goo");
	}

	/// <summary>
	/// Started and stopped by name so that stopwave's StopCoroutine("goo") can halt the running
	/// step.
	/// </summary>
	IEnumerator goo() {
		string arr = seq [curpos];
		waves = arr.Split(',');

        bool skip = false;

		if(waves.Length > 1) {
			string kode = waves[0];
			int index = int.Parse(waves[1]);
			float dly = float.Parse (waves [2], CultureInfo.InvariantCulture);

			GameObject gob;
			if (kode == "p") {
				gob = Instantiate(popcorn[index]);
			} else if(kode == "m"){
				gob = Instantiate(miden[index]);
			} else {
				gob = Instantiate(bosses[index]);
			}

	        spawner sp = gob.GetComponent<spawner>();
	        if (sp != null) {
	            enHP enhp = sp.enn.GetComponent<enHP>();
	            if (enhp != null && enhp.bosses) {
	                // skip keeps this run from advancing curpos. wboss sets inboss after three
	                // seconds, and Update then advances once every "en" object is gone.
	                skip = true;
	                StartCoroutine("wboss");
	                StopCoroutine("goo");
	            } else {
	                yield return new WaitForSeconds (dly);
	            }
	        }else{
				yield return new WaitForSeconds (dly);
	        }
		}else{
			// A single-field entry is only a pause, for example "2" waits two seconds.
			float dly = float.Parse (waves [0], CultureInfo.InvariantCulture);
			yield return new WaitForSeconds (dly);
		}
        if (!skip) {
            if (curpos < seq.Count - 1) {
                curpos++;
                StartCoroutine("goo");
            }else if(curpos >= seq.Count - 1){
                cekakhir = true;
            }
        }
    }

    IEnumerator wboss() {
        yield return new WaitForSeconds(3);
        inboss = true;
    }

    public void stopwave() {
        StopCoroutine("goo");
    }

    void Update () {
        if (cekakhir) {
            GameObject[] sisaMusu = GameObject.FindGameObjectsWithTag("en");
            if(sisaMusu.Length == 0){
                // Cleared before calling selesai so the finish call happens only once.
                cekakhir = false;
                mgr.selesai();
            }
        }

		if (inboss) {
			GameObject[] sisaBoss = GameObject.FindGameObjectsWithTag("en");
			if (sisaBoss.Length == 0) {
				if (curpos < seq.Count - 1) {
					curpos++;
					StartCoroutine("goo");
					inboss = false;
				}
			}
		}
	}

    /// <summary>
    /// Empties inputList while building the new list, so callers must use the returned list, as
    /// Start does for each pool.
    /// </summary>
    List<E> ShuffleList<E>(List<E> inputList)
    {
        List<E> randomList = new List<E>();

        int randomIndex = 0;
        while (inputList.Count > 0)
        {
            randomIndex = Random.Range(0, inputList.Count); //Choose a random object in the list
            randomList.Add(inputList[randomIndex]); //add it to the new, random list
            inputList.RemoveAt(randomIndex); //remove to avoid duplicates
        }

        return randomList; //return the new random list
    }
}

/*
 * Tracks the ship's shield percentage and handles collisions. A hit from an enemy or an enemy
 * bullet while cantouch is set costs 10 points. It also starts a flashing, untouchable period of
 * delay seconds, triggers the slow-motion freeze and resets the combo. At 10 or less the hit is
 * fatal and manager.gameover runs instead. Coins add score even while the ship cannot be hit. The
 * shield starts from the "pshield" pref, falling back to maxshield, so it carries between stages.
 */
using UnityEngine;

public class playershield : MonoBehaviour {

	public float spoin;
	public  float maxshield;
	public float delay;
	public TextMesh tex;
	public GameObject explod,ringexplod;
	public bool cantouch = true;

	private manager mggr;

	// Use this for initialization
	void Start () {
		spoin = PlayerPrefs.GetFloat("pshield",maxshield);
		explod.CreatePool();
		ringexplod.CreatePool();
		mggr = FindObjectOfType<manager>();	
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if(cantouch)
		{
			if(other)
			{
				if(other.CompareTag("enbull") || other.CompareTag("en")){
	                            // Uses a strict comparison: at 20 a hit leaves 10, and the next
	                            // hit kills.
	                            if(spoin > 10 )
	                            {
	                                spoin -= 10;
	                                cantouch = false;
	                                explod.Spawn(transform.position);
	                                // Alpha toggles every 0.1 s until stopflash cancels it after
	                                // delay and makes the ship hittable again.
	                                InvokeRepeating("flashing",0,.1f);
	                                Invoke("stopflash",delay);
	                                manager.freeze();
	                                ringexplod.Spawn(transform.position);
									mggr.resetcombo();
	                            }else
	                            {
	                                _mati();
	                            }
	        	}
        	}
		}
		
		if(other)
		{
			if(other.CompareTag("coin"))
			{

				mggr.addscore(5);
				other.gameObject.Recycle();
			}
		}
	}

	private void _mati()
	{
		spoin = 0;
		cantouch = false;
		mggr.gameover();
		gameObject.GetComponent<MoveShip>().ded();
		gameObject.GetComponent<playershoot>().ded();
		Vector3 p = transform.position;
		float wid = GetComponent<Renderer>().bounds.extents.x;
		float heigh = GetComponent<Renderer>().bounds.extents.y;
		// Scatters five explosions at random points inside the sprite's bounds.
		for(int i = 0;i < 5;i++){
			float x = Random.Range(p.x - wid , p.x + wid);
			float y = Random.Range(p.y - heigh , p.y + heigh);
			explod.Spawn ( new Vector3(x, y,0));
		}
		dead();
	}

	void dead()
	{
		GetComponent<Renderer>().enabled = false;
		shadow2d s = GetComponent<shadow2d>();
		if(s != null && s.myshadow != null)
		{
			s.myshadow.SetActive(false);
		}

		// Hides every child object along with the ship's own renderer.
		for(int i = 0;i< transform.childCount ;i++ )
		{
			transform.GetChild(i).gameObject.SetActive(false);
		}
		tex.text = "0%";
	}

	void reset()
	{
		spoin = maxshield;
		shadow2d s = GetComponent<shadow2d>();
		if(s != null)
		{
			s.myshadow.SetActive(true);
		}

		GetComponent<Renderer>().enabled = true;
		tex.GetComponent<Renderer>().enabled = true;
		cantouch = true;
	}

	private void flashing()
	{
		Color c = GetComponent<SpriteRenderer>().color;
		// Compares alpha to exactly 1, so it alternates between 1 and 0.5.
		if(c.a == 1)
		{
			c.a = .5f;
		}else
		{
			c.a = 1;
		}

		GetComponent<SpriteRenderer>().color = c;
	}

	private void stopflash()
	{
		CancelInvoke("flashing");
		Color c = GetComponent<SpriteRenderer>().color;
		c.a = 1;
		GetComponent<SpriteRenderer>().color = c;
		cantouch = true;
	}

		// Update is called once per frame
	void Update () {
		tex.text = spoin.ToString() + "%";
	}

}

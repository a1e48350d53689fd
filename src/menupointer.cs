/*
 * Moves a menu cursor among items with vertical input from keyboard, d-pad or joystick, one step
 * per press, wrapping at both ends. The cursor sits jrk units left of the chosen item. Fire1 sends
 * OnMouseDown to the item, so keyboard and mouse selection reach the same handlers. Clearing
 * canmove stops all of this, as the keyboard does during name entry.
 */
using UnityEngine;

public class menupointer : MonoBehaviour {

	public float jrk;
	public GameObject[] items;
	public int curpos;
	private float lasy;
	public bool canmove = true;
	private bool usekey = true;
	// Use this for initialization
	void Start () {
	
	}

	public void moveto(Transform t)
	{
		curpos = System.Array.IndexOf(items, t.gameObject);
		Vector3 p = t.position;
		p.x -= jrk;
		transform.position = p;
	}

	// Update is called once per frame
	void Update () {

		if(!canmove)
		{
			return;
		}

		float h = Input.GetAxisRaw("Horizontal");
		float v = Input.GetAxisRaw("Vertical");
		
		if(h == 0){
		 	h = Input.GetAxisRaw("d_pad_hor"	);
		}
		if(v == 0){
			v = Input.GetAxisRaw("d_pad_ver");
		}
		if(h== 0)
		{	
			h = Input.GetAxisRaw("joy_hor");
		}
		if(v == 0){
			v = Input.GetAxisRaw("joy_ver");
		}
		
		if(lasy == 0)
		{
			if(v < 0f)
			{
				curpos = (curpos >= items.Length-1) ?  0 : curpos+1 ;
				Vector3 p = items[curpos].transform.position;
				p.x -= jrk;
				transform.position = p;

			}
			if( v > 0f)
			{
				curpos = (curpos <= 0) ?  items.Length-1 : curpos-1 ;
				Vector3 p = items[curpos].transform.position;
				p.x -= jrk;
				transform.position = p;
			}		}
		

		if(Input.GetButtonDown("Fire1"))
		{
			items[curpos].SendMessage("OnMouseDown");
		}
		lasy = v;
	}
}

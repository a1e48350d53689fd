/*
 * Lets the player enter a three-character name for a high score, either by scrolling one character
 * with vertical input from keyboard, d-pad or joystick, or by clicking on-screen keys. Update
 * blinks an underscore cursor every half second, moves curpos through the 36-character set, writes
 * that character into the slot at postex, and joins the three slots into the shown text. Fire1 on
 * the last slot, or the "ok" key, ends entry through insertscore. That saves the score, shows the
 * list, returns control to the menu pointer and hides the keyboard.
 */
using UnityEngine;

public class keyboard : MonoBehaviour {

	public menupointer selector;
	public GameObject keyprefab, okbutton, erasebtn;
	public showhiscore list;
	public TextMesh outputstring;
	public GameObject backbutton;
	public Vector2 offset;
	char[] arbjad;
	private string skyes = "QWERTYUIOPASDFGHJKLZXCVBNM";
	private string abjad = "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789";
	private string curtex = string.Empty;
	private string cursorChar = string.Empty;
	private menumanager mgr;
	private bool cursor;
	private float m_TimeStamp;
	private float lasy ;
	private int curpos;
	private int postex;
	/// <summary>
	/// The three name slots; postex picks the one being edited and always stays between 0 and 2.
	/// </summary>
	private string[] tritex = {string.Empty,string.Empty,string.Empty};

	// Use this for initialization
	void Start () {
		mgr = FindObjectOfType<menumanager>();
		outputstring.text = string.Empty;
		arbjad = abjad.ToCharArray();
		// Stops the menu pointer so the same vertical input only drives the keyboard; insertscore
		// turns it back on.
		selector.canmove = false;
	}

	private void insertscore()
	{
		// Saves the name with the static score, level and time that manager left behind, then
		// zeroes the score for the next run.
		HighScoreManager._instance.SaveHighScore(curtex,manager.score, manager.level,manager.waktu);
		manager.score = 0;
		list.show();
		// Releases the menu lock that menumanager.Awake set when it opened on the high-score page.
		mgr.intrans = false;
		selector.canmove = true;
		gameObject.SetActive(false);
	}

	private string tmconv(float f)
	{
		float min = (Mathf.Floor(f / 60));
 		float sec = (Mathf.Floor(f - min * 60));
	
		return min.ToString("00") + ":" + sec.ToString("00");
	}

	/// <summary>
	/// Entry point for on-screen keys; "ok" and "erase" are reserved words, anything else fills the
	/// letter under edit and steps on to the next, up to the third.
	/// </summary>
	public void keyinput(string s)
	{
		if(s == "ok")
		{
			insertscore();
			return;
		}
		if(s == "erase")
		{
			if(postex > 0)
			{
				tritex[postex] = string.Empty;
				postex -= 1;
			}
		}
		else{
			tritex[postex] = s;
			// curpos follows the typed key, so the next Update also writes that character into the
			// slot just advanced to. On the third slot postex stays at 2, and later keys overwrite
			// it.
			curpos = abjad.IndexOf(s);
			if(postex < 2)
			{
				postex++;
			}
		}
	}

	void Update()
	{
		// Toggles every 0.5 s. While on, it adds "_" only if fewer than three characters are
		// showing. While off, it removes it again.
		if(Time.time - m_TimeStamp >= .5)
		{
			m_TimeStamp = Time.time;
			if(!cursor)
			{
				cursor = true;
				if(curtex.Length < 3)
				{
					cursorChar += "_";
				}
			}
			else 
			{
				cursor = false;
				if(cursorChar.Length != 0)
				{
					cursorChar = cursorChar.Substring(0,cursorChar.Length -1);
				}
			}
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

		// Steps only when last frame's vertical value was 0, so holding a direction moves one
		// character per press. Pressing down at curpos 35 wraps to 0 ('A'); pressing up at 0 wraps
		// to 35 ('9').
		if(lasy == 0)
		{
			if(v < 0f)
			{
				curpos = (curpos >= arbjad.Length-1) ?  0 : curpos+1 ;
			}
			if( v > 0f)
			{
				curpos = (curpos <= 0) ?  arbjad.Length-1 : curpos-1 ;
			}
			
		}
		
		// Overwrites the current slot every frame, so the slot always shows arbjad[curpos].
		tritex[postex] =  arbjad[curpos].ToString() ;
		curtex = tritex[0] + tritex[1] + tritex[2];

		
		lasy = v;

		if(Input.GetButtonDown("Fire1"))
		{
			if( postex < 2)
			{
				postex++;
			}
			else
			{
				insertscore();
			}
		}else if(Input.GetButtonDown("Fire2") && postex > 0)
		{
			// Clears the slot and steps back. The next Update writes arbjad[curpos] over the
			// earlier slot, so its old letter is replaced by the current one.
			tritex[postex] = string.Empty;
			postex -= 1;
		}


		outputstring.text = curtex + cursorChar;
	}
}

/*
 * Acts as one on-screen key: a click sends "ok", "erase" or its character huruf to the linked
 * keyboard, and a letter key shows huruf as its text.
 */
using UnityEngine;

public class keyz : MonoBehaviour {

	public char huruf;
	public bool okbtn,erase;
	private TextMesh tm;
	public keyboard parkey;
	// Use this for initialization
	void Start () {
		tm = GetComponent<TextMesh>();
	}

	void OnMouseDown()
	{
		if(okbtn)
		{
			parkey.keyinput("ok");
		}
		else if(erase)
		{
			parkey.keyinput("erase");
		}
		else
		{
			parkey.keyinput(huruf.ToString());
		}
	}

	void Update()
	{
		if(!okbtn && !erase)
		{
			tm.text = huruf.ToString();
		}
	}
}

using UnityEngine;

public class btn_hover : MonoBehaviour {

	public string tourl;
	public Sprite sprhover;
	public Sprite sprnohover;

	private SpriteRenderer rnd;

	// Use this for initialization
	void Start () {
		rnd = GetComponent<SpriteRenderer>();
	}

	void OnMouseOver(){
		rnd.sprite = sprhover;
	}

	void OnMouseExit(){
		rnd.sprite = sprnohover;
	}

	/// <summary>
	/// Clicking opens tourl in the browser; rnd is set in Start, so hover before Start would fail.
	/// </summary>
	void OnMouseDown(){
		Application.OpenURL (tourl);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

using UnityEngine;

/// <summary>
/// Flies the player's ship by the axes at the speed stored by the options' slider, inside the camera's view.
/// </summary>
public class MoveShip : MonoBehaviour {

	public float speed;
	// 1, or 0.5 while playershoot is in focus.
	public float mvrate = 1;
	private bool canmove = true;

	void Start () {
		changemovespeed();
	}

	public void changemovespeed()
	{
		speed = PlayerPrefs.GetFloat("mov", 284);
	}

	public void ded()
	{
		canmove = false;
	}

	void Update () {
		if(!canmove)
		{
			return;
		}

		float h = Input.GetAxisRaw("Horizontal");
		float v = Input.GetAxisRaw("Vertical");

		if(h == 0){
			h = Input.GetAxisRaw("d_pad_hor");
		}
		if(v == 0){
			v = Input.GetAxisRaw("d_pad_ver");
		}
		if(h == 0){
			h = Input.GetAxisRaw("joy_hor");
		}
		if(v == 0){
			v = Input.GetAxisRaw("joy_ver");
		}

		Vector3 p = transform.position + new Vector3(h, v, 0) * speed * mvrate * Time.deltaTime;
		Vector3 min = Camera.main.ViewportToWorldPoint(Vector3.zero);
		Vector3 max = Camera.main.ViewportToWorldPoint(new Vector3(1f, 1f, 0f));
		p.x = Mathf.Clamp(p.x, min.x, max.x);
		p.y = Mathf.Clamp(p.y, min.y, max.y);
		transform.position = p;
	}
}

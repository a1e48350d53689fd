using UnityEngine;

/// <summary>
/// Flies the player's ship by the axes at the speed stored by the options' slider.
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

		transform.position += new Vector3(h, v, 0) * speed * mvrate * Time.deltaTime;
	}
}

using UnityEngine;

/// <summary>
/// A background cloud drifting down; at the bottom it comes back at the top, or returns to its
/// pool when it belongs to a burst (dest).
/// </summary>
public class awan_s : MonoBehaviour {

	public static int guidpos;
	public static float speed = 300;
	public bool dest;

	/// <summary>
	/// Spreads the clouds down the screen, 60 units apart, in the order they are placed.
	/// </summary>
	public void startpos()
	{
		transform.position = new Vector3(Random.Range(-160,160), 306 - guidpos * 60, 0);
		guidpos++;
	}

	void Update () {
		transform.position += new Vector3(0, -speed * Time.deltaTime, 0);
		if(transform.position.y < -306)
		{
			if(dest)
			{
				gameObject.Recycle();
			}else
			{
				transform.position = new Vector3(Random.Range(-160,160), 306, 0);
			}
		}
	}
}

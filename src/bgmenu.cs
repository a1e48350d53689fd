using UnityEngine;

public class bgmenu : MonoBehaviour {

	private static bgmenu m_instance = null;

	// Use this for initialization
	void Awake () {
		// The first instance survives scene loads; later copies destroy themselves.
		if (m_instance == null) {
			m_instance = this;
		} else if (m_instance != this) {
			Destroy (gameObject);
		}

		DontDestroyOnLoad (gameObject);
	}

	// Use this for initialization
	void Start () {
	}

	/// <summary>
	/// Removes the persistent background, e.g. when leaving the menu scenes.
	/// </summary>
	public static void dst(){
		if (m_instance != null) {
			Destroy(m_instance.gameObject);
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
}

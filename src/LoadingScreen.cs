using UnityEngine;

/// <summary>
/// Puts a loading text on the screen for the rest of the scene, while the next level loads.
/// </summary>
public static class LoadingScreen {

	public static void show()
	{
		GameObject tex = new GameObject("loading");
		tex.AddComponent<TextMesh>().text = "loading";
	}
}

using UnityEngine;

/// <summary>
/// Applies the named sorting layer once at Start. Later changes to layername have no effect.
/// </summary>
public class tex3d : MonoBehaviour {

    public int layeri;
    public string layername;

    // Use this for initialization
    void Start () {
        Renderer rend = gameObject.GetComponent<Renderer>();
        rend.sortingLayerName = layername;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

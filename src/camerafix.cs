/*
 * Each frame sets the orthographic size from rwidth and rheight and, unless setwidth is on,
 * shrinks the camera viewport to a centred ratiow:ratioh area; ExecuteInEditMode runs this in the
 * editor too.
 */
using UnityEngine;

[ExecuteInEditMode]
public class camerafix : MonoBehaviour {

	public float ratiow = 16;
	public float ratioh = 9f;

	public bool setwidth;
	public float rwidth = 800;
	public float rheight = 600;
	public float camerasize;

	// Use this for initialization
	void Start () {
	}

	void changeratio(){
		float targetratio = ratiow / ratioh;
		float screenratio = Screen.width / (float)Screen.height;
		// Under 1 the screen is narrower than the target, e.g. a 4:3 screen against 16:9 gives
		// 0.75, so bars take 12.5% of the height at the top and at the bottom.
		float scaleheight = screenratio / targetratio;
		
		// obtain camera component so we can modify its viewport
		Camera camera = GetComponent<Camera>();
		
		if (scaleheight < 1.0f)  
		{  
			Rect rect = camera.rect;
			
			rect.width = 1.0f;  
			rect.height = scaleheight;  
			rect.x = 0;  
			rect.y = (1.0f - scaleheight) / 2.0f;  
			
			camera.rect = rect;  
		}  
		else // add pillarbox  
		{  
			float scalewidth = 1.0f / scaleheight;  
			
			Rect rect = camera.rect;  
			
			rect.width = scalewidth;  
			rect.height = 1.0f;  
			rect.x = (1.0f - scalewidth) / 2.0f;  
			rect.y = 0;  
			
			camera.rect = rect;  
		}  
	}
	
	// Update is called once per frame
	void Update () {
		// Reduces to rheight / 2, e.g. 600 gives 300, half the visible world height.
		camerasize = rwidth / ((rwidth / rheight) * 2);
		Camera kame = GetComponent<Camera>();
		kame.orthographicSize = camerasize;
		if(!setwidth){
			changeratio();
		}
	}
}

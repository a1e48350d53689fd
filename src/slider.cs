/*
 * A movement-speed slider knob. Start fixes its world x range (rmin to rmax) from its starting
 * position plus minx and maxx. jml is the knob's local x minus minx, saved under "mov" with a
 * default of 284. Mouse drags, and horizontal input while touching a "barslide" trigger, clamp the
 * knob, save jml and call changemovespeed on a MoveShip if one exists.
 */
using UnityEngine;

public class slider : MonoBehaviour
{
    public float minx;
    public float maxx;
    public float jml;
    public float spd;
    public float rmin,rmax;

	public bool canslide;

    void Start() {
        // The bounds are taken before the saved value moves the knob, so the range depends on
        // where it is placed in the scene.
        rmin=transform.position.x+minx;
        rmax=transform.position.x+maxx;
        jml=PlayerPrefs.GetFloat("mov",284);
		Vector3 pps=transform.localPosition;
		// Restores the saved value by setting local x to minx plus jml, the inverse of how jml is
		// computed after a move.
		pps.x=jml+minx;
		transform.localPosition=pps;
    }

    void OnMouseDrag() {
        Vector3 mpos=Camera.main.ScreenToWorldPoint(Input.mousePosition);

        Vector3 pospaddle=transform.position;
        pospaddle.x=Mathf.Clamp(mpos.x,rmin,rmax);
        transform.position=pospaddle;
        jml=transform.localPosition.x-minx;
        PlayerPrefs.SetFloat("mov",jml);

		MoveShip mvs=FindObjectOfType<MoveShip>();
		if(mvs!=null) {
			mvs.changemovespeed();
		}
    }

	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.tag=="barslide") {
			canslide=true;
		}
	}
	
	void OnTriggerExit2D(Collider2D other)
	{
		if(other.tag=="barslide") {
			canslide=false;
		}
	}

    void Update()
    {
		if(canslide) {
			float hmove=Input.GetAxisRaw("Horizontal");

			if(hmove==0) {
				hmove=Input.GetAxisRaw("d_pad_hor");
			}

			if(hmove==0) {
				hmove=Input.GetAxisRaw("joy_hor");
			}

			Vector3 pospaddle=transform.position;
			// Moves a fixed spd per frame whatever the axis magnitude, so the speed of the knob
			// depends on frame rate.
			if(hmove<0) {
				pospaddle+=new Vector3(-spd,0,0);
			} 
		    if(hmove>0) {
				pospaddle+=new Vector3(spd,0,0);
			}
			
			if(hmove!=0) {
				pospaddle.x=Mathf.Clamp(pospaddle.x,rmin,rmax);
				transform.position=pospaddle;
				jml=transform.localPosition.x-minx;
				PlayerPrefs.SetFloat("mov",jml);
				
				MoveShip mvs=FindObjectOfType<MoveShip>();
				if(mvs!=null) {
					mvs.changemovespeed();
				}
			}
        }
    }
}

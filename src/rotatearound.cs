/*
 * Spins this object one full turn on its z axis while parented to the Player-tagged object. It
 * runs for tloop loops of waktu seconds each and plays efek at the start and between loops unless
 * muted, then recycles the object.
 */
using Holoville.HOTween;
using UnityEngine;

public class rotatearound : MonoBehaviour
{
	private void Awake()
	{
		ply = GameObject.FindGameObjectWithTag("Player");
	}

	private void Start()
	{
		transform.parent = ply.transform;
	}

	private void OnEnable()
	{
		// Repeated on every enable because Start runs only once.
		transform.parent = ply.transform;
		TweenParms tweenParms = new TweenParms();
		// The rotation is relative, so each loop adds 360 degrees to the current angle.
		tweenParms.Prop("eulerAngles", new Vector3(0f, 0f, 360f), true);
		tweenParms.Loops(tloop, LoopType.Restart);
		tweenParms.Ease(EaseType.Linear);
		tweenParms.OnComplete(slese);
		tweenParms.OnStepComplete(sfx);
		twn = HOTween.To(transform, waktu, tweenParms);
		if (!menumanager.ismute)
		{
			AudioSource.PlayClipAtPoint(efek, Vector3.zero, 0.2f);
		}
	}

	private void sfx()
	{
		// Once the final loop completes, completedLoops equals loops, so no sound plays before
		// slese runs.
		if (twn.loops > twn.completedLoops && !menumanager.ismute)
		{
			AudioSource.PlayClipAtPoint(efek, Vector3.zero, 0.2f);
		}
	}

	private void slese()
	{
		gameObject.Recycle();
	}

	private void Update()
	{
	}

	public float waktu;

	public int tloop;

	public AudioClip efek;

	private GameObject ply;

	private Tweener twn;
}

using Holoville.HOTween;
using Holoville.HOTween.Core;
using UnityEngine;

public class rotatearound : MonoBehaviour
{
	private void Awake()
	{
		this.ply = GameObject.FindGameObjectWithTag("Player");
	}

	private void Start()
	{
		base.transform.parent = this.ply.transform;
	}

	private void OnEnable()
	{
		// Reapplied on every enable because a recycled instance may have been detached.
		base.transform.parent = this.ply.transform;
		TweenParms tweenParms = new TweenParms();
		// Relative target: each loop adds 360 degrees on Z to the current angles, so a full turn
		// starts from wherever the object already faces.
		tweenParms.Prop("eulerAngles", new Vector3(0f, 0f, 360f), true);
		tweenParms.Loops(this.tloop, LoopType.Restart);
		tweenParms.Ease(EaseType.Linear);
		tweenParms.OnComplete(new TweenDelegate.TweenCallback(this.slese));
		tweenParms.OnStepComplete(new TweenDelegate.TweenCallback(this.sfx));
		this.twn = HOTween.To(base.transform, this.waktu, tweenParms);
		if (!menumanager.ismute)
		{
			AudioSource.PlayClipAtPoint(this.efek, Vector3.zero, 0.2f);
		}
	}

	private void sfx()
	{
		// Skips the sound after the last turn, since OnComplete follows and recycles; with tloop
		// 3, sounds play at start and after turns one and two.
		if (this.twn.loops > this.twn.completedLoops && !menumanager.ismute)
		{
			AudioSource.PlayClipAtPoint(this.efek, Vector3.zero, 0.2f);
		}
	}

	private void slese()
	{
		base.gameObject.Recycle();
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

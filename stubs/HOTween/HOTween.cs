// Replaces HOTween (Holoville.HOTween), a Unity tweening plug-in that no registry serves: written from
// its callers in src/, with only the members they call. Every ease runs linear.
using System.Collections.Generic;
using System.Reflection;
using Holoville.HOTween.Core;
using Holoville.HOTween.Plugins;
using UnityEngine;

namespace Holoville.HOTween
{
	/// <summary>
	/// HOTween's own EaseType has many eases besides Linear, and its LoopType also has Incremental;
	/// only these values exist here.
	/// </summary>
	public enum EaseType { Linear }
	public enum LoopType { Restart, Yoyo }

	public static class HOTween
	{
		static readonly List<Tweener> tweens = new List<Tweener>();
		static Runner runner;

		// Advances the tweens each frame, and is kept across scene loads.
		class Runner : MonoBehaviour
		{
			void Update()
			{
				foreach (Tweener t in tweens.ToArray())
				{
					if (t.target is Object o && o == null) t.killed = true;
					if (!t.killed) t.Advance(Time.deltaTime);
					if (t.killed) tweens.Remove(t);
				}
			}
		}

		public static Tweener To(object target, float duration, TweenParms parms)
		{
			if (runner == null)
			{
				GameObject g = new GameObject("HOTween");
				runner = g.AddComponent<Runner>();
				Object.DontDestroyOnLoad(g);
			}
			Tweener t = new Tweener(target, duration, parms);
			tweens.Add(t);
			return t;
		}

		public static Tweener To(object target, float duration, string propName, object endVal)
		{
			return To(target, duration, propName, endVal, false);
		}

		public static Tweener To(object target, float duration, string propName, object endVal, bool isRelative)
		{
			return To(target, duration, propName, endVal, isRelative, EaseType.Linear, 0);
		}

		public static Tweener To(object target, float duration, string propName, object endVal, bool isRelative, EaseType easeType, float delay)
		{
			TweenParms p = new TweenParms().Prop(propName, endVal, isRelative);
			p.delay = delay;
			return To(target, duration, p);
		}

		/// <summary>
		/// includeNestedTweens is ignored and only tweens made by To are searched; HOTween also
		/// searches tweens nested in Sequences when it is true.
		/// </summary>
		public static List<Tweener> GetTweenersByTarget(object target, bool includeNestedTweens)
		{
			return tweens.FindAll(t => t.target == target && !t.killed);
		}
	}

	public class TweenParms
	{
		internal readonly List<KeyValuePair<string, ABSTweenPlugin>> props = new List<KeyValuePair<string, ABSTweenPlugin>>();
		internal int loops = 1;
		internal LoopType loopType;
		internal TweenDelegate.TweenCallback onComplete, onStepComplete;
		internal bool speedBased;
		internal float delay;

		public TweenParms Prop(string propName, object endVal) { return Prop(propName, endVal, false); }

		public TweenParms Prop(string propName, object endVal, bool isRelative)
		{
			ABSTweenPlugin plug = endVal as ABSTweenPlugin ?? new PlugLerp(endVal);
			plug.relative |= isRelative;
			props.Add(new KeyValuePair<string, ABSTweenPlugin>(propName, plug));
			return this;
		}

		public TweenParms Ease(EaseType easeType) { return this; }
		public TweenParms Loops(int loops) { return Loops(loops, LoopType.Restart); }
		public TweenParms Loops(int loops, LoopType loopType) { this.loops = loops; this.loopType = loopType; return this; }
		public TweenParms OnComplete(TweenDelegate.TweenCallback function) { onComplete = function; return this; }
		public TweenParms OnStepComplete(TweenDelegate.TweenCallback function) { onStepComplete = function; return this; }
		public TweenParms SpeedBased() { speedBased = true; return this; }
	}

	public class Tweener
	{
		internal readonly object target;
		readonly TweenParms parms;
		readonly List<KeyValuePair<MemberInfo, ABSTweenPlugin>> props = new List<KeyValuePair<MemberInfo, ABSTweenPlugin>>();
		float duration, elapsed, delay;
		bool started, paused, reversed;
		internal bool killed;

		public int loops { get { return parms.loops; } }
		public int completedLoops { get; private set; }

		internal Tweener(object target, float duration, TweenParms parms)
		{
			this.target = target;
			this.duration = duration;
			this.parms = parms;
			delay = parms.delay;
			if (delay <= 0) Begin();
		}

		public void Kill() { killed = true; }
		public void Pause() { paused = true; }
		public void Play() { paused = false; }

		// Runs the tween back toward its start.
		public void Reverse(bool forcePlay)
		{
			reversed = !reversed;
			if (forcePlay) paused = false;
		}

		// Reads the start values of the named fields or properties once the delay is over.
		void Begin()
		{
			started = true;
			float length = 0;
			foreach (var p in parms.props)
			{
				var m = (MemberInfo)target.GetType().GetProperty(p.Key) ?? target.GetType().GetField(p.Key);
				ABSTweenPlugin plug = p.Value.Copy();
				plug.Begin(Get(m));
				length = System.Math.Max(length, Mathf.Abs(plug.Length()));
				props.Add(new KeyValuePair<MemberInfo, ABSTweenPlugin>(m, plug));
			}
			if (parms.speedBased) duration = duration > 0 ? length / duration : 0;
		}

		object Get(MemberInfo m)
		{
			return m is PropertyInfo p ? p.GetValue(target) : ((FieldInfo)m).GetValue(target);
		}

		void Apply(float t)
		{
			foreach (var p in props)
			{
				object v = p.Value.At(t, target);
				if (p.Key is PropertyInfo pi) pi.SetValue(target, v);
				else ((FieldInfo)p.Key).SetValue(target, v);
			}
		}

		// Loops restart or go back and forth; OnStepComplete runs after each loop, OnComplete at the end.
		internal void Advance(float dt)
		{
			if (paused) return;
			if (!started)
			{
				delay -= dt;
				if (delay > 0) return;
				dt = -delay;
				Begin();
			}
			bool yoyo = parms.loopType == LoopType.Yoyo;
			elapsed += reversed ? -dt : dt;
			if (reversed && elapsed <= 0)
			{
				Apply(0);
				killed = true;
				return;
			}
			if (duration <= 0 || loops > 0 && elapsed >= duration * loops)
			{
				Apply(yoyo && loops % 2 == 0 ? 0 : 1);
				completedLoops = loops;
				killed = true;
				if (parms.onStepComplete != null) parms.onStepComplete();
				if (parms.onComplete != null) parms.onComplete();
				return;
			}
			int loop = (int)(elapsed / duration);
			while (!reversed && completedLoops < loop)
			{
				completedLoops++;
				if (parms.onStepComplete != null) parms.onStepComplete();
			}
			float f = elapsed / duration - loop;
			Apply(yoyo && loop % 2 == 1 ? 1 - f : f);
		}
	}
}

namespace Holoville.HOTween.Core
{
	public class TweenDelegate
	{
		public delegate void TweenCallback();
	}
}

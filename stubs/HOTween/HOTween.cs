// Stand-in for Holoville's HOTween: tweens run on the frame loop, moving the named field or property of the target
// (float, Vector3 or Color) linearly to its end value over the duration, then calling OnComplete.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace Holoville.HOTween
{
	public class TweenDelegate
	{
		public delegate void TweenCallback();
	}

	public class TweenParms
	{
		internal List<KeyValuePair<string, object>> props = new List<KeyValuePair<string, object>>();
		internal TweenDelegate.TweenCallback onComplete;

		public TweenParms Prop(string p_propName, object p_endVal)
		{
			props.Add(new KeyValuePair<string, object>(p_propName, p_endVal));
			return this;
		}

		public TweenParms OnComplete(TweenDelegate.TweenCallback p_function)
		{
			onComplete = p_function;
			return this;
		}
	}

	public class Tweener
	{
		internal object target;
		internal float duration, elapsed;
		internal TweenParms parms;
		internal object[] from;
		public bool isComplete;

		// Moves every property to where it stands at this time.
		internal void Step(float dt)
		{
			elapsed = Mathf.Min(elapsed + dt, duration);
			float t = duration > 0 ? elapsed / duration : 1f;
			for (int i = 0; i < parms.props.Count; i++)
			{
				object a = from[i], b = parms.props[i].Value, v = b;
				if (a is float) v = Mathf.Lerp((float)a, System.Convert.ToSingle(b), t);
				else if (a is Vector3) v = Vector3.Lerp((Vector3)a, (Vector3)b, t);
				else if (a is Color) v = Color.Lerp((Color)a, (Color)b, t);
				HOTween.Set(target, parms.props[i].Key, v);
			}
			if (t >= 1f)
			{
				isComplete = true;
				if (parms.onComplete != null) parms.onComplete();
			}
		}
	}

	public class HOTween
	{
		static HOTweenRunner runner;

		public static Tweener To(object p_target, float p_duration, string p_propName, object p_endVal)
		{
			return To(p_target, p_duration, new TweenParms().Prop(p_propName, p_endVal));
		}

		public static Tweener To(object p_target, float p_duration, TweenParms p_parms)
		{
			if (runner == null)
			{
				GameObject go = new GameObject("HOTween");
				Object.DontDestroyOnLoad(go);
				runner = go.AddComponent<HOTweenRunner>();
			}
			Tweener tw = new Tweener { target = p_target, duration = p_duration, parms = p_parms, from = new object[p_parms.props.Count] };
			for (int i = 0; i < tw.from.Length; i++) tw.from[i] = Get(p_target, p_parms.props[i].Key);
			runner.tweens.Add(tw);
			return tw;
		}

		static object Get(object o, string name)
		{
			PropertyInfo p = o.GetType().GetProperty(name);
			return p != null ? p.GetValue(o, null) : o.GetType().GetField(name).GetValue(o);
		}

		internal static void Set(object o, string name, object v)
		{
			PropertyInfo p = o.GetType().GetProperty(name);
			if (p != null) p.SetValue(o, v, null);
			else o.GetType().GetField(name).SetValue(o, v);
		}

	}

	// HOTween's hidden frame-loop object: steps the running tweens.
	public class HOTweenRunner : MonoBehaviour
	{
		internal List<Tweener> tweens = new List<Tweener>();

		protected internal override void EngineUpdate(float dt)
		{
			foreach (Tweener tw in tweens.ToArray()) tw.Step(dt);
			tweens.RemoveAll(tw => tw.isComplete);
		}
	}
}

// A small replacement for the NGUI pieces the scripts call: tweens, a label and scene-wired calls.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Moves a value linearly from where it was to the target over the duration, on the engine's clock.
/// </summary>
public abstract class UITweener : MonoBehaviour {
	public float duration;
	float startTime;

	protected static T Get<T> (GameObject go) where T : UITweener, new() {
		return go.GetComponent<T>() ?? go.AddComponent<T>();
	}

	protected T Play<T> (float time) where T : UITweener {
		duration = time;
		startTime = Time.time;
		enabled = true;
		From();
		if (time <= 0) {
			Sample(1);
			enabled = false;
		}
		return (T)this;
	}

	protected abstract void From ();

	protected abstract void Sample (float factor);

	void Update () {
		float factor = Mathf.Clamp01((Time.time - startTime) / duration);
		Sample(factor);
		if (factor >= 1) {
			enabled = false;
		}
	}
}

/// <summary>
/// Moves localPosition.
/// </summary>
public class TweenPosition : UITweener {
	public Vector3 from;
	public Vector3 to;

	public static TweenPosition Begin (GameObject go, float duration, Vector3 pos) {
		TweenPosition tween = Get<TweenPosition>(go);
		tween.to = pos;
		return tween.Play<TweenPosition>(duration);
	}

	protected override void From () { from = transform.localPosition; }
	protected override void Sample (float f) { transform.localPosition = Vector3.Lerp(from, to, f); }
}

/// <summary>
/// Moves localScale.
/// </summary>
public class TweenScale : UITweener {
	public Vector3 from;
	public Vector3 to;

	public static TweenScale Begin (GameObject go, float duration, Vector3 scale) {
		TweenScale tween = Get<TweenScale>(go);
		tween.to = scale;
		return tween.Play<TweenScale>(duration);
	}

	protected override void From () { from = transform.localScale; }
	protected override void Sample (float f) { transform.localScale = Vector3.Lerp(from, to, f); }
}

/// <summary>
/// Turns the Euler angles of localRotation, so 359 to 0 goes the long way round.
/// </summary>
public class TweenRotation : UITweener {
	public Vector3 from;
	public Vector3 to;

	public static TweenRotation Begin (GameObject go, float duration, Quaternion rot) {
		TweenRotation tween = Get<TweenRotation>(go);
		tween.to = rot.eulerAngles;
		return tween.Play<TweenRotation>(duration);
	}

	protected override void From () { from = transform.localRotation.eulerAngles; }
	protected override void Sample (float f) { transform.localRotation = Quaternion.Euler(Vector3.Lerp(from, to, f)); }
}

/// <summary>
/// Fades the SpriteRenderer's or UILabel's colour.
/// </summary>
public class TweenColor : UITweener {
	public Color from;
	public Color to;

	public static TweenColor Begin (GameObject go, float duration, Color color) {
		TweenColor tween = Get<TweenColor>(go);
		tween.to = color;
		return tween.Play<TweenColor>(duration);
	}

	protected override void From () {
		SpriteRenderer sprite = GetComponent<SpriteRenderer>();
		from = sprite != null ? sprite.color : GetComponent<UILabel>().color;
	}

	protected override void Sample (float f) {
		SpriteRenderer sprite = GetComponent<SpriteRenderer>();
		if (sprite != null) {
			sprite.color = Color.Lerp(from, to, f);
		} else {
			GetComponent<UILabel>().color = Color.Lerp(from, to, f);
		}
	}
}

/// <summary>
/// Fades the AudioSource's volume.
/// </summary>
public class TweenVolume : UITweener {
	public float from;
	public float to;

	public static TweenVolume Begin (GameObject go, float duration, float volume) {
		TweenVolume tween = Get<TweenVolume>(go);
		tween.to = volume;
		return tween.Play<TweenVolume>(duration);
	}

	protected override void From () { from = GetComponent<AudioSource>().volume; }
	protected override void Sample (float f) { GetComponent<AudioSource>().volume = Mathf.Lerp(from, to, f); }
}

public class UILabel : MonoBehaviour {
	public string text;
	public int fontSize;
	public Color color = Color.white;
}

/// <summary>
/// A call the scene wires: a target behaviour, a method name and the arguments the method takes.
/// </summary>
public class EventDelegate {
	public MonoBehaviour target;
	public string methodName;
	public object[] parameters;

	public EventDelegate (MonoBehaviour target, string methodName, params object[] parameters) {
		this.target = target;
		this.methodName = methodName;
		this.parameters = parameters;
	}

	/// <summary>
	/// A copy for a copied tree: a target or argument inside the tree points at its copy.
	/// </summary>
	internal EventDelegate Copy (Dictionary<object, object> map) {
		object t;
		return new EventDelegate(map.TryGetValue(target, out t) ? (MonoBehaviour)t : target, methodName,
			parameters.Select(p => p != null && map.TryGetValue(p, out t) ? t : p).ToArray());
	}

	public void Execute () {
		MethodInfo method = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
			.First(m => m.Name == methodName && m.GetParameters().Length == parameters.Length);
		try {
			method.Invoke(target, parameters);
		} catch (TargetInvocationException e) {
			System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
		}
	}

	/// <summary>
	/// Calls each delegate in order; one that a call adds or drops is seen on the next run.
	/// </summary>
	public static void Execute (List<EventDelegate> list) {
		foreach (EventDelegate d in list.ToList()) {
			d.Execute();
		}
	}
}

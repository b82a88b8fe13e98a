// Stand-in for iTween, the tween engine plug-in: each tween is an iTween component on the object it moves,
// advanced in its Update and removed at its end, when it sets the target value exactly and sends "oncomplete".
// Only the calls and hash keys the scripts use.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear }
	public enum LoopType { none, loop }

	string _kind;
	Hashtable _args;
	Action<float> _apply;
	float _time, _elapsed, _lastRealTime;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			table[args[i]] = args[i + 1];
		}
		return table;
	}

	public static void MoveTo(GameObject target, Vector3 position, float time)
	{
		MoveTo(target, Hash("position", position, "time", time));
	}

	public static void MoveTo(GameObject target, Hashtable args)
	{
		Transform transform = target.transform;
		Vector3 from = transform.position, to = (Vector3)args["position"];
		Launch(target, "move", args, t => transform.position = t < 1f ? Vector3.Lerp(from, to, t) : to);
	}

	public static void MoveAdd(GameObject target, Vector3 amount, float time)
	{
		MoveTo(target, target.transform.position + amount, time);
	}

	public static void ScaleTo(GameObject target, Vector3 scale, float time)
	{
		Transform transform = target.transform;
		Vector3 from = transform.localScale;
		Launch(target, "scale", Hash("time", time), t => transform.localScale = t < 1f ? Vector3.Lerp(from, scale, t) : scale);
	}

	public static void RotateTo(GameObject target, Vector3 rotation, float time)
	{
		RotateTo(target, Hash("amount", rotation, "time", time));
	}

	// the callers name the target angles "amount"; "space" (always Space.Self) turns the local rotation
	public static void RotateTo(GameObject target, Hashtable args)
	{
		Transform transform = target.transform;
		bool local = args.Contains("space");
		Quaternion from = local ? transform.localRotation : transform.rotation, to = Quaternion.Euler((Vector3)args["amount"]);
		Launch(target, "rotate", args, t =>
		{
			Quaternion rotation = t < 1f ? Quaternion.Slerp(from, to, t) : to;
			if (local)
				transform.localRotation = rotation;
			else
				transform.rotation = rotation;
		});
	}

	public static void LookTo(GameObject target, Vector3 point, float time)
	{
		Transform transform = target.transform;
		Quaternion from = transform.rotation, to = Quaternion.LookRotation(point - transform.position);
		Launch(target, "rotate", Hash("time", time), t => transform.rotation = t < 1f ? Quaternion.Slerp(from, to, t) : to);
	}

	// adds "amount" degrees to the local angles
	public static void RotateAdd(GameObject target, Hashtable args)
	{
		Turn(target, args, (Vector3)args["amount"]);
	}

	// adds "amount" whole turns to the local angles
	public static void RotateBy(GameObject target, Hashtable args)
	{
		Turn(target, args, (Vector3)args["amount"] * 360f);
	}

	static void Turn(GameObject target, Hashtable args, Vector3 amount)
	{
		Transform transform = target.transform;
		Vector3 from = transform.localRotation.eulerAngles;
		Launch(target, "rotate", args, t => transform.localRotation = Quaternion.Euler(from + amount * t));
	}

	// the material colour of the object's renderers and their children's
	public static void ColorTo(GameObject target, Color color, float time)
	{
		Renderer[] renderers = target.GetComponentsInChildren<Renderer>();
		Color[] from = Array.ConvertAll(renderers, r => r.material.color);
		Launch(target, "color", Hash("time", time), t =>
		{
			for (int i = 0; i < renderers.Length; i++)
				renderers[i].material.color = t < 1f ? new Color(Mathf.Lerp(from[i].r, color.r, t), Mathf.Lerp(from[i].g, color.g, t),
					Mathf.Lerp(from[i].b, color.b, t), Mathf.Lerp(from[i].a, color.a, t)) : color;
		});
	}

	// "volume" of "audiosource" (else the object's AudioSource)
	public static void AudioTo(GameObject target, Hashtable args)
	{
		AudioSource source = (args["audiosource"] as AudioSource) ?? target.GetComponent<AudioSource>();
		float from = source.volume, to = (float)args["volume"];
		Launch(target, "audio", args, t => source.volume = t < 1f ? Mathf.Lerp(from, to, t) : to);
	}

	// called every frame: the alpha of the object's renderers moves one frame's step (a whole fade lasts time) toward alpha
	public static void FadeUpdate(GameObject target, float alpha, float time)
	{
		float step = time > 0f ? Time.deltaTime / time : 1f;
		foreach (Renderer renderer in target.GetComponentsInChildren<Renderer>())
		{
			Color color = renderer.material.color;
			color.a += Mathf.Clamp(alpha - color.a, -step, step);
			renderer.material.color = color;
		}
	}

	public static void Stop(GameObject target)
	{
		foreach (iTween tween in target.GetComponents<iTween>())
		{
			tween.End();
		}
	}

	// a new tween ends the running one of the same kind on that object
	static void Launch(GameObject target, string kind, Hashtable args, Action<float> apply)
	{
		foreach (iTween other in target.GetComponents<iTween>())
		{
			if (other._kind == kind)
				other.End();
		}
		iTween tween = target.AddComponent<iTween>();
		tween._kind = kind;
		tween._args = args;
		tween._apply = apply;
		tween._time = args.Contains("time") ? (float)args["time"] : 1f;
		tween._lastRealTime = Time.realtimeSinceStartup;
	}

	void End()
	{
		enabled = false;
		Destroy(this);
	}

	void Update()
	{
		float now = Time.realtimeSinceStartup;
		_elapsed += _args["ignoretimescale"] is true ? now - _lastRealTime : Time.deltaTime;
		_lastRealTime = now;
		if (_elapsed >= _time && _args["looptype"] is LoopType.loop)
			_elapsed = _time > 0f ? _elapsed % _time : 0f;
		if (_elapsed < _time)
		{
			float t = _elapsed / _time;
			// linear is the one ease the callers name; without it a tween eases out
			_apply(_args["easetype"] is EaseType.linear ? t : 1f - (1f - t) * (1f - t) * (1f - t));
			return;
		}
		_apply(1f);
		End();
		if (_args["oncomplete"] is string message)
		{
			GameObject receiver = (_args["oncompletetarget"] as GameObject) ?? gameObject;
			if (_args.Contains("oncompleteparams"))
				receiver.SendMessage(message, _args["oncompleteparams"], SendMessageOptions.DontRequireReceiver);
			else
				receiver.SendMessage(message, SendMessageOptions.DontRequireReceiver);
		}
	}
}

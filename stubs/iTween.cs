// Stand-in: a small working replacement of the iTween tweening asset, which can't be had here,
// written from its callers: Hash, MoveBy (in the object's own space) and RotateTo (the z angle),
// with the keys x, y, z, time, easeType and islocal. A tween runs frame by frame over its time.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour {

	bool rotate, local;
	Vector3 amount;
	float from, turn, time, elapsed, done;
	string easeType;

	public static Hashtable Hash(params object[] args) {
		Hashtable hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	/// <summary>Moves by x, y and z in the object's own space, adding each frame the part due.</summary>
	public static void MoveBy(GameObject target, Hashtable args) {
		iTween tween = Begin(target.AddComponent<iTween>(), args);
		tween.amount = new Vector3(Get(args, "x", 0), Get(args, "y", 0), Get(args, "z", 0));
	}

	/// <summary>Turns the z angle to z; it replaces a RotateTo still running on the object.</summary>
	public static void RotateTo(GameObject target, Hashtable args) {
		iTween tween = null;
		foreach (iTween running in target.GetComponents<iTween>())
			if (running.rotate && running.enabled) tween = running;
		tween = Begin(tween ?? target.AddComponent<iTween>(), args);
		tween.rotate = true;
		tween.local = args["islocal"] is bool islocal && islocal;
		tween.from = tween.Angles().z;
		tween.turn = ((Get(args, "z", tween.from) - tween.from) % 360 + 540) % 360 - 180;
	}

	static iTween Begin(iTween tween, Hashtable args) {
		tween.time = Get(args, "time", 1);
		tween.easeType = args["easeType"] as string;
		tween.elapsed = tween.done = 0;
		return tween;
	}

	static float Get(Hashtable args, string key, float value) {
		return args.ContainsKey(key) ? System.Convert.ToSingle(args[key]) : value;
	}

	Vector3 Angles() {
		return (local ? transform.localRotation : transform.rotation).eulerAngles;
	}

	void Update() {
		elapsed += Time.deltaTime;
		float part = elapsed >= time ? 1 : Ease(elapsed / time);
		if (rotate) {
			Vector3 angles = Angles();
			Quaternion turned = Quaternion.Euler(angles.x, angles.y, from + turn * part);
			if (local) transform.localRotation = turned;
			else transform.rotation = turned;
		} else {
			transform.Translate(amount * (part - done), Space.Self);
		}
		done = part;
		if (elapsed >= time) {
			enabled = false;
			Destroy(this);
		}
	}

	float Ease(float t) {
		switch (easeType) {
			case "easeOutQuad":
				return 1 - (1 - t) * (1 - t);
			case "easeInOutExpo":
				return t < 0.5f ? (float)System.Math.Pow(2, 20 * t - 10) / 2 : 1 - (float)System.Math.Pow(2, 10 - 20 * t) / 2;
			default:	// easeOutExpo
				return 1 - (float)System.Math.Pow(2, -10 * t);
		}
	}
}

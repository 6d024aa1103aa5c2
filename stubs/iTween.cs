// Stand-in for the iTween script (not its code): a path through the points and a value tween that
// sends its "onupdate" message each frame.
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeInOutCubic }

	float from, to, duration, elapsed;
	EaseType ease;
	string onUpdate;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	/// <summary>A point at a share of the path's length (0 to 1), on a curve through every node.</summary>
	public static Vector3 PointOnPath(Transform[] path, float percent)
	{
		Vector3[] p = path.Select(t => t.position).ToArray();
		if (p.Length == 1) return p[0];
		float[] lengths = Enumerable.Range(0, p.Length - 1).Select(i => Vector3.Distance(p[i], p[i + 1])).ToArray();
		// A percent here is a share of the summed segment lengths, unlike iTween, which gives each
		// segment an equal share of the percent whatever its length.
		float along = Mathf.Clamp01(percent) * lengths.Sum();
		int seg = 0;
		while (seg < lengths.Length - 1 && along > lengths[seg]) along -= lengths[seg++];
		float u = lengths[seg] > 0 ? Mathf.Clamp01(along / lengths[seg]) : 0;
		Vector3 a = p[System.Math.Max(seg - 1, 0)], b = p[seg], c = p[seg + 1], d = p[System.Math.Min(seg + 2, p.Length - 1)];
		return 0.5f * (2f * b + (c - a) * u + (2f * a - 5f * b + 4f * c - d) * (u * u) + (3f * b - a - 3f * c + d) * (u * u * u));
	}

	public static void PutOnPath(GameObject target, Transform[] path, float percent) { PutOnPath(target.transform, path, percent); }
	public static void PutOnPath(Transform target, Transform[] path, float percent) { target.position = PointOnPath(path, percent); }

	public static void DrawPath(Transform[] path, Color color)
	{
		Gizmos.color = color;
		Vector3 previous = PointOnPath(path, 0);
		for (int i = 1; i <= 20; i++)
		{
			Vector3 next = PointOnPath(path, i / 20f);
			Gizmos.DrawLine(previous, next);
			previous = next;
		}
	}

	public static void Stop(GameObject target)
	{
		foreach (iTween tween in target.GetComponentsInChildren(typeof(iTween))) Destroy(tween);
	}

	public static void ValueTo(GameObject target, Hashtable args)
	{
		iTween tween = target.AddComponent<iTween>();
		tween.from = System.Convert.ToSingle(args["from"]);
		tween.to = System.Convert.ToSingle(args["to"]);
		tween.duration = System.Convert.ToSingle(args["time"]);
		// Without an easetype this stub eases in and out cubically, unlike iTween, whose default
		// is easeOutExpo.
		tween.ease = args.ContainsKey("easetype") ? (EaseType)args["easetype"] : EaseType.easeInOutCubic;
		tween.onUpdate = (string)args["onupdate"];
	}

	public void Update()
	{
		elapsed += Time.deltaTime;
		float t = duration > 0 ? Mathf.Clamp01(elapsed / duration) : 1;
		if (ease == EaseType.easeInOutCubic) t = t < 0.5f ? 4 * t * t * t : 1 - (-2 * t + 2) * (-2 * t + 2) * (-2 * t + 2) / 2;
		gameObject.SendMessage(onUpdate, from + (to - from) * t, SendMessageOptions.DontRequireReceiver);
		if (elapsed >= duration) Destroy(this);
	}
}

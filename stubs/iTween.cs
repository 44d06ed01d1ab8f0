// Stand-in for iTween: ValueTo only, with the two eases and loop types the scripts use. A tween is a
// component of its target, so the player loop runs it; the messages go to the target.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { easeOutQuad, easeOutBounce }
	public enum LoopType { none, pingPong }

	Hashtable args;
	float elapsed;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable hash = new Hashtable();
		for (int i = 0; i < args.Length; i += 2) hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void ValueTo(GameObject target, Hashtable args)
	{
		target.AddComponent<iTween>().args = new Hashtable(args, StringComparer.OrdinalIgnoreCase);
	}

	public static void Stop(GameObject target)
	{
		foreach (iTween tween in target.GetComponentsInChildren<iTween>())
			if (tween.gameObject == target) tween.args = null;
	}

	void Update()
	{
		if (args == null) return;
		Hashtable a = args;
		float time = Convert.ToSingle(a["time"]), from = Convert.ToSingle(a["from"]), to = Convert.ToSingle(a["to"]);
		bool pingPong = a["looptype"] is LoopType.pingPong;
		elapsed += Time.deltaTime;
		float p = elapsed / time;
		p = pingPong ? 1 - Math.Abs(p % 2 - 1) : Math.Min(p, 1);
		p = a["easetype"] is EaseType.easeOutBounce ? Bounce(p) : p * (2 - p);
		gameObject.SendMessage((string)a["onupdate"], from + (to - from) * p, SendMessageOptions.DontRequireReceiver);
		if (!pingPong && elapsed >= time && args == a)
		{
			args = null;
			if (a["oncomplete"] != null) gameObject.SendMessage((string)a["oncomplete"], SendMessageOptions.DontRequireReceiver);
		}
	}

	// Penner's easeOutBounce, on 0..1.
	static float Bounce(float p)
	{
		if (p < 1 / 2.75f) return 7.5625f * p * p;
		if (p < 2 / 2.75f) { p -= 1.5f / 2.75f; return 7.5625f * p * p + 0.75f; }
		if (p < 2.5f / 2.75f) { p -= 2.25f / 2.75f; return 7.5625f * p * p + 0.9375f; }
		p -= 2.625f / 2.75f;
		return 7.5625f * p * p + 0.984375f;
	}
}

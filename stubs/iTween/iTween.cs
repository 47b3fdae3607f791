// Stands in for iTween, the tweening library the VFX scripts call: not iTween, only MoveTo with the keys
// the scripts hand it: "path" (Transform[]: the object moves through the nodes in turn, turned towards
// each when "orienttopath"), "x" (the target x when there is no path), "speed" (units per second) and
// "delay" (seconds before it starts).
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	Transform[] m_Path;
	Vector3 m_Target;
	float m_Speed = 1f, m_Delay, m_Start;
	bool m_Orient;
	int m_Next;

	public static void MoveTo(GameObject target, Hashtable args) {
		iTween tween = target.AddComponent<iTween>();
		tween.m_Path = args["path"] as Transform[];
		tween.m_Target = target.transform.position;
		if (args.ContainsKey("x")) tween.m_Target.x = System.Convert.ToSingle(args["x"]);
		if (args.ContainsKey("speed")) tween.m_Speed = System.Convert.ToSingle(args["speed"]);
		if (args.ContainsKey("delay")) tween.m_Delay = System.Convert.ToSingle(args["delay"]);
		tween.m_Orient = args.ContainsKey("orienttopath") && (bool)args["orienttopath"];
		tween.m_Start = Time.time;
	}

	void Update() {
		if (Time.time - m_Start < m_Delay) return;
		Vector3 to = m_Target;
		if (m_Path != null) {
			if (m_Next >= m_Path.Length) return;
			to = m_Path[m_Next].position;
			if (m_Orient && transform.position != to) transform.LookAt(m_Path[m_Next], Vector3.up);
		}
		transform.position = Vector3.MoveTowards(transform.position, to, m_Speed * Time.deltaTime);
		if (m_Path != null && transform.position == to) m_Next++;
	}
}

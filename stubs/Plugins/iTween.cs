// Replacement for the iTween plugin: only ScaleTo and ShakePosition, written from their callers, running on frames.
using UnityEngine;

public class iTween : MonoBehaviour {
	bool shake;
	Vector3 from, to;
	float time, elapsed;
	static System.Random random = new System.Random();

	/// <summary>Eases the localScale to scale over time.</summary>
	public static void ScaleTo(GameObject target, Vector3 scale, float time) {
		Launch(target, false, target.transform.localScale, scale, time);
	}

	/// <summary>Shakes the position by up to amount, less as time runs out, then puts it back.</summary>
	public static void ShakePosition(GameObject target, Vector3 amount, float time) {
		Launch(target, true, target.transform.position, amount, time);
	}

	static void Launch(GameObject target, bool shake, Vector3 from, Vector3 to, float time) {
		iTween tween = target.GetComponent<iTween>() ?? target.AddComponent<iTween>();
		tween.shake = shake;
		tween.from = from;
		tween.to = to;
		tween.time = time;
		tween.elapsed = 0;
		tween.enabled = true;
	}

	void Update() {
		elapsed += Time.deltaTime;
		float k = System.Math.Min(elapsed / time, 1);
		if(shake){
			Vector3 r = new Vector3((float)random.NextDouble() * 2 - 1, (float)random.NextDouble() * 2 - 1, 0);
			transform.position = from + new Vector3(to.x * r.x, to.y * r.y, 0) * (1 - k);
		} else {
			transform.localScale = Vector3.Lerp(from, to, k * (2 - k));
		}
		if(k >= 1)
			enabled = false;
	}
}

/*
 * Exposes a public Stop that halts every animation playing on this object.
 */
using UnityEngine;

public class PopupResetScoresStop : MonoBehaviour {

	public void Stop(){
		animation.Stop();
	}
}

/*
 * Pulses the scale between min and the starting scale plus min, following the absolute sine of
 * fixedTime times speed.
 */
using UnityEngine;

public class PositiveFeedback : MonoBehaviour {

	Vector3 s;
	
	public float speed;
	public float min;

	void Start () {
		s = transform.localScale;
	}
	
	void Update () {
		transform.localScale = s * Mathf.Abs(Mathf.Sin( Time.fixedTime * speed )) + min*Vector3.one;
	}
}

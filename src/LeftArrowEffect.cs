using UnityEngine;

/// <summary>
/// Bobs the hint arrow side to side about where it stood when added; removing the component stops it.
/// </summary>
public class LeftArrowEffect : MonoBehaviour {
	Vector3 startPos;
	float t;

	// Awake, not Start: the callers place the arrow just before adding this.
	void Awake () {
		startPos = transform.position;
	}

	void Update () {
		t += Time.deltaTime;
		transform.position = startPos + new Vector3 (Mathf.PingPong (t * 0.5f, 0.2f), 0, 0);
	}
}

/*
 * Each LateUpdate eases the object toward a point behind and above its target, then turns it to
 * face the target.
 */
using UnityEngine;

[System.Serializable]
public class SmoothFollow : MonoBehaviour
{
	public Transform target;
	public float distance = 10.0f;
	public float height = 5.0f;
	public float damping = 2.0f;

	public void LateUpdate()
	{
		Vector3 wantedPosition = target.position - target.forward * distance + Vector3.up * height;
		// This closes damping × deltaTime of the gap: 2 × 0.02 is 4% per frame.
		transform.position = Vector3.Lerp(transform.position, wantedPosition, damping * Time.deltaTime);
		transform.LookAt(target);
	}

	public virtual void changeTarget(Transform newTarget)
	{
		target = newTarget;
	}
}

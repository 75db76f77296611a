using UnityEngine;

/// <summary>
/// Moves its object smoothly to a point height above and distance behind the target.
/// </summary>
public class SmoothFollow : MonoBehaviour
{
	private float distance = 10f;
	private float height = 5f;
	private float damping = 3f;
	private Transform target;

	public void SetTarget(Transform target)
	{
		this.target = target;
	}

	void LateUpdate()
	{
		if(!target)
		{
			return;
		}
		Vector3 wanted = target.position - target.forward * distance + Vector3.up * height;
		transform.position = Vector3.Lerp(transform.position, wanted, damping * Time.deltaTime);
	}
}

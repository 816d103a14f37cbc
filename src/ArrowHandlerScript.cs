using UnityEngine;

/// <summary>
/// Guide arrow that turns toward its target every frame; the level's tasks change the target.
/// </summary>
public class ArrowHandlerScript : MonoBehaviour
{
	public Transform target;
	public Transform[] targets;

	public void ChangeTargetTransform (int targetNumber)
	{
		target = targets [targetNumber];
	}

	void Update ()
	{
		transform.LookAt (target.position);
	}
}

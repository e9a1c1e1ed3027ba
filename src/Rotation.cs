/*
 * Spins this object about its forward, up or right axis at speed degrees per second, optionally
 * reversed, once a set delay has passed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Rotation : MonoBehaviour
{
	[SerializeField]
	private Direction direction;

	[SerializeField]
	private float speed = 1f;
	[SerializeField]
	private bool reverse;
	[SerializeField]
	private float delay;

	/// <summary>
	/// Stays false for the first delay seconds, so Update does nothing until the wait in Start
	/// ends.
	/// </summary>
	private bool isReady;

	private IEnumerator Start()
	{
		yield return new WaitForSeconds(delay);
		isReady = true;
	}

	private void Update()
	{
		if (!isReady)
		{
			return;
		}
		if (!reverse)
		{
			if (direction == Direction.Forward)
			{
				// Scaling by deltaTime makes speed a per-second rate: speed 90 at 60 frames per
				// second turns 1.5 degrees each frame.
				transform.Rotate(transform.forward  * Time.deltaTime * speed);
			}
			else if (direction == Direction.Up)
			{
				transform.Rotate(transform.up * Time.deltaTime * speed);
			}
			else if (direction == Direction.Right)
			{
				transform.Rotate(transform.right * Time.deltaTime * speed);
			}
		}
		else if (reverse)
		{
			// Negating the axis turns by the same amount in the opposite direction.
			if (direction == Direction.Forward)
			{
				transform.Rotate(transform.forward * -1  * Time.deltaTime * speed);
			}
			else if (direction == Direction.Up)
			{
				transform.Rotate(transform.up* -1 * Time.deltaTime * speed);
			}
			else if (direction == Direction.Right)
			{
				transform.Rotate(transform.right* -1 * Time.deltaTime * speed);
			}
		}
	}
}

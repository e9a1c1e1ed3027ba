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
		yield return new WaitForSeconds(this.delay);
		this.isReady = true;
	}

	private void Update()
	{
		if (!this.isReady)
		{
			return;
		}
		if (!this.reverse)
		{
			if (this.direction == Direction.Forward)
			{
				// Scaling by deltaTime makes speed a per-second rate: speed 90 at 60 frames per
				// second turns 1.5 degrees each frame.
				base.transform.Rotate(base.transform.forward  * Time.deltaTime * this.speed);
			}
			else if (this.direction == Direction.Up)
			{
				base.transform.Rotate(base.transform.up * Time.deltaTime * this.speed);
			}
			else if (this.direction == Direction.Right)
			{
				base.transform.Rotate(base.transform.right * Time.deltaTime * this.speed);
			}
		}
		else if (this.reverse)
		{
			// Negating the axis turns by the same amount in the opposite direction.
			if (this.direction == Direction.Forward)
			{
				base.transform.Rotate(base.transform.forward * -1  * Time.deltaTime * this.speed);
			}
			else if (this.direction == Direction.Up)
			{
				base.transform.Rotate(base.transform.up* -1 * Time.deltaTime * this.speed);
			}
			else if (this.direction == Direction.Right)
			{
				base.transform.Rotate(base.transform.right* -1 * Time.deltaTime * this.speed);
			}
		}
	}
}

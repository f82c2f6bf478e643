/*
 * Copies the target's position onto its own object each frame and destroys itself once the target
 * is gone or unset.
 */
using System;
using UnityEngine;

public class Projetor : MonoBehaviour
{
	public Transform target;

	private void Update()
	{
		if (this.target)
		{
			base.transform.position = this.target.position;
		}
		else
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}

	public void Set(Transform target)
	{
		this.target = target;
	}
}

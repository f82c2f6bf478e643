/*
 * Moves a physics debris piece at a fixed 10 units per second toward negative z, with its sideways
 * speed and its spin around y set by SetVelocity. It destroys its object once it passes z -13 in
 * GAME, or at game over.
 */
using System;
using UnityEngine;

public class RagDestruction : MonoBehaviour
{
	private static float force = 10f;

	private void Update()
	{
		if (LevelManager.Instance.levelstate == LevelManager.LevelStates.GAME)
		{
			if (base.transform.position.z < -13f)
			{
				UnityEngine.Object.Destroy(base.gameObject);
				return;
			}
		}
		else if (LevelManager.Instance.levelstate == LevelManager.LevelStates.GAMEOVER)
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}

	public void SetVelocity(float rforce, float angular)
	{
		base.GetComponent<Rigidbody>().velocity = new Vector3(rforce, 0f, -RagDestruction.force);
		base.GetComponent<Rigidbody>().angularVelocity = new Vector3(0f, angular, 0f);
	}
}

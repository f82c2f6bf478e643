/*
 * Drives a pickup that, once placed by Activate, slides toward negative z at speedAcceleration per
 * second during GAME. Passing z -13, being collected or reaching game over parks it inactive at
 * (0, 0, 120), where it waits to be placed again.
 */
using UnityEngine;

public class PowerUp : MonoBehaviour
{
	public CharacterController controller;

	public float speedAcceleration;

	private Vector3 linearVector;

	public bool isActive;

	private void Start()
	{
		this.Desactive();
	}

	private void Update()
	{
		if (LevelManager.Instance.levelstate == LevelManager.LevelStates.GAME && this.isActive)
		{
			if (base.transform.position.z < -13f)
			{
				this.Desactive();
				return;
			}
			this.linearVector = Vector3.zero;
			this.linearVector.z -= this.speedAcceleration * Time.deltaTime;
			this.controller.Move(this.linearVector);
		}
		else if (LevelManager.Instance.levelstate == LevelManager.LevelStates.GAMEOVER)
		{
			this.Desactive();
		}
	}

	public void Activate(Vector3 position)
	{
		base.transform.position = position;
		this.isActive = true;
	}

	public void Desactive()
	{
		this.isActive = false;
		// Parked objects stay put, since Update moves only active ones.
		base.transform.position = new Vector3(0f, 0f, 120f);
	}

	public void CallDestroy()
	{
		this.Desactive();
	}
}

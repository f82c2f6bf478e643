/*
 * Scrolls a second road segment the same way: toward negative z during GAME at the speed given to
 * Activate, and back to z 265 once it reaches -150. Unlike Road, deactivating it, at start or at
 * game over, leaves it waiting at z 265 instead of z 0.
 */
using UnityEngine;

public class Road1 : MonoBehaviour
{
	private Vector3 linearVector;

	public float speedAcceleration;

	public CharacterController roadcontroller;

	public bool isActive;

	private void Start()
	{
		this.Deativate();
	}

	private void Update()
	{
		if (LevelManager.Instance.levelstate == LevelManager.LevelStates.GAME)
		{
			if (base.transform.position.z <= -150f)
			{
				this.Deativate();
				base.transform.position = new Vector3(0f, -3f, 265f);
				return;
			}
			this.linearVector = Vector3.zero;
			this.linearVector.z -= this.speedAcceleration * Time.deltaTime;
			this.roadcontroller.Move(this.linearVector);
		}
		else if (LevelManager.Instance.levelstate == LevelManager.LevelStates.GAMEOVER)
		{
			this.Deativate();
		}
	}

	public void Activate(Vector3 position, float speed)
	{
		base.transform.position = position;
		this.speedAcceleration = speed;
		this.isActive = true;
	}

	public void Deativate()
	{
		this.isActive = false;
		base.transform.position = new Vector3(0f, -3f, 265f);
	}
}

/*
 * Scrolls a road segment toward negative z during GAME, at the speed given to Activate, and moves
 * it through a CharacterController. When it reaches z -150 it is sent back to z 265 to come round
 * again. At game over it is deactivated at z 0.
 */
using UnityEngine;

public class Road : MonoBehaviour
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
		base.transform.position = new Vector3(0f, -3f, 0f);
	}
}

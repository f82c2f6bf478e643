/*
 * Moves the player car sideways from tilt or left/right input while LevelManager is in GAME. It
 * keeps the run's timer, coins and frame count, which the pickup scanner changes through the
 * public methods. On GAMEOVER it stops the engine sound and destroys its own object.
 */
using System;
using UnityEngine;

public class Player : MonoBehaviour
{
	private static Player instance;

	public CharacterController controller;

	public float Lifes = 10f;

	public float wheelAcceleration = 10f;

	public float torqueAcceleration = 32f;

	public float maxrotor = 10f;

	public AudioSource motor_sound;

	/// <summary>
	/// Seconds left: it drops by frame time, loses 10 per hit and gains 10 per clock, capped at 30.
	/// </summary>
	public float CheckTime;

	public int Coins;

	public int distance;

	private Vector3 linearVector;

	public bool isActive;

	public static Player Instance
	{
		get
		{
			return Player.instance;
		}
	}

	private void Awake()
	{
		Player.instance = this;
	}

	private void Start()
	{
		this.Coins = 0;
	}

	private void Update()
	{
		if (LevelManager.Instance.levelstate == LevelManager.LevelStates.GAME)
		{
			this.PlayCarSound();
			this.CheckTime -= Time.deltaTime;
			this.distance++;
			this.linearVector = Vector3.zero;
			// Tilt wins over the arrow keys; keys only count when the accelerometer reads exactly
			// 0.
			if (InputManager.Instance.GetAccelerometer() != 0f)
			{
				this.linearVector.x = this.torqueAcceleration * InputManager.Instance.GetAccelerometer() * Time.deltaTime;
			}
			else if (InputManager.Instance.GetRightPressed())
			{
				this.linearVector.x += this.torqueAcceleration * Time.deltaTime;
			}
			else if (InputManager.Instance.GetLeftPressed())
			{
				this.linearVector.x -= this.torqueAcceleration * Time.deltaTime;
			}
			// The angle is maxrotor times the input strength: a key gives ±1, so ±10 degrees with
			// defaults, and a tilt reading of 0.5 gives 5 degrees.
			base.transform.localRotation = Quaternion.Euler(0f, 0f, this.maxrotor * this.linearVector.x / (this.torqueAcceleration * Time.deltaTime));
			this.controller.Move(this.linearVector);
		}
		else if (LevelManager.Instance.levelstate == LevelManager.LevelStates.GAMEOVER)
		{
			this.StopCarSound();
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}

	public void ApplyDamage()
	{
		this.CheckTime -= 10f;
	}

	public void AddClock()
	{
		this.CheckTime += 10f;
		if (this.CheckTime > 30f)
		{
			this.CheckTime = 30f;
		}
	}

	public void AddCoin()
	{
		this.Coins += 25;
	}

	public void AddSack()
	{
		this.Coins += 100;
	}

	public void PlayCarSound()
	{
		if (Preferences.Instance.fxEnabled && !this.motor_sound.isPlaying)
		{
			this.motor_sound.Play();
		}
	}

	public void StopCarSound()
	{
		this.motor_sound.Stop();
	}
}

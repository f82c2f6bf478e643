/*
 * Pooled obstacle car that LevelManager places with Activate and that moves toward negative z each
 * frame while the level is in GAME, spinning as it goes. Passing z -13, a GAMEOVER state or
 * CallDestroy all send it back to its inactive parking spot through Deativate, so the pool can
 * hand it out again.
 */
using UnityEngine;

public class Enemy : MonoBehaviour {
	
	public CharacterController controller;
	public float speedAcceleration;
	
	public GameObject RagCar;
	
	private Vector3 linearVector;
	
	public bool isActive;
	
	void Start () {
		Deativate();
	}
	
	void Update () {
		if(LevelManager.Instance.levelstate == LevelManager.LevelStates.LOAD){
			speedAcceleration = 4.0f;
		}
		if(LevelManager.Instance.levelstate == LevelManager.LevelStates.GAME && isActive){
			if(transform.position.z < -13){
				Deativate();
				transform.position = new Vector3(-100.0f,2.0f,0.0f);
			}else{
				linearVector = Vector3.zero;
				linearVector.z -= speedAcceleration * Time.deltaTime;
				
				controller.Move(linearVector);
				transform.Rotate(0.0f,2.0f,0.0f);
			}
		}else if(LevelManager.Instance.levelstate == LevelManager.LevelStates.GAMEOVER){
			Deativate();
		}
	}
	
	public void Activate(Vector3 position, float speed){
		transform.position = position;
		speedAcceleration = speed;
		isActive = true;
	}
	
	public void Deativate(){
		isActive = false;
		transform.position = new Vector3(-1.0f,2.0f,40.0f);
	}
	
	public void CallDestroy(){
		GameObject DestroyCar = (GameObject) Instantiate(RagCar, transform.position + new Vector3(0.0f,0.3f,0.0f), transform.rotation);
		RagDestruction particle = DestroyCar.GetComponent<RagDestruction>();
		Vector3 pos_player = Player.Instance.transform.position;
		// The wreck is thrown away from the player: when the player is to the right, the first
		// SetVelocity argument is negative.
		if(pos_player.x > transform.position.x){
			particle.SetVelocity(-15.0f,45.0f);
		}else{
			particle.SetVelocity(15.0f,-45.0f);
		}
		Deativate();
	}
}

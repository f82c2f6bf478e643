/*
 * Slides the object by a fixed local step each frame, so its speed follows frame rate, and wraps
 * it back to (-15, 5, 0) once world x passes 700.
 */
using UnityEngine;

public class Movingcommet : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
		if (this.transform.position.x <= 700f)
		{
			this.transform.Translate(0.1f, -0.1f, -0.1f);
		}
		else
		{
			this.transform.position = new Vector3(-15f, 5f, 0f);
		}
	}
}

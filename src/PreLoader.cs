/*
 * Stretches the banner one pixel past every screen edge, then after bannerTime seconds, 2 by
 * default, loads scene index 1.
 */
using UnityEngine;

public class PreLoader : MonoBehaviour
{
	public GUITexture banner;

	private float timer;

	public float bannerTime = 2f;

	private void Awake()
	{
		this.banner.pixelInset = new Rect(-1f, -1f, Screen.width + 2, Screen.height + 2);
		this.timer = 0f;
	}

	private void Update()
	{
		this.timer += Time.deltaTime;
		if (this.timer > this.bannerTime)
		{
			Application.LoadLevel(1);
		}
	}
}

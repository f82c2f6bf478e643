/*
 * On F9, raises the counter until no screenshotN.png file exists in the working directory, then
 * saves a capture under that name.
 */
using System.IO;
using UnityEngine;

public class TakeScreenshot : MonoBehaviour
{
	private int screenshotCount;

	private void Update()
	{
		if (Input.GetKeyDown("f9"))
		{
			string fileName;
			for (;;)
			{
				this.screenshotCount++;
				fileName = "screenshot" + this.screenshotCount + ".png";
				if (!File.Exists(fileName))
				{
					break;
				}
			}
			Application.CaptureScreenshot(fileName);
		}
	}
}

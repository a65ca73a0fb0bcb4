/*
 * Configures the left and right cameras at scene start as either a stereo pair or one full-screen
 * view, depending on Enable3D. Start activates the cameras it needs, then calls one of the two
 * configuration methods, which set positions and viewports.
 */
using UnityEngine;

public class Camera3D : MonoBehaviour
{

	public Camera LeftCamera;

	public Camera RightCamera;

	public bool Enable3D = true;

	public float Seperation= 0.01f;

	public Camera3D ()
	{
	
	}

	void Start()
	{

		if (Enable3D)
		{
			LeftCamera.gameObject.SetActive(true);
			RightCamera.gameObject.SetActive(true);

			SideBySidePerspectiveCameraConfig();
		}
		else
		{
			LeftCamera.gameObject.SetActive(true);
			RightCamera.gameObject.SetActive(false);
		
			SingleCameraConfig();
		}
	}

	void SingleCameraConfig()
	{
		LeftCamera.transform.localPosition = new Vector3(0, 0, 0);

		LeftCamera.pixelRect = new Rect(0, 0, Screen.width, Screen.height);
	}
	
	void SideBySidePerspectiveCameraConfig()
	{
		LeftCamera.orthographic = false;
		RightCamera.orthographic = false;

		LeftCamera.transform.localPosition = new Vector3(0 - Seperation, 0 ,0);
		RightCamera.transform.localPosition = new Vector3(0 + Seperation, 0 ,0);

		LeftCamera.pixelRect = new Rect(0, 0, Screen.width / 2, Screen.height);
		RightCamera.pixelRect = new Rect(Screen.width / 2, 0, Screen.width, Screen.height);

		// Doubles the half-width viewport's ratio: on 1920x1080 the left rect is 960x1080, so
		// 960/1080*2 ≈ 1.78.
		float aspect =  (float)LeftCamera.pixelWidth / LeftCamera.pixelHeight * 2;

		LeftCamera.aspect = aspect;
		RightCamera.aspect = aspect;
	}

}

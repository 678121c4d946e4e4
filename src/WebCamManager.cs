using UnityEngine;

/// <summary>
/// Shows the device camera's picture on an object, and keeps the current picture there as a photo.
/// </summary>
public static class WebCamManager
{
	public static WebCamTexture _WebCamTexture;

	public static void StartWebCam(Transform screen)
	{
		if (_WebCamTexture == null)
		{
			_WebCamTexture = new WebCamTexture();
		}
		_WebCamTexture.Play();
		screen.GetComponent<Renderer>().material.mainTexture = _WebCamTexture;
	}

	public static void TakePhotoFromWebCame(Transform screen)
	{
		Texture2D photo = new Texture2D(_WebCamTexture.width, _WebCamTexture.height);
		photo.name = "Photo";
		photo.SetPixels(_WebCamTexture.GetPixels());
		photo.Apply();
		_WebCamTexture.Stop();
		screen.GetComponent<Renderer>().material.mainTexture = photo;
	}
}

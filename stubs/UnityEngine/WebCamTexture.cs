// Stand-in for the Unity engine's device camera picture: there is no camera here, so this stands for a
// camera whose picture is blank. Not the engine itself; see README.md.
namespace UnityEngine
{
	public class WebCamTexture : Texture
	{
		public WebCamTexture()
		{
			name = "WebCamTexture";
			width = 640;
			height = 480;
		}

		/// <summary>There is no device to start or stop.</summary>
		public void Play() { }
		public void Stop() { }

		/// <summary>The current picture: blank.</summary>
		public Color[] GetPixels() { return new Color[width * height]; }
	}
}

// Stand-in for the Unity engine's device camera picture: there is no camera here, so this stands for a
// camera whose picture is blank. Not the engine itself; see README.md.
namespace UnityEngine
{
	public class WebCamTexture : Texture
	{
		bool m_playing;

		public WebCamTexture()
		{
			name = "WebCamTexture";
			width = 640;
			height = 480;
		}

		public bool isPlaying { get { return m_playing; } }

		public void Play() { m_playing = true; }
		public void Stop() { m_playing = false; }

		/// <summary>The current picture: blank.</summary>
		public Color[] GetPixels() { return new Color[width * height]; }
	}
}

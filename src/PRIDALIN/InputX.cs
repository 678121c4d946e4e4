using UnityEngine;

namespace PRIDALIN
{
	/// <summary>
	/// The game's input gate: Input's answers while enabled, and no key or button while not (the progress
	/// bars turn it off so no second pick lands mid-animation). The pointer position is always given.
	/// </summary>
	public static class InputX
	{
		public static bool enabled = true;

		public static Vector3 mousePosition
		{
			get { return Input.mousePosition; }
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return enabled && Input.GetKeyUp(key);
		}

		public static bool GetMouseButtonDown(int button)
		{
			return enabled && Input.GetMouseButtonDown(button);
		}

		public static bool GetMouseButtonUp(int button)
		{
			return enabled && Input.GetMouseButtonUp(button);
		}
	}
}

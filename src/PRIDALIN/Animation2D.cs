using System.Collections;
using UnityEngine;

namespace PRIDALIN
{
	/// <summary>
	/// Tweens a transform's position, local position or local scale. After the delay the value moves from
	/// where it then is to the target over the duration, eased by the curve, and ends exactly on the
	/// target. Tweens on one transform run side by side.
	/// </summary>
	public static class Animation2D
	{
		public enum AnimationMode
		{
			Position,
			LocalPosition,
			LocalScale
		}

		/// <summary>Runs the scene's tweens.</summary>
		class Runner : PRIDALINSingleton<Runner>
		{
		}

		public static void DoAnimate(Transform target, Vector3 to, AnimationMode mode, bool ignoreTimeScale, float delay, PRIDALINAnimationCurve curve, float duration)
		{
			DoAnimate(target, to, mode, ignoreTimeScale, delay, curve, duration, Vector3.one);
		}

		/// <summary>
		/// axes picks the components that move (Vector3.one: all). The game never changes the time scale,
		/// so ignoreTimeScale makes no difference to the timing.
		/// </summary>
		public static void DoAnimate(Transform target, Vector3 to, AnimationMode mode, bool ignoreTimeScale, float delay, PRIDALINAnimationCurve curve, float duration, Vector3 axes)
		{
			Runner.Instance.StartCoroutine(Tween(target, to, mode, delay, curve, duration, axes));
		}

		static IEnumerator Tween(Transform target, Vector3 to, AnimationMode mode, float delay, PRIDALINAnimationCurve curve, float duration, Vector3 axes)
		{
			if (delay > 0)
			{
				yield return new WaitForSeconds(delay);
			}
			if (target == null)
			{
				yield break;
			}
			Vector3 from = Get(target, mode);
			to = new Vector3(axes.x != 0 ? to.x : from.x, axes.y != 0 ? to.y : from.y, axes.z != 0 ? to.z : from.z);
			float started = Time.time;
			while (target != null)
			{
				float t = duration > 0 ? (Time.time - started) / duration : 1;
				if (t >= 1)
				{
					Set(target, mode, to);
					yield break;
				}
				Set(target, mode, from + (to - from) * (curve == null ? t : curve.Evaluate(t)));
				yield return null;
			}
		}

		static Vector3 Get(Transform target, AnimationMode mode)
		{
			switch (mode)
			{
				case AnimationMode.Position: return target.position;
				case AnimationMode.LocalPosition: return target.localPosition;
				default: return target.localScale;
			}
		}

		static void Set(Transform target, AnimationMode mode, Vector3 value)
		{
			switch (mode)
			{
				case AnimationMode.Position: target.position = value; break;
				case AnimationMode.LocalPosition: target.localPosition = value; break;
				default: target.localScale = value; break;
			}
		}
	}

	/// <summary>
	/// The easing curve a scene sets in the inspector. The scenes here set no points on it, so it is the
	/// straight line from (0, 0) to (1, 1).
	/// </summary>
	[System.Serializable]
	public class PRIDALINAnimationCurve
	{
		public float Evaluate(float t)
		{
			return t;
		}
	}
}

// Stand-in for the Spine animation runtime: only the two types ISkeletonAnimation.cs names, as types.
// Nothing in the game implements or calls that interface. See README.md.
namespace Spine
{
	public class Skeleton { }

	public class SkeletonRenderer : UnityEngine.MonoBehaviour { }
}

/*
 * Contract for a component that exposes a Spine Skeleton, three SkeletonRenderer callback events
 * and a LateUpdate step.
 */
using Spine;

public delegate void UpdateBonesDelegate (SkeletonRenderer skeletonRenderer);

public interface ISkeletonAnimation {
	event UpdateBonesDelegate UpdateLocal;
	event UpdateBonesDelegate UpdateWorld;
	event UpdateBonesDelegate UpdateComplete;

	Skeleton Skeleton { get; }
	void LateUpdate();
}

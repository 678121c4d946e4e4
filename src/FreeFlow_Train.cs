using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The level's trains: finds one by its hash, resets them all, and runs a train along its drawn road.
/// </summary>
public class FreeFlow_Train : PRIDALINSingleton<FreeFlow_Train>
{
	/// <summary>World units a train covers per second along its road.</summary>
	const float TrainSpeed = 3;

	public FreeFlow_TrainData[] trainsData;
	public float roadWidthMultiplier = 1;

	void Awake()
	{
		// Each train's road template must exist before its first road piece is drawn.
		for (int i = 0; i < trainsData.Length; i++)
		{
			trainsData[i].Cache();
		}
	}

	public FreeFlow_TrainData Find(int hashID)
	{
		for (int i = 0; i < trainsData.Length; i++)
		{
			if (trainsData[i].GetHashID() == hashID)
			{
				return trainsData[i];
			}
		}
		return null;
	}

	/// <summary>Stops the trains' runs and hides them all.</summary>
	public void Reset()
	{
		StopAllCoroutines();
		for (int i = 0; i < trainsData.Length; i++)
		{
			trainsData[i].Reset();
			trainsData[i].m_isAnimating = false;
		}
	}

	/// <summary>
	/// Moves the train from its start cell through each Next to the target, turned along the road, then
	/// calls onDone and action.
	/// </summary>
	public void AnimateTrain(FreeFlow_TrainData data, Action onDone, Action action)
	{
		StartCoroutine(RunAlongRoad(data, onDone, action));
	}

	IEnumerator RunAlongRoad(FreeFlow_TrainData data, Action onDone, Action action)
	{
		Transform train = data.trainTransfrom;
		for (FreeFlow_Grid cell = data.startGrid; cell.Next != null; cell = cell.Next)
		{
			train.eulerAngles = new Vector3(0, 0, data.GetNextZAngle(cell));
			Vector3 target = cell.Next.GridTransform.position;
			target.z = train.position.z;
			while (train.position != target)
			{
				train.position = Vector3.MoveTowards(train.position, target, Time.deltaTime * TrainSpeed);
				yield return null;
			}
		}
		onDone();
		if (action != null)
		{
			action();
		}
	}
}

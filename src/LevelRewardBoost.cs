/*
 * Reward subclass whose only change from the base is reporting ObjectType.BoostLevel as its Type.
 */
using System;
using UnityEngine;

[Serializable]
public class LevelRewardBoost : LevelRewardObject
{
	public override ObjectType Type
	{
		get { return ObjectType.BoostLevel; }
	}
}

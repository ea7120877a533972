/*
 * Reward subclass that overrides Type to report ObjectType.Multiplier and adds no data of its own.
 */
using System;
using UnityEngine;

[Serializable]
public class LevelRewardMultiplier : LevelRewardObject
{
	public override ObjectType Type
	{
		get { return ObjectType.Multiplier; }
	}
}

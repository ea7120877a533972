/*
 * Reward subclass that overrides Type to report ObjectType.CollectedSoulValue instead of the base
 * None.
 */
using System;
using UnityEngine;

[Serializable]
public class LevelRewardCollectedSoulValue : LevelRewardObject
{
	public override ObjectType Type
	{
		get { return ObjectType.CollectedSoulValue; }
	}
}

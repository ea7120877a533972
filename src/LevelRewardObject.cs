/*
 * Base reward class carrying only a virtual Type tag that subclasses override; plain instances
 * report None.
 */
using System;
using UnityEngine;

[Serializable]
public class LevelRewardObject
{
	[Serializable]
	public enum ObjectType
	{
		None,
		BoostLevel,
		PickUp,
		Multiplier,
		CollectedSoulValue,
		Gems
	}
	
	public virtual ObjectType Type
	{
		get { return ObjectType.None; }
	}
}

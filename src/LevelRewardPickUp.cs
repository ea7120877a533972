/*
 * Pickup reward that stores the PickUpType passed to its constructor and reports ObjectType.PickUp
 * as its Type.
 */
using System;
using UnityEngine;

[Serializable]
public class LevelRewardPickUp : LevelRewardObject {
	
	private PickUpType mPickupType;
	
	public LevelRewardPickUp(PickUpType iTargetType)
	{
		mPickupType = iTargetType;
	}

	public override ObjectType Type
	{
		get { return ObjectType.PickUp; }
	}

	public virtual PickUpType PickupType {
		get {
			// A stored value of None is treated as not initialized: it logs an error but still
			// returns None instead of throwing.
			if (mPickupType == PickUpType.None)
				Debug.LogError("Access to Not Initialized LevelRewardPickUp");
			return mPickupType;
		}
	}
}

using System;

[Serializable]
public enum PickUpType
{
	None,
	Magnet,
	Shild,
	RunNoLimit
}

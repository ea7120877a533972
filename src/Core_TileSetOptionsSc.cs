/*
 * Unity component that holds only one public, serialized float field named Length.
 */
using System;
using UnityEngine;

[Serializable]
public class Core_TileSetOptionsSc : UnityEngine.MonoBehaviour
{

	public float Length;
}

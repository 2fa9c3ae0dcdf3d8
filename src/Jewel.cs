/*
 * Serializable record of one jewel's type, board position and power value.
 */
using UnityEngine;
[System.Serializable]
public class Jewel
{
	public int JewelType;
	public Vector2 Position;
	public int JewelPower;
}

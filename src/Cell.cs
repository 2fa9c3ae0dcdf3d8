/*
 * Serializable record of one board cell's type, position, effect and count.
 */
using UnityEngine;
[System.Serializable]
public class Cell 
{
	public int CellType;
	public Vector2 CellPosition;
	public int CellEffect;
    public int bejeweledCount;
}

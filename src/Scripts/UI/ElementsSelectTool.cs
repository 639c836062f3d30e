/*
 * Declares tower element kinds, buff position kinds for element pairs, and a per-element record
 * tying a scene object to its matrix position and grid cell.
 */
using UnityEngine;

public enum TowerType
{
	eInvalid = -1,
	eBurn = 0,
	eMaimed = 1,
	ePoison = 2,
}

public enum ElementsBuffPosType
{
	eInvalid = -1,
	eBurnMaimed = 2,
	eMaimedPoison = 3,
	ePoisonBurn = 4,
}

public class ElementInfo
{
    public GameObject objInst;
	public Vector2 matrixPos;
	public MaskGrid maskGrid;
}

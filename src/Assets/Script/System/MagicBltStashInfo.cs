/*
 * A serializable value record whose defaults are both flags on, hpBase 1 and maxLv 60.
 */
using System;

[Serializable]
public class MagicBltStashInfo
{
	public int magicBase;

	public int magicVal;

	public int magicLevel;

	public int maxLvExtra;

	public bool isEnable = true;

	public bool isRestoreEnable = true;

	public int hpBase = 1;

	public int maxLv = 60;
}

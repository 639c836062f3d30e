/*
 * A carnival bomb that detonates by itself after bombTime seconds, or earlier when clicked.
 * Detonation removes the bomb and hides any coin in a neighboring cell, lowering
 * CarnivalScene.coinsCount once per coin.
 */
using UnityEngine;
using System.Collections;

public class CarnivalBombItem : GridBase
{
    public int num = 0;
    public float bombTime = 3f;

	public CarnivalBombItem()
	{
	}

    protected override void Start()
    {
        base.Start();
        StartCoroutine(CountDown(bombTime));
    }

    public override void OnLeftClick()
    {
        SkillFxManager.BombExplosion(this.transform.localPosition);

        RemoveOccupancy();

        NGUITools.Destroy(this.gameObject);

        //clear around coins
        int row = (int)matrixPos.x;
        int col = (int)matrixPos.y;
        // Each row of GameMacro.neighbors is a row and column offset from the bomb's cell.
        for (int i = 0; i < GameMacro.neighbors.GetLength(0); i++)
        {
            int nr = row + GameMacro.neighbors[i, 0];
            int nc = col + GameMacro.neighbors[i, 1];
            // GameObject.Find returns only active objects, so a coin already hidden is not found
            // and counted again.
            GameObject tempObj = GameObject.Find("coin_" + nr.ToString() + nc.ToString());
            if(tempObj != null)
            {
                tempObj.SetActive(false);
                CarnivalScene.coinsCount--;
            }
        }
    }

    public override void OnRightClick()
    {
      
    }

    protected IEnumerator CountDown(float duration)
    {
        yield return new WaitForSeconds(duration);
        // The timed detonation reuses the click handler, so both paths behave the same.
        OnLeftClick();
        yield return 0;
    }
}

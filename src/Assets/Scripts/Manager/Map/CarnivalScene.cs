/*
 * Runs a timed coin-grab round on a grid. Start plays a ticking sound, builds the cells and
 * records the start time. InitGrids puts bombs with staggered timers into up to three separate
 * thirds of the cells and a coin on each remaining cell, counting the coins in the static
 * coinsCount. Update shows the whole seconds left. Once ten seconds pass or no coins remain, it
 * stops the tick, switches to the main scene and resets the count.
 */
using UnityEngine;
using System.Collections.Generic;

public class CarnivalScene : SceneBase<CarnivalScene>
{
    public UILabel leftTime;
    /// <summary>
    /// Round length in seconds, compared in Update against Time.time minus startTime.
    /// </summary>
    protected float durationTime = 10f;
    protected float startTime;
    protected bool isStart = false;
    /// <summary>
    /// Static tally of the coins placed. Update ends the round when it is zero or below and then
    /// sets it back to 0.
    /// </summary>
    public static int coinsCount = 0;
    private AudioSource tiktokSound;

    protected void MakeCoins(int row, int col)
    {
        GameObject prefab = Resources.Load(GameData.GetBattlePrefabPath("coin_item"), typeof(GameObject)) as GameObject;
        if (prefab != null)
        {
            // matrixPos is set on the loaded prefab itself, before Instantiate, not on the new
            // instance.
            prefab.GetComponent<CarnivalCoinItem>().matrixPos = new Vector2(row, col);

            GameObject instance = GameObject.Instantiate(prefab) as GameObject;
            if (instance != null)
            {
                // The name joins the row and column digits; for example, row 2, column 3 gives
                // coin_23.
                instance.name = "coin_" + row.ToString() + col.ToString();
                CarnivalCoinItem item = instance.GetComponent<CarnivalCoinItem>();
                if (item != null)
                {
                    // Each coin carries num 5 and each bomb num 10, and SetOccupancy is called
                    // only after these fields are set.
                    item.num = 5;
                    item.SetOccupancy();
                }

                instance.transform.parent = GameData.GetLayerByName("battleLayer2").transform;
                instance.transform.localPosition = MaskGrid.Det2Pos(row, col);
                instance.transform.localScale = new Vector3(0.5f, 0.5f, 1);
                instance.SetActive(true);
            }
        }
    }

    protected void MakeBombs(int row, int col, float bombTime)
    {
        GameObject prefab = Resources.Load(GameData.GetBattlePrefabPath("bomb_item"), typeof(GameObject)) as GameObject;
        if (prefab != null)
        {
            prefab.GetComponent<CarnivalBombItem>().matrixPos = new Vector2(row, col);

            GameObject instance = GameObject.Instantiate(prefab) as GameObject;
            if (instance != null)
            {
                instance.name = "bomb_" + row.ToString() + col.ToString();
                UISprite sprite = instance.GetComponent<UISprite>();
                if (sprite != null)
                {
                    sprite.spriteName = "bomb";
                }

                CarnivalBombItem item = instance.GetComponent<CarnivalBombItem>();
                if (item != null)
                {
                    item.num = 10;
                    // bombTime comes from InitGrids: 4 for the first bomb placed and one more
                    // second for each later bomb.
                    item.bombTime = bombTime;
                    item.SetOccupancy();
                }

                instance.transform.parent = GameData.GetLayerByName("battleLayer2").transform;
                instance.transform.localPosition = MaskGrid.Det2Pos(row, col);
                instance.transform.localScale = Vector3.one;
                instance.SetActive(true);
            }
        }
    }

    protected override void InitGrids()
    {
        // Passing zero for both entry and exit flags cell (0,0) and its in-bounds neighbours as
        // blocked.
        InitGridList(Vector2.zero, Vector2.zero);
        GameObject prefab = Resources.Load(GameData.GetBattlePrefabPath("grid"), typeof(GameObject)) as GameObject;
        GameObject battlelayer0 = battleLayer0.gameObject;

        int bombsCount = 3;
        float globalBombTime = 4;
        List<Vector2> allPos = new List<Vector2>();

        for (int i = 0; i < GameMacro.gridRows; i++)
        {
            int endIndex = GameData.GetColumnEndNumByRow(i);
            int startIndex = GameData.GetColumnStartNumByRow(i);

            for (int j = startIndex; j < endIndex; j++)
            {
                GameObject instance = GameObject.Instantiate(prefab) as GameObject;
                instance.name = "grid_" + i.ToString() + j.ToString();
                instance.transform.parent = battlelayer0.transform;
                instance.transform.localPosition = MaskGrid.Det2Pos(i, j, 0);
                instance.transform.localScale = Vector3.one;

                UISprite sprite = instance.GetComponent<UISprite>();
                sprite.depth = i;

                if (sprite != null)
                {
                    string spriteName = "map_002_opened_" + string.Format("{0:D3}", UnityEngine.Random.Range(1, 12));
                    sprite.spriteName = spriteName;
                }

                Vector2 curGridPos = new Vector2(i, j);
                allPos.Add(curGridPos);

                //为每一个格子绑定坐标
                TileGrid tileGrid = instance.GetComponent<TileGrid>();
                if (tileGrid != null)
                {
                    tileGrid.MatrixPos = curGridPos;
                }
            }
        }

        //生成炸弹
        for (int i = 0; i < bombsCount; i++)
        {
            // Splits the cell list into three nearly equal slices and picks one random cell in the
            // current slice.
            int startIndex = allPos.Count * i / bombsCount;
            int endIndex = allPos.Count * (i + 1) / bombsCount;
            int item = UnityEngine.Random.Range(startIndex, endIndex);
            float rand = UnityEngine.Random.Range(0, 1.0f);
            // Each slice gets a bomb with a 95% chance. When a slice is skipped, globalBombTime
            // does not advance and that cell stays available for a coin.
            if (rand < 0.95f)
            {
                MakeBombs((int)allPos[item].x, (int)allPos[item].y, globalBombTime);
                globalBombTime += 1;
                // Removing the bomb cell shrinks allPos, so the next slice bounds use the reduced
                // count. For example, 25 cells give [0,8), then 24 give [8,16), then 23 give
                // [15,23).
                allPos.RemoveAt(item);
            }
        }

        //为剩余的格子生成金币
        for (int i = 0; i < allPos.Count; i++)
        {
            MakeCoins((int)allPos[i].x, (int)allPos[i].y);
            coinsCount++;
        }
    }

    protected override void Awake()
    {
        base.Awake();
        Singleton2Mono<CarnivalScene>.SetIntance(this);
    }

    protected override void Start()
    {
        base.Start();
        tiktokSound = Singleton2Mono<AudioManager>.GetInstance().PlayTiktok();

        GameMacro.SetGrids(5, 5);
        GridBase.InitGridUsedList();
        MaskControl.instance.ResetEx(false);
        InitMap();
        InitGrids();
        startTime = Time.time;
        isStart = true;
    }

    protected override void Update()
    {
        if (isStart)
        {
            // The round ends either when the timer runs out or when coinsCount reaches zero.
            if (Time.time - startTime >= durationTime || coinsCount <= 0)
            {
                if (tiktokSound != null)
                {
                    NGUITools.Destroy(tiktokSound.gameObject);
                }

                // The current scene is hidden before ChangeScene and the new GameData.curScene is
                // shown after it. Clearing isStart then keeps this branch from running again.
                GameData.curScene.SetActive(false);
                GameData.ChangeScene(SceneType.eMain);
                GameData.curScene.SetActive(true);
                isStart = false;
                coinsCount = 0;
            }
            else
            {
                float rest = durationTime - (Time.time - startTime);
                if (leftTime != null)
                {
                    // CeilToInt rounds up, so 3.2 seconds left shows as 4.
                    leftTime.text = Mathf.CeilToInt(rest).ToString();
                }
                Debug.Log("time rest =>" + rest);
            }
        }

        // base.Update runs every frame, after the round check.
        base.Update();
    }

}

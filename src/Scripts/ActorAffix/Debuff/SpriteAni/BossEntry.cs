/*
 * Runs the boss-level entry object. Start registers it as currentBossEntry, plays the
 * floor-breaking sound and reveals fxObj after one second. Clicking it loads the next level, and
 * the object is destroyed and GameData.bossEntry cleared once the load completes.
 */
using UnityEngine;
using System.Collections;

public class BossEntry : MonoBehaviour {

	public GameObject fxObj;

    public static BossEntry currentBossEntry = null;

    void Awake() {
		// Hidden in Awake so fxObj stays off until DelayMethod turns it on one second after Start.
		fxObj.SetActive(false);
	}

    void Start()
    {
        currentBossEntry = this;

        Singleton2Mono<AudioManager>.GetInstance().PlayFloorBrokenSound();
        StartCoroutine(DelayMethod());
    }

	IEnumerator DelayMethod() {
		yield return new WaitForSeconds(1.0f);
		fxObj.SetActive(true);
	}

	void Disappear(int row, int col) {
        MaskControl.instance.OpenGrid(row, col);

        // Row goes into x and col into y, and this same vector is the key used for drowning,
        // terrain and the usable-grid list.
        Vector2 pos = new Vector2(row, col);
		DisappearinglScene.DrownItems(pos);

		InteractivePool.GenerateTerrain(pos, TerrainType.eChasm, true);
		GameData.usableGridList.Remove(pos);
	}

	void OnClick()
	{
        DiabloScene.GotoLevel(GameData.GetCurrentLevel() + 1, () => {
            NGUITools.Destroy(gameObject);
            GameData.bossEntry = null;
        });
	}
}

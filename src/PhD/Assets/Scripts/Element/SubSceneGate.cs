/*
 * Exit gate inside a common or arena sub-scene. Update opens it once the current sub-scene reports
 * completion. A click then returns to the main scene, replays the entry door animation and shows
 * the boss entry again.
 */
using UnityEngine;

public class SubSceneGate : MonoBehaviour
{
    // 底图
    public UISprite sprite;

    public MutiSpriteAnimation spriteAni;

    bool isOpened;

    void Update()
    {
        // Polls every frame until the gate opens; in other scene types it never opens.
        if (!isOpened)
        {
            if ((GameData.curSceneType == SceneType.eSubCommon && SubScene.IsCompleted()) || (GameData.curSceneType == SceneType.eSubArena && ArenaScene.IsCompleted()))
            {
                isOpened = true;
                spriteAni.PlayAtSheetIndex(0);
                Singleton2Mono<AudioManager>.GetInstance().PlayUnlockSubDungeonDoor();
            }            
        }        
    }

    void OnClick()
    {
        OnMainSceneGateClick();
    }

    public void OnMainSceneGateClick()
    {
        // For any scene type other than eSubCommon and eSubArena this check passes.
        if ((GameData.curSceneType == SceneType.eSubCommon && !SubScene.IsCompleted())
            || (GameData.curSceneType == SceneType.eSubArena && !ArenaScene.IsCompleted()))
        {
            Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
            CommonTooltip.Instance.ShowToast(Localization.Get("at_must_kill_all_monster"), 3.0f);
            return;
        }

        SubScene.UninitWork();

        // curScene is read again after ChangeScene, so the object activated is whatever
        // ChangeScene left in it.
        GameData.curScene.SetActive(false);
        GameData.ChangeScene(SceneType.eMain);        
        GameData.curScene.SetActive(true);
        SubSceneEntry.curEntry.spriteAni.PlayAtSheetIndex(1);
        Singleton2Mono<AudioManager>.GetInstance().PlayUnlockSubDungeonDoor();
        Singleton2Mono<AudioManager>.GetInstance().ResumeBGOutSubscene();

        if (GameData.bossEntry != null)
        {
            GameData.bossEntry.SetActive(true);
        }
    }
}

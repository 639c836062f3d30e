/*
 * Handles the door in the main level that leads into a side area. A click is dispatched by
 * SubSceneType to a coroutine that unlocks the door, waits one second, and then builds the common
 * sub-scene, queues the arena conversation or swaps in the carnival scene. Unlocking goes through
 * CheckIsHasKey, which uses the shared GameData.isSubSceneLocked flag and key count, so each
 * coroutine proceeds only on the click that actually unlocks. Start stores the instance in
 * curEntry, which SubSceneGate uses to replay the door animation on return.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SubSceneEntry : MonoBehaviour
{
    public SubSceneType type = SubSceneType.eCommon;

    // 底图
    public UISprite sprite;

    public MutiSpriteAnimation spriteAni;

    public bool isCanOpened;

    /// <summary>
    /// Set after the common or arena sub-scene has been entered; further clicks then only play the
    /// wrong sound.
    /// </summary>
    bool hasEnter;

    public static SubSceneEntry curEntry;

    public GameObject bindObect;

    // Use this for initialization
    protected void Start()
    {
        curEntry = this;
        isCanOpened = true;
    }

    /// <summary>
    /// eTurnOver calls an empty handler, so that type does nothing on click.
    /// </summary>
    void OnClick()
    {        
        switch (type)
        {
            case SubSceneType.eCommon:
            {
                StartCoroutine(OnSubSceneGateClick());
                break;
            }
            case SubSceneType.eArena:
            {
                StartCoroutine(OnArenaSceneGateClick());
                break;
            }            
            case SubSceneType.eCarnival:
            {
                StartCoroutine(OnCarnivalSceneGateClick());
                break;
            }
            case SubSceneType.eTurnOver:
            {
                OnTurnOverSceneGateClick();
                break;
            }
        }
    }

    /// <summary>
    /// Returns true only when the door was locked and is unlocked by this call; if
    /// GameData.isSubSceneLocked is already false it returns false and the calling coroutine stops.
    /// Example: userKeys 1, not forced, leaves userKeys 0 and returns true; userKeys 0 shows the
    /// toast and returns false.
    /// </summary>
    protected bool CheckIsHasKey(bool isForceOpen)
    {
        // 开锁
        if (GameData.isSubSceneLocked)
        {
            if (!isForceOpen && GameData.userKeys <= 0)
            {
                Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
                CommonTooltip.Instance.ShowToast(Localization.Get("at_not_enough_key"), 3.0f);
                return false;
            }
            else
            {
                Singleton2Mono<AudioManager>.GetInstance().PlayUnlockSubDungeonDoor();
                if (!isForceOpen)
                {
                    GameData.userKeys--;
                }
                if (bindObect != null)
                {
                    bindObect.SetActive(true);
                }
                // Arena doors skip the opening sprite animation.
                if(type != SubSceneType.eArena)
                {
                    spriteAni.PlayAtSheetIndex(0);
                }                
                GameData.isSubSceneLocked = false;
                return true;
            }
        }
        return false;
    }

    public IEnumerator OnSubSceneGateClick(bool isForceOpen = false)
    {
        if (!MonsterBase.isRoundCompleted || !Hero.isRoundCompleted)
        {
            yield break;
        }

        if (hasEnter)
        {
            Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
            yield break;
        }

        if (CheckIsHasKey(isForceOpen))
        {
            yield return new WaitForSeconds(1.0f);
            SubScene.GenerateSubScene();
            // The boss entry stays hidden while the player is inside the sub-scene; SubSceneGate
            // shows it again on return.
            if (GameData.bossEntry != null)
            {
                GameData.bossEntry.SetActive(false);
            }
            hasEnter = true;
            isCanOpened = false;
            if (bindObect != null)
            {
                bindObect.SetActive(false);
            }
            yield break;
        }
        
    }

    public IEnumerator OnArenaSceneGateClick()
    {
        if(!MonsterBase.isRoundCompleted || !Hero.isRoundCompleted)
        {
            yield break;
        }

        if(hasEnter)
        {
            Singleton2Mono<AudioManager>.GetInstance().PlayWrong();
            yield break;
        }

        if(CheckIsHasKey(false))
        {
            yield return new WaitForSeconds(1.0f);
            // A stored arena event seen exactly once is advanced to 2 and saved. In every other
            // case, including a null lookup, a fresh non-random "Arena" conversation with npc
            // "Npc" is dispatched instead.
            EventAttribute attr = GameData.GetEventByType(QuestEventType.eArenaOnce);
            if (attr != null && attr.isAppearedOnce == 1)
            {
                attr.isAppearedOnce++;
                attr.UpdateDataToDb();
            }
            else
            {
                attr = new EventAttribute();
                attr.npcName = "Npc";
                attr.conversationName = "Arena";
                attr.isInSubScene = false;
                attr.isRandom = false;
            }
            EventDispatcher.AddEvent(attr, 1);
            hasEnter = true;
        }        
    }

    public IEnumerator OnCarnivalSceneGateClick()
    {
        if (!MonsterBase.isRoundCompleted || !Hero.isRoundCompleted)
        {
            yield break;
        }

        // Once isCarnivalSceneShowed is true, clicks do nothing and no key is spent.
        if (GameData.isCarnivalSceneShowed)
        {
            yield break;
        }

        if (CheckIsHasKey(false))
        {
            yield return new WaitForSeconds(1.0f);
            GameObject objCity = Resources.Load(GameData.GetRootPrefabPath("carnival_scene")) as GameObject;
            if (objCity != null)
            {
                GameObject objRoot = GameObject.Find("UI Root");
                if(objRoot != null)
                {
                    // The main UI root is stored as curScene and hidden before the carnival scene
                    // is shown.
                    GameData.curScene = objRoot;
                    objRoot.SetActive(false);                    
                    GL.Clear(true, true, Color.black);
                    // An existing carnival instance is reactivated rather than instantiated again,
                    // so this path registers at most one under eSubCarnival.
                    if (!GameData.IsSceneExist(SceneType.eSubCarnival))
                    {
                        GameObject objInstance = Instantiate(objCity);
                        GameData.AddScene(SceneType.eSubCarnival, objInstance);
                    }
                    else
                    {
                        GameData.FindScene(SceneType.eSubCarnival).scene.SetActive(true);
                    }
                    GameData.ChangeScene(SceneType.eSubCarnival);
                    GameData.isCarnivalSceneShowed = true;
                    // bindObect is destroyed here, while the common sub-scene path only
                    // deactivates it.
                    NGUITools.Destroy(bindObect);
                }                
            }            
        }
    }

    public void OnTurnOverSceneGateClick()
    {

    }
}

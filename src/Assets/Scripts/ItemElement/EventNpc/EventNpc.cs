/*
 * An NPC that raises its event once after it appears. It waits until the hero and monster rounds
 * have both finished and the hero is still alive, then hands eventAttr to EventDispatcher with the
 * NPC's position.
 */
using UnityEngine;
using System.Collections;

public class EventNpc : GridBase 
{
    public EventAttribute eventAttr;
    protected bool isAppeared = false;

	public EventNpc()
	{
	}

    protected override void Start()
    {
        base.Start();
        if (Hero.GetCurHero().IsAlive())
        {
            if (eventAttr != null && !isAppeared)
            {
                StartCoroutine(ShowEventDlg());
                // Set straight after starting the coroutine, so a second Start cannot queue the
                // event twice.
                isAppeared = true;
            }            
        }
        UpdateGrids();
    }

    protected IEnumerator ShowEventDlg()
    {
        yield return new WaitForSeconds(0.2f);
        // Polls once per frame; a non-instruction value such as 1 makes Unity resume on the next
        // frame.
        while (!MonsterBase.isRoundCompleted || !Hero.isRoundCompleted)
        {
            yield return 1;
        }

        // The hero may have died while the rounds finished, so this is checked again before the
        // dialog opens.
        if (Hero.GetCurHero().state != ActorState.eDied)
        {
            EventDispatcher.CurNpcPos = this.transform.localPosition;
            EventDispatcher.AddEvent(eventAttr, 1);
            Singleton2Mono<AudioManager>.GetInstance().PlayPopAlertView();
        }
    }

    public override void OnLeftClick()
    {
        
    }

    public override void OnRightClick()
    {
        CommonTooltip.Instance.ShowToast(Localization.Get("at_happened_adventure"), 3.0f, false);
    }

    public override void OnCursorOn()
    {
        CustomCursor.Instance.Type = CustomCursorType.eTask;
    }
}

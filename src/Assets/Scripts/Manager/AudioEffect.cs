using UnityEngine;

/// <summary>
/// 循环音效: with pauseWhenGameOver the sound stops once the hero has died.
/// </summary>
public class AudioEffect : MonoBehaviour
{
    public bool pauseWhenGameOver = false;

    protected void Update()
    {
        if (pauseWhenGameOver && Hero.GetCurHero() != null && Hero.GetCurHero().state == ActorState.eDied)
        {
            GetComponent<AudioSource>().Stop();
        }
    }
}

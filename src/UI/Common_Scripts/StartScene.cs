/*
 * Plays the start splash: a video logo image for six seconds, then each logo tween in turn, then
 * loads the cartoon scene or, once the cartoon has been shown, the logo scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class StartScene : MonoBehaviour {
	public float stayDuration = 2f;
	public TweenAlpha[] logos;
    private GameObject RawImage_Video_Logo;

	public TweenAlpha[] Logos{
		get{return logos;}
	}

    void Awake()
	{
        RawImage_Video_Logo = GameObject.Find("RawImage_Video_Logo");
        GameData.ChangeUIControlType(GameData.UIControlTypeFromLocal);
		// Every logo is hidden at wake-up so none appears before its turn in DelayMethod.
		for(int i = 0;i < Logos.Length;i++)
		{
			Logos[i].gameObject.SetActive(false);
		}
	}

	void Start () 
	{
		StartCoroutine(DelayMethod());
	}

	IEnumerator DelayMethod()
	{
        RawImage_Video_Logo.SetActive(true);
        yield return new WaitForSeconds(6);
        RawImage_Video_Logo.SetActive(false);
        yield return new WaitForSeconds(stayDuration);
		// Each logo fades in, holds for stayDuration and fades out, except the last, which stays.
		// Two logos lasting 1 s with stayDuration 2 take 6 + 2 + 4 + 3 = 15 s before loading.
		for(int i = 0;i < Logos.Length;i++)
		{
			Logos[i].gameObject.SetActive(true);
			Logos[i].PlayForward();
			yield return new WaitForSeconds(Logos[i].duration);
			yield return new WaitForSeconds(stayDuration);
			if(i != Logos.Length - 1)
			{
				Logos[i].PlayReverse();
				yield return new WaitForSeconds(Logos[i].duration);
			}
		}

        //cartoon already shown
        if (GameData.hasCartoonShowed)
        {
            yield return SceneManager.LoadSceneAsync(GameData.GetGameLogoLevelName());
        }
        else
        {
            yield return SceneManager.LoadSceneAsync(GameData.GetCartoonLevelName());
        }
    }
}

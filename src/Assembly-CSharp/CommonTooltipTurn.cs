/*
 * Popup that turns a selected prop into either HP or MP for the current hero. Begin stores the
 * PropUI, places the popup by the prop's index, shows both transfer amounts and plays the open
 * tween, so it must run before either click handler. Each click restores the hero, hides the prop,
 * clears the prop selection and counts one used prop.
 */
using UnityEngine;

public class CommonTooltipTurn : MonoBehaviour
{
	public UILabel hpLabel;
	public UILabel mpLabel;
	public UIPlayTween playTween;
	public GameObject propTurnObj;
	private PropUI propUI;

	public void Begin(PropUI prop)
	{
		propUI = prop;
		// The x offset moves 38 units left per index, so propIndex 2 gives -70 - 76 = -146.
		propTurnObj.transform.localPosition = new Vector3(-70 + prop.propIndex * -38, -104f, 0);
        gameObject.SetActive(true);
		hpLabel.text = prop.propAttr.transferHP.ToString();
		mpLabel.text = prop.propAttr.transferMP.ToString();
        playTween.Play(true);
    }

	public void OnHpTransferClick()
	{
		Hero hero = Hero.GetCurHero();
        Debug.Log("Blood");
        hero.RestoreHp(propUI.propAttr.transferHP);
		propUI.gameObject.SetActive(false);
		PropUI.ClearSelectProp();
		DataStatistics.data.usedProps++;
	}

	public void OnMpTransferClick()
	{
		Hero hero = Hero.GetCurHero();
		Debug.Log("Magic");
		hero.RestoreMagic(propUI.propAttr.transferMP);
		propUI.gameObject.SetActive(false);
		PropUI.ClearSelectProp();
		DataStatistics.data.usedProps++;
	}
}

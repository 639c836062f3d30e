/*
 * Keeps one static info button and the monster it refers to; Start stores and hides the button, so
 * the static show and click calls need it to have run first.
 */
using UnityEngine;

public class NewInfoManager : MonoBehaviour
{
	protected static GameObject infoBtn; 
	protected static MonsterBase monsterInfo;
	
	// Use this for initialization
	void Start () 
	{
		infoBtn = this.gameObject;	
		infoBtn.SetActive(false);
	}
	
	public static void SetMonster(MonsterBase monster)
	{
		monsterInfo = monster;
	}
	
	public static void DisplayNewInfo(MonsterBase monster = null)
	{
		if (monster != null)
		{
			SetMonster(monster);
		}
		
		infoBtn.SetActive(true);
	}
	
	public static void HideNewInfo()
	{
		SetMonster(null);
		
		if (infoBtn != null)
		{
			infoBtn.SetActive(false);
		}
	}
	
	void OnClick()
	{
		HideNewInfo();
	}
	
	public static void TriggerClick()
	{
		infoBtn.GetComponent<NewInfoManager>().OnClick();
	}
}

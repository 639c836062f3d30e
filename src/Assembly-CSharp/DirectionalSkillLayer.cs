/*
 * While a directional skill is being aimed, moves the chosen grid objects into the "battleLayer21"
 * layer above a mask, then moves them back. BeginDirection records each object's scale, changes
 * its parent and notifies FxRenderAdjust children. EndDirection undoes this in the same index
 * order and restarts each monster's info display. isBeiginning ignores a second Begin until End
 * runs. Only one original layer is kept, so all objects return to that layer.
 */
using System.Collections.Generic;
using UnityEngine;

public class DirectionalSkillLayer : MonoBehaviour
{
	public UISprite maskSprite;
	public UIPanel layerPanel;
	private bool isBeiginning;
	private List<GridBase> gridList;
	private GameObject originLayer;
	private List<Vector3> originScale = new List<Vector3>();
	private DirectionLayerSkillType mCurrentType;

	public DirectionLayerSkillType GetCurrentType()
	{
		return mCurrentType;
	}

	private void Start()
	{
		maskSprite.gameObject.SetActive(false);
	}

	public void BeginDirection(List<Monster> grids, string orginLayerName, DirectionLayerSkillType type)
	{
		List<GridBase> tmp = new List<GridBase>();
		for (int i = 0; i < grids.Count; i++)
		{
			// Monsters stop their animations before they are moved.
			grids[i].StopAllAnim();
			tmp.Add(grids[i]);
		}
		BeginDirection(tmp, orginLayerName, type);
	}

	public void BeginDirection(List<GridBase> grids, string orginLayerName, DirectionLayerSkillType type)
	{
		if (!isBeiginning)
		{
			maskSprite.gameObject.SetActive(true);
			mCurrentType = type;
			isBeiginning = true;
			originScale.Clear();
			// A null or empty list still shows the mask and sets the flag, so EndDirection is
			// still needed to hide the mask.
			if (grids == null || grids.Count == 0)
			{
				return;
			}
			GameObject destLayer = GameData.GetLayerByName("battleLayer21");
			originLayer = GameData.GetLayerByName(orginLayerName);
			for (int i = 0; i < grids.Count; i++)
			{
				GridBase grid = grids[i];
				originScale.Add(grid.transform.localScale);
				// Setting transform.parent keeps the world position, so the local position and
				// scale are saved and set again to keep the same local values under the new
				// parent.
				Vector3 vec = grid.transform.localPosition;
				grid.transform.parent = destLayer.transform;
				grid.transform.localPosition = vec;
				grid.transform.localScale = originScale[i];
				SendChangePanelMessage(grid.transform);
			}
			gridList = grids;
			// Turning the panel off and on again re-runs its disable and enable handling with the
			// moved objects attached.
			layerPanel.gameObject.SetActive(false);
			layerPanel.gameObject.SetActive(true);
		}
	}

	private void SendChangePanelMessage(Transform trans)
	{
		foreach (Transform child in trans)
		{
			// Only direct children are checked for FxRenderAdjust; deeper descendants are not
			// notified.
			FxRenderAdjust fx = child.gameObject.GetComponent<FxRenderAdjust>();
			if (fx != null)
			{
				fx.OnPanelChanged();
			}
		}
	}

	public void EndDirection()
	{
		if (isBeiginning)
		{
			maskSprite.gameObject.SetActive(false);
			isBeiginning = false;
			mCurrentType = DirectionLayerSkillType.eNone;
			if (gridList == null || gridList.Count == 0)
			{
				return;
			}
			
			GameObject destLayer = originLayer;
			for (int i = 0; i < gridList.Count; i++)
			{
				GridBase grid = gridList[i];
				Vector3 vec = grid.transform.localPosition;
				grid.transform.parent = destLayer.transform;
				grid.transform.localPosition = vec;
				// originScale[i] pairs with gridList[i], so both lists must keep the order they
				// had in BeginDirection.
				grid.transform.localScale = originScale[i];
				SendChangePanelMessage(grid.transform);
			}
			destLayer.gameObject.SetActive(false);
			destLayer.gameObject.SetActive(true);
			for (int i = 0; i < gridList.Count; i++)
			{
				GridBase grid = gridList[i];
				Monster monster = grid as Monster;
				if (monster != null)
				{
					// The coroutine runs on the monster itself, so it keeps running after this
					// layer's state is reset.
					monster.StartCoroutine(monster.PlayInfoShow(false));
				}
			}
			gridList = null;
		}
	}

	public bool IsSkillLayerActiving()
	{
		return isBeiginning;
	}
}

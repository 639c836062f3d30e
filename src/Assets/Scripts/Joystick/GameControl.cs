/*
 * Per-frame gamepad input hub kept as one persistent instance. In joystick mode, each Update fills
 * a control-to-value table that panels read through GetButtonDown, then passes input only to the
 * last panel in a list sorted by priority and registration time. Held axes act as repeated presses
 * throttled by axisInputDuration. In mouse/keyboard mode it only forwards hot-key handling to the
 * common tooltip. Panels enter and leave the list through RegistPanel and UnRegistPanel, as
 * TutorialTip does on enable and disable.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One entry in the panel list; insertTime orders panels that share a priority.
/// </summary>
class JoyStickPanelInfo
{
    public IJoyStickPanel panel;
    public float insertTime;
    public JoyStickPanelPriority priority;
}

public class GameControl : MonoBehaviour
{
	/// <summary>
	/// Minimum seconds between two presses reported from one held axis.
	/// </summary>
	public float axisInputDuration = 1f;
	
	private static GameControl mInstance = null;
	private List<JoyStickPanelInfo> mPanelList = new List<JoyStickPanelInfo>();
	/// <summary>
	/// Per-frame value for each control: 1 or 0 for buttons, the raw axis value for an axis on a
	/// frame it fires, otherwise 0. A key must be seeded in Awake before GetButtonDown reads it.
	/// </summary>
	private Dictionary<string, float> mKeyDownDic = new Dictionary<string, float>();
    /// <summary>
    /// Time each axis last fired, or 0 while the axis is at rest.
    /// </summary>
    private Dictionary<string, float> mAxisInputTimeDic = new Dictionary<string, float>();
	
	#region Public Func
	
	public static GameControl GetInstance()
	{
		return mInstance;
	}
	
	#endregion

	#region Method
	
    private void Awake()
    {
        // The first instance survives scene loads and any later one destroys its own GameObject at
        // once.
        if (mInstance == null)
        {
			mInstance = this;
			DontDestroyOnLoad(gameObject);

			mKeyDownDic[JoyStickControl.A] = 0f;
			mKeyDownDic[JoyStickControl.B] = 0f;
            mKeyDownDic[JoyStickControl.X] = 0f;
			mKeyDownDic[JoyStickControl.Y] = 0f;
			mKeyDownDic[JoyStickControl.Back] = 0f;
			mKeyDownDic[JoyStickControl.Start] = 0f;
			mKeyDownDic[JoyStickControl.LeftBumper] = 0f;
			mKeyDownDic[JoyStickControl.RightBumper] = 0f;
			mKeyDownDic[JoyStickControl.LeftStickPress] = 0f;
			mKeyDownDic[JoyStickControl.RightStickPress] = 0f;
			mKeyDownDic[JoyStickControl.LeftTrigger] = 0f;
			mKeyDownDic[JoyStickControl.RightTrigger] = 0f;
			mKeyDownDic[JoyStickControl.LeftStickX] = 0f;
			mKeyDownDic[JoyStickControl.LeftStickY] = 0f;
			mKeyDownDic[JoyStickControl.RightStickX] = 0f;
			mKeyDownDic[JoyStickControl.RightStickY] = 0f;
			mKeyDownDic[JoyStickControl.DPadX] = 0f;
			mKeyDownDic[JoyStickControl.DPadY] = 0f;

			mAxisInputTimeDic[JoyStickControl.LeftTrigger] = 0f;
			mAxisInputTimeDic[JoyStickControl.RightTrigger] = 0f;
			mAxisInputTimeDic[JoyStickControl.LeftStickX] = 0f;
			mAxisInputTimeDic[JoyStickControl.LeftStickY] = 0f;
			mAxisInputTimeDic[JoyStickControl.RightStickX] = 0f;
			mAxisInputTimeDic[JoyStickControl.RightStickY] = 0f;
			mAxisInputTimeDic[JoyStickControl.DPadX] = 0f;
			mAxisInputTimeDic[JoyStickControl.DPadY] = 0f;
        }
        else
        {
            DestroyImmediate(gameObject);
        }

    }

    void Update()
    {
        if (GameData.GetUIControlType() == UIControlType.eMouseKeyboard)
        {
            MouseControlKeyProcess();
        }
        else if (GameData.GetUIControlType() == UIControlType.eJoyStick)
        {
            JoyStickControlProcess();
        }
    }
	
	// 处理快捷键
	private void MouseControlKeyProcess()
	{
		if( CommonTooltip.GetInstance() != null )
		{
			CommonTooltip.GetInstance().ProcessHotKey();
		}
	}
	
	void ProcessAllKey(string key)
	{
        // GetButtonDown is true only on the frame the button goes down, so a held button reads 0
        // after that frame.
        mKeyDownDic[key] = Input.GetButtonDown(key) ? 1 : 0;
	}
	
	private void JoyStickControlProcess()
	{
		ProcessAllKey(JoyStickControl.A);
		ProcessAllKey(JoyStickControl.B);
		ProcessAllKey(JoyStickControl.X);
		ProcessAllKey(JoyStickControl.Y);
		ProcessAllKey(JoyStickControl.LeftBumper);
		ProcessAllKey(JoyStickControl.RightBumper);
		ProcessAllKey(JoyStickControl.Back);
		ProcessAllKey(JoyStickControl.Start);
		ProcessAllKey(JoyStickControl.LeftStickPress);
		ProcessAllKey(JoyStickControl.RightStickPress);

		// Axis values are zeroed every frame, so a non-zero value appears only on frames where
		// CheckAxisDown lets the axis fire.
		mKeyDownDic[JoyStickControl.LeftTrigger] = 0f;
		mKeyDownDic[JoyStickControl.RightTrigger]= 0f;
		mKeyDownDic[JoyStickControl.LeftStickX]= 0f;
		mKeyDownDic[JoyStickControl.LeftStickY]= 0f;
		mKeyDownDic[JoyStickControl.RightStickX]= 0f;
		mKeyDownDic[JoyStickControl.RightStickY]= 0f;
		mKeyDownDic[JoyStickControl.DPadX] = 0f;
		mKeyDownDic[JoyStickControl.DPadY] = 0f;
		
		CheckAxisDown(JoyStickControl.LeftTrigger);
		CheckAxisDown(JoyStickControl.RightTrigger);
		CheckAxisDown(JoyStickControl.LeftStickX);
		CheckAxisDown(JoyStickControl.LeftStickY);
		CheckAxisDown(JoyStickControl.RightStickX);
		CheckAxisDown(JoyStickControl.RightStickY);
		CheckAxisDown(JoyStickControl.DPadX);
		CheckAxisDown(JoyStickControl.DPadY);
		
		if(mPanelList.Count > 0)
		{
			// After the ascending sort, the last entry has the highest priority, and among equals
			// the latest registration. Only that panel receives input.
			JoyStickPanelInfo info = mPanelList[mPanelList.Count - 1];
			info.panel.ProcessJoyStickInput();
		}
	}
	
	private void CheckAxisDown(string key)
	{
		float val = 0f;
		if((val = Input.GetAxisRaw(key)) != 0f)
		{
			// With axisInputDuration 1 and a resting axis pushed at time 5.0, it fires and stamps
			// 5.0. It stays quiet at 5.5 and fires again at 6.1. While Time.time is at most
			// axisInputDuration, this gap check cannot pass.
			if(Time.time - mAxisInputTimeDic[key] > axisInputDuration)
			{
				mKeyDownDic[key] = val;
				mAxisInputTimeDic[key] = Time.time;
			}
		}
		else
		{
			// Releasing the axis clears the stamp, so the next push can fire without waiting out
			// the gap.
			mAxisInputTimeDic[key] = 0f;
		}
	}
	
	/// <summary>
	/// Reading a control not seeded in Awake throws KeyNotFoundException.
	/// </summary>
	public float GetButtonDown(string key)
	{
		return mKeyDownDic[key];
	}
	
	/// <summary>
	/// Registering a panel that is already listed refreshes its time and priority instead of adding
	/// a duplicate, which moves it to the top of its priority group.
	/// </summary>
	public void RegistPanel(IJoyStickPanel panel, JoyStickPanelPriority priority)
	{
		bool find = false;
		for(int i=0; i<mPanelList.Count; ++i)
		{
			if(mPanelList[i].panel == panel)
			{
				mPanelList[i].insertTime = Time.time;
				mPanelList[i].priority = priority;
				find = true;
				break;
			}
		}
		if(!find)
		{
			JoyStickPanelInfo info = new JoyStickPanelInfo();
			info.panel = panel;
			info.insertTime = Time.time;
			info.priority = priority;
			mPanelList.Add(info);
		}

		mPanelList.Sort(SortPanelList);
	}
	
	/// <summary>
	/// Only the first matching entry is removed; an unlisted panel is ignored.
	/// </summary>
	public void UnRegistPanel(IJoyStickPanel panel)
	{
		for(int i=0; i<mPanelList.Count; ++i)
		{
			if(mPanelList[i].panel == panel)
			{
				mPanelList.RemoveAt(i);
				break;
			}
		}
	}
	
	/// <summary>
	/// The sort is ascending by priority value, then by insertTime, so higher priorities and later
	/// registrations sort last.
	/// </summary>
	private static int SortPanelList(JoyStickPanelInfo a, JoyStickPanelInfo b)
	{
		if(a.priority == b.priority)
		{
			if(a.insertTime == b.insertTime)
			{
				return 0;
			}
			return a.insertTime < b.insertTime ? -1 : 1;
		}
		return a.priority < b.priority ? -1 : 1;
	}
	
	#endregion

    #region 电脑模拟遥感的逻辑
    /// <summary>
    /// Always returns false.
    /// </summary>
    public bool ProcessBattleBarJoyStickLogic()
    {
        return false;
    }
    #endregion
}

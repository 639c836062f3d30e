/*
 * Names gamepad buttons and axes as shared static strings, so callers can refer to one field
 * instead of repeating the literal text.
 */
using UnityEngine;

/// <summary>
/// 用于手柄控制键值获取
/// </summary>
public static class JoyStickControl {
	/// <summary>
	/// These are mutable static fields, not constants, so assigning one anywhere changes the name
	/// every later reader sees.
	/// </summary>
	public static string X = "X";
	public static string Y = "Y";
	
	public static string A = "A";
	public static string B = "B";
	
	public static string LeftTrigger = "Left Trigger";
	public static string RightTrigger = "Right Trigger";
	
	public static string LeftBumper = "Left Bumper";
	public static string RightBumper = "Right Bumper";
	
	public static string Back = "Back";
	public static string Guide = "Guide";
	
	public static string Start = "Start";
	public static string LeftStickPress = "Left Stick Press";
	
	public static string RightStickPress = "Right Stick Press";
	
	public static string DPadX = "Directional Pad X";
	public static string DPadY = "Directional Pad Y";
	
	public static string LeftStickX = "Left Stick X";
	public static string LeftStickY = "Left Stick Y";
	
	public static string RightStickX = "Right Stick X";
	public static string RightStickY = "Right Stick Y";
}

/*
 * Moves this object along a path from StartPos to EndPos with iTween and reports when the move is
 * done. It tells others through CheckEnd and through an OnPositionFxMoveEnd message sent to
 * bindObject. StartAnimation builds the path, picks a duration and starts the tween. The tween's
 * completion callback, OnMoveToEnd, then sets isEnd. The path's inner points come from the inner
 * keys of animationCurve: a key's time places a point along the straight line, and its value times
 * pointDistance pushes it sideways.
 */
using UnityEngine;

public class PositionFxBase : FxWorkBase
{
  public bool useSpeed;
  // 动画曲线
  public AnimationCurve animationCurve = new AnimationCurve(new Keyframe(0f, -1f, 0f, 1f), new Keyframe(1f, 1f, 1f, 0f));
  // 点的距离
  public float pointDistance = 5f;
  // 动画时间
  public float totalTime = 1f;
  public iTween.EaseType easeType = iTween.EaseType.easeInCubic;
  // 自定义时间的速度
  public float speed = 300f;
  private Vector3[] path;
  private bool isEnd;
  // 绑定的对象
  // 动画完成时会调用绑定对象的方法
  public GameObject bindObject;

  /// <summary>
  /// 开始移动动画
  /// </summary>
  public void StartAnimation()
  {
    // When both endpoints are equal, no tween starts, so OnMoveToEnd is never called and isEnd
    // keeps its earlier value.
    if (Vector3.Distance(StartPos, EndPos) == 0)
      return;

    GenerateRandomPath();
    isEnd = false;
    var time = totalTime;
    // With useSpeed, the duration is distance divided by speed, capped at totalTime: 150 units at
    // 300 gives 0.5s, while 600 units gives 2s, which is capped to 1s.
    if (useSpeed)
    {
      time = Mathf.Abs((StartPos - EndPos).magnitude / speed);
      if (time > totalTime)
        time = totalTime;
    }

    iTween.MoveTo(gameObject, iTween.Hash("path", path, "islocal", true, "movetopath", false, "time", time, "easetype", easeType
        , "oncompletetarget", gameObject, "oncomplete", "OnMoveToEnd"));
  }

  /// <summary>
  /// 生成随机路径
  /// </summary>
  private void GenerateRandomPath()
  {
    path = new Vector3[animationCurve.keys.Length];
    var dx = EndPos.x - StartPos.x;
    var dy = EndPos.y - StartPos.y;
    // A zero delta becomes 1, so the slope and its negative reciprocal below never divide by zero.
    if (dx == 0f)
      dx = 1;
    if (dy == 0f)
      dy = 1;
    path[0] = StartPos;
    path[animationCurve.keys.Length - 1] = EndPos;
    for (var i = 1; i < animationCurve.keys.Length - 1; i++)
    {
      var keyframe = animationCurve.keys[i];
      Vector3 point = new Vector3(StartPos.x + keyframe.time * dx, StartPos.y + keyframe.time * dy, 0);
      // 计算垂线方程 y = kx + b
      // y = dy/dx * x -1/(dy/dx)
      var k1 = dy / dx;
      var k = -1 / k1;
      var b = point.y - k * point.x;
      // 圆的方程 (x - m)^2 + (y - n)^2 = r^2
      // y^2 - 2yn + n^2 + x^2 - 2mx + m^2
      var a = 1 + Mathf.Pow(k, 2);
      var b1 = 2 * (k * b - point.x - k * point.y);
      var c = Mathf.Pow(point.x, 2) + Mathf.Pow(b, 2) - 2 * b * point.y + Mathf.Pow(point.y, 2) - Mathf.Pow(pointDistance * keyframe.value, 2);
      float x;
      // The roots are where the perpendicular meets a circle of radius pointDistance*value; for
      // example, start (0,0), end (10,10), key (0.5, 1) and distance 5 give point (5,5), then
      // x≈8.54 and y≈1.46, while a negative value takes the other root.
      if (keyframe.value > 0)  // 求大的那个点
        x = (-b1 + Mathf.Sqrt(b1 * b1 - 4 * a * c)) / (2 * a);
      else
        x = (-b1 - Mathf.Sqrt(b1 * b1 - 4 * a * c)) / (2 * a);

      var y = k * x + b;
      path[i] = new Vector3(x, y, 0);
    } // for
  }
  /// <summary>
  /// 移动到结束点时回调
  /// </summary>
  public void OnMoveToEnd()
  {
    isEnd = true;
    if (bindObject != null)
      bindObject.SendMessage("OnPositionFxMoveEnd", SendMessageOptions.DontRequireReceiver);
  }

  protected override bool CheckEnd()
  {
    return isEnd;
  }
} // class

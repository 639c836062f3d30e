/*
 * Moves this object along a wavy path from StartPos to EndPos using iTween, in local space. It
 * then calls OnMoveToEnd on the same object, the hook FireballFx implements. The path has one
 * point per key of animationCurve: the ends are fixed, and each inner key sets a point at key.time
 * along the line, pushed sideways by pointDistance times key.value. If a RemoteMonsterAttackAni is
 * attached, it is started with the same travel time.
 */
using UnityEngine;

//光波曲线运行
public class CurveAnimation : MonoBehaviour
{
    //曲线效果  
    public AnimationCurve animationCurve = new AnimationCurve(
                new Keyframe(0f, -1f, 0f, 1f),//(时间，关键点，倾斜的角度,结束时的倾斜角度)  
                new Keyframe(1f, 1f, 1f, 0.0f));

    //波浪曲线点距离  
    public float pointDistance = 5f;

    //曲线光波效果时间,与速度相比，取波浪时间时间长度  
    public float totalTime = 1f;

    //固定速度，与时间时间相比，取长度长度  
    public float speed = 300f;

    //开始点和结束点  
    [HideInInspector]
    public Vector3 StartPos;

    [HideInInspector]
    public Vector3 EndPos;

    //是否上部向什么方向  
    public bool isInverse;

    //是否以固定速度左右移动  
    public bool useSpeed;

    //缓利动画  
    public iTween.EaseType easeType = iTween.EaseType.easeInCubic;

    Vector3[] path;

    //开始光波运行  
    public void StartAnimation()
    {
        // When start and end coincide, nothing moves and OnMoveToEnd is never called.
        if (Vector3.Distance(StartPos, EndPos) != 0)
        {
            GenerateRandomPath();
            float tmpTotalTime = totalTime;
            if (useSpeed)
            {
                // Travel time is distance over speed, capped at totalTime. Example: with speed 300
                // and totalTime 1, a distance of 150 takes 0.5 s, and a distance of 600 is capped
                // at 1 s.
                tmpTotalTime = Mathf.Abs((StartPos - EndPos).magnitude / speed);
                if (tmpTotalTime > totalTime)
                {
                    tmpTotalTime = totalTime;
                }
            }

            iTween.MoveTo(gameObject, iTween.Hash("path", path, "islocal", true, "movetopath", false, "time", tmpTotalTime, "easetype", easeType,
            "oncompletetarget", gameObject, "oncomplete", "OnMoveToEnd"));

            RemoteMonsterAttackAni atkAni = GetComponent<RemoteMonsterAttackAni>();
            if (atkAni != null)
            {
                atkAni.beiginAniTime = tmpTotalTime;
                atkAni.Begin();
            }
        }
    }

    /// <summary>  
    /// 产生随机点集  
    /// </summary>  
    private void GenerateRandomPath()
    {
        // With the default two-key curve the path is just StartPos and EndPos, and the loop below
        // does not run.
        path = new Vector3[animationCurve.keys.Length];

        //设置波形图以水平移动向右为标准x轴  
        float w_x = EndPos.x - StartPos.x;
        float w_y = EndPos.y - StartPos.y;
        //前后两个固定点  
        path[0] = StartPos;
        path[animationCurve.keys.Length - 1] = EndPos;

        for (int i = 1; i < animationCurve.keys.Length - 1; i++)
        {
            Keyframe keyframe = animationCurve.keys[i];
            // The keyframe is a struct copy, so negating it here leaves animationCurve itself
            // unchanged.
            if (isInverse)//获取振幅，是否取反  
                keyframe.value = -keyframe.value;

            //先得到波峰波谷的点，再用圆切线的r=radius的计算方式求得切点坐标  
            Vector3 tmpPoint = new Vector3(StartPos.x + keyframe.time * w_x, StartPos.y + keyframe.time * w_y, 0);
            if (Mathf.Approximately(w_y, 0f))
            {
                // For a horizontal line, the sideways push is simply vertical.
                path[i] = new Vector3(tmpPoint.x, tmpPoint.y + pointDistance * keyframe.value, 0);
                continue;
            }
            // Solves for the point on the perpendicular through tmpPoint at distance
            // pointDistance*value. Positive values take the larger x root and negative values the
            // smaller. Example: start (0,0), end (10,10), key (0.5, 1), distance 5 gives tmpPoint
            // (5,5), k2 -1, t_b 10, A 2, B -20, C 25, and x 8.54, y 1.46, which is 5 away from
            // (5,5).
            float lineK = (EndPos.y - StartPos.y) / (EndPos.x - StartPos.x);
            //斜率  
            float k2 = -1 / lineK;
            float t_b = tmpPoint.y - k2 * tmpPoint.x;
            float A = 1 + Mathf.Pow(k2, 2);
            float B = 2 * (k2 * t_b - tmpPoint.x - k2 * tmpPoint.y);
            //keyframe.value振幅  
            float C = Mathf.Pow(tmpPoint.x, 2) + Mathf.Pow(t_b, 2) - 2 * t_b * tmpPoint.y + Mathf.Pow(tmpPoint.y, 2) - Mathf.Pow(pointDistance * keyframe.value, 2);
            float x;
            if (keyframe.value > 0)
            {
                x = (-B + Mathf.Sqrt(B * B - 4 * A * C)) / (2 * A);
            }
            else
            {
                x = (-B - Mathf.Sqrt(B * B - 4 * A * C)) / (2 * A);
            }
            float y = k2 * x + t_b;
            path[i] = new Vector3(x, y, 0);
        }
    }
}

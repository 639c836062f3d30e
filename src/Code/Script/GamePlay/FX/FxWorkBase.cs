/*
 * Base for effect objects. Each frame, Update asks CheckEnd, and the first time it answers true it
 * calls EndWork exactly once. Subclasses override both methods; the base CheckEnd never ends the
 * work.
 */
using UnityEngine;

public class FxWorkBase : MonoBehaviour
{
    protected Actor target;
    protected Actor owner;

    [HideInInspector]
    public Vector3 StartPos;
    [HideInInspector]
    public Vector3 EndPos;

    private bool mIsWorkEnd;

    public Actor Target
    {
        get { return target; }
        set { target = value; }
    }

    public Actor Owner
    {
        get { return owner; }
        set { owner = value; }
    }

    protected virtual void Start()
    {
    }

    protected virtual void Update()
    {
        if (!mIsWorkEnd && CheckEnd())
        {
            mIsWorkEnd = true;
            EndWork();
        }
    }

    protected virtual bool CheckEnd()
    {
        return false;
    }

    protected virtual void EndWork()
    {
    }
}

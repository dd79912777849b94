using System;
using System.Collections.Generic;

/// <summary>
/// Holds receive callbacks in two sets. One-shot callbacks sit on a stack, run newest first and are
/// dropped by ExecuteCallBack. Persistent callbacks sit in a list without duplicates and run in add
/// order on every call. Null actions are ignored.
/// </summary>
public class BaseCallBack
{
    private Stack<Action> RecvCallBackOnce;
    private List<Action> RecvCallBack;

    public BaseCallBack()
    {
        RecvCallBackOnce = new Stack<Action>();
        RecvCallBack = new List<Action>();
    }

    public void AddRecvCallBack(Action action, bool once = true)
    {
        if(action == null)
            return;

        if (once == true)
            RecvCallBackOnce.Push(action);
        else
        {
            if (RecvCallBack.Contains(action))
                return;

            RecvCallBack.Add(action);
        }
    }

    /// <summary>
    /// Only persistent callbacks can be removed.
    /// </summary>
    public void RemoveRecvCallBack(Action action)
    {
        RecvCallBack.Remove(action);
    }

    public void ExecuteCallBack()
    {
        while (RecvCallBackOnce.Count > 0)
            RecvCallBackOnce.Pop()();

        foreach (var callBack in RecvCallBack)
            callBack();
    }
}

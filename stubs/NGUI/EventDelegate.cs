// Stand-in for NGUI (paid Unity plug-in, not served): EventDelegate, a call of a method by its name on a script.
using UnityEngine;

public class EventDelegate
{
	readonly MonoBehaviour _target;
	readonly string _methodName;

	public EventDelegate(MonoBehaviour target, string methodName)
	{
		_target = target;
		_methodName = methodName;
	}

	/// <summary>Calls the method on the script, as a message.</summary>
	public void Execute()
	{
		_target.SendMessage(_methodName);
	}
}

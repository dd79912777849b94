namespace SimpleDebug
{
	/// <summary>
	/// The game's log, written to the engine's console.
	/// </summary>
	public class NativeDebug
	{
		public static void Log(string message)
		{
			UnityEngine.Debug.Log(message);
		}

		public static void LogError(object message)
		{
			UnityEngine.Debug.LogError(message);
		}
	}
}

public class NativeDebug : SimpleDebug.NativeDebug
{
}

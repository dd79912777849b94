using System;
using System.Collections.Generic;

namespace Example
{
	/// <summary>
	/// dotnet run --project example -- FOLDER [Script.field=value | Script.Method[:Child]]...
	/// FOLDER holds the server list (ServerList.xml) and the game server's answers (PacketType.json).
	/// </summary>
	public static class Program
	{
		public static int Main(string[] args)
		{
			if (args.Length < 1)
			{
				Console.Error.WriteLine("usage: dotnet run --project example -- FOLDER [Script.field=value | Script.Method[:Child]]...");
				return 2;
			}

			List<string> actions = new List<string>(args);
			actions.RemoveAt(0);

			using (GameHost host = new GameHost(args[0], Console.Out))
			{
				host.LoadScene();
				return host.Run(actions, 3000) ? 0 : 1;
			}
		}
	}
}

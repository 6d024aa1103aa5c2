using System;
using System.IO;

/// <summary>
/// Starts the game as Unity would and plays a session on it.
/// Usage: dotnet run --project example -- [--data FOLDER] [--scene NAME] [SESSION_FILE]
/// Without a session file the actions are read from standard input.
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		string data = "save", scene = "Scene_Entering", file = null;
		for (int i = 0; i < args.Length; i++)
		{
			if (args[i] == "--data") data = args[++i];
			else if (args[i] == "--scene") scene = args[++i];
			else file = args[i];
		}
		Session session = new Session(data, scene, Console.Out);
		using (TextReader actions = file == null ? Console.In : File.OpenText(file)) session.Run(actions);
		return 0;
	}
}

// A small working replacement for the Mad Level Manager asset: levels' values, kept while the game runs.
using System.Collections.Generic;

namespace MadLevelManager
{
	public static class MadLevel
	{
		// Set by the level select.
		public static string currentLevelName;
	}

	public static class MadLevelProfile
	{
		static Dictionary<string, bool> values = new();
		public static void SetLevelBoolean(string level, string property, bool value) => values[level + "/" + property] = value;
		public static bool GetLevelBoolean(string level, string property) => values.GetValueOrDefault(level + "/" + property);
		public static void SetCompleted(string level, bool completed) => SetLevelBoolean(level, "completed", completed);
		public static bool IsCompleted(string level) => GetLevelBoolean(level, "completed");
	}
}

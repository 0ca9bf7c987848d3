// Stand-in for Mad Level Manager: a small replacement with only the members the game calls.
// It reads the game's level configuration, src/MadLevelConfiguration.csv.
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace MadLevelManager
{
	public static class MadLevel
	{
		public enum Type
		{
			Other,
			Level
		}

		private class Entry
		{
			public string name, scene, arguments;
			public Type type;
		}

		private static readonly List<Entry> levels = Load();
		private static int current = -1;

		public static string currentLevelName { get { return current < 0 ? null : levels[current].name; } }
		public static string arguments { get { return current < 0 ? null : levels[current].arguments; } }

		// Lines of name,scene,type,arguments after a header line.
		private static List<Entry> Load()
		{
			var list = new List<Entry>();
			using (var reader = new StreamReader(typeof(MadLevel).Assembly.GetManifestResourceStream("MadLevelConfiguration.csv")))
			{
				reader.ReadLine();
				for (string line; (line = reader.ReadLine()) != null; )
				{
					var f = line.Split(',');
					if (f.Length == 4) list.Add(new Entry { name = f[0], scene = f[1], type = (Type)System.Enum.Parse(typeof(Type), f[2]), arguments = f[3] });
				}
			}
			return list;
		}

		public static void LoadLevelByName(string levelName)
		{
			Load(levels.FindIndex(l => l.name == levelName));
		}

		private static void Load(int index)
		{
			current = index;
			Application.LoadLevel(levels[index].scene);
		}

		public static bool HasNext(Type levelType)
		{
			return Next(levelType) >= 0;
		}

		public static void LoadNext(Type levelType)
		{
			Load(Next(levelType));
		}

		private static int Next(Type levelType)
		{
			for (int i = current + 1; i < levels.Count; i++)
				if (levels[i].type == levelType) return i;
			return -1;
		}
	}

	// Keeps each level's completion and named booleans, as the level select screen reads them.
	public static class MadLevelProfile
	{
		/// <summary>
		/// Profile values live only in this static set while the process runs and are never saved,
		/// unlike Mad Level Manager, which keeps profiles in PlayerPrefs between runs.
		/// </summary>
		private static readonly HashSet<string> values = new HashSet<string>();

		public static void SetCompleted(string levelName, bool completed) { SetLevelBoolean(levelName, "completed", completed); }
		public static bool IsCompleted(string levelName) { return GetLevelBoolean(levelName, "completed"); }

		public static void SetLevelBoolean(string levelName, string property, bool value)
		{
			if (value) values.Add(levelName + "/" + property);
			else values.Remove(levelName + "/" + property);
		}

		public static bool GetLevelBoolean(string levelName, string property) { return values.Contains(levelName + "/" + property); }
	}
}

// Stand-in for Unity's PlayerPrefs: int values kept in memory, written by Save to PlayerPrefs.txt
// (one key=value a line) in the working directory and read back at first use.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		const string FileName = "PlayerPrefs.txt";
		static Dictionary<string, int> values;

		static Dictionary<string, int> Values {
			get {
				if (values == null)
					values = File.Exists (FileName) ? File.ReadAllLines (FileName).Select (line => line.Split ('=')).ToDictionary (pair => pair[0], pair => int.Parse (pair[1])) : new Dictionary<string, int> ();
				return values;
			}
		}

		public static bool HasKey (string key) { return Values.ContainsKey (key); }

		public static int GetInt (string key)
		{
			Values.TryGetValue (key, out int value);
			return value;
		}

		public static void SetInt (string key, int value) { Values[key] = value; }

		public static void Save () { File.WriteAllLines (FileName, Values.Select (pair => pair.Key + "=" + pair.Value)); }

		public static void DeleteAll () { values = new Dictionary<string, int> (); }
	}
}

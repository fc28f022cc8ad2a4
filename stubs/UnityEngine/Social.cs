// Stand-in for Unity's Social API and the UnityEngine.SocialPlatforms types that the game's GPG
// classes implement. A leaderboard report is kept, per board, where the host can read it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Social
	{
		// Not Unity API: the last score reported to each board.
		public static readonly Dictionary<string, long> ReportedScores = new Dictionary<string, long> ();

		public static void ReportScore (long score, string board, Action<bool> callback)
		{
			ReportedScores[board] = score;
			if (callback != null)
				callback (true);
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface IAchievement
	{
	}

	public interface IAchievementDescription
	{
	}

	public interface ILeaderboard
	{
	}

	public interface IScore
	{
	}

	public struct Range
	{
	}

	public enum TimeScope
	{
	}

	public enum UserScope
	{
	}
}

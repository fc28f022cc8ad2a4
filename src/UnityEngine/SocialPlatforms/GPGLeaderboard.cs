/*
 * Minimal ILeaderboard: id, range, timeScope and userScope store assigned values. The read-only
 * members return fixed defaults: false, null, 0 and an empty title.
 */
namespace UnityEngine.SocialPlatforms
{
	using System;

	public class GPGLeaderboard : ILeaderboard
	{
		public GPGLeaderboard ()
		{
		}

		public string id { get; set; }

		public bool loading 
		{
			get { return false; }
		}

		public IScore localUserScore 
		{
			get { return null; }
		}

		public uint maxRange
		{
			get { return 0; }
		}

		public Range range { get; set; }

		public IScore[] scores
		{
			get { return null; }
		}

		public TimeScope timeScope { get; set; }

		public string title 
		{
			get { return string.Empty;}
		}

		public UserScope userScope
		{
			get; set;
		}

		/// <summary>
		/// Both methods have empty bodies, so the LoadScores callback is never invoked.
		/// </summary>
		public void LoadScores(System.Action<bool> callback) { }

		public void SetUserFilter(string[] userIDs) { }
	}
}

/*
 * Data holder for Unity's IAchievement that only stores assigned values; ReportProgress logs a
 * warning and never calls its callback.
 */
namespace UnityEngine.SocialPlatforms
{
	using System;

	public class GPGAchievement : IAchievement
	{
		public GPGAchievement ()
		{
		}

		public bool completed { get; set; }

		public bool hidden { get; set; }

		public string id { get; set; }

		public DateTime lastReportedDate { get; set; }

		public double percentCompleted { get; set; }

		public void ReportProgress(System.Action<bool> callback) 
		{
			Debug.LogWarning ("Reporting Progress From IAchievement. This is not implemented in GPG, use Social.ReportProgress");
		}
	}
}

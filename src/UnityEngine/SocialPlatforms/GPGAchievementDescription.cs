/*
 * Data holder for Unity's IAchievementDescription; every member is an auto-property that keeps
 * whatever callers assign, without loading or checking anything.
 */
namespace UnityEngine.SocialPlatforms
{
	public class GPGAchievementDescription : IAchievementDescription {

		public GPGAchievementDescription ()
		{
		}

		public string achievedDescription { get; set; }

		public bool hidden { get; set; }

		public string id { get; set; }

		public Texture2D image { get; set; }

		public int points { get; set; }

		public string title { get; set; }

		public string unachievedDescription { get; set; }
	}
}

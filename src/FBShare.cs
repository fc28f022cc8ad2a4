/*
 * Wraps the Facebook Unity SDK so the player can post a feed story with their stored high score.
 * Start stores the instance in the static Instance and calls FB.Init. ShareScreenShot posts at
 * once when already logged in; otherwise it logs in first, and the login callback posts on success
 * and shows the logout button. Login, feed and API results are kept in lastResponse, and login
 * outcomes are also appended to ErrorForFB.
 */
using UnityEngine;
using System.Collections.Generic;

public class FBShare: MonoBehaviour
{
	public GameObject FBlogOutButton;
	public string FeedToId = string.Empty;
	public string FeedLink = string.Empty;
	public string FeedLinkName = string.Empty;
	public string FeedLinkCaption = string.Empty;
	public string FeedLinkDescription = "My Game Santa Surfer adventure Demo";
	public string FeedPicture = string.Empty;
	public string FeedMediaSource = string.Empty;
	public string FeedActionName = string.Empty;
	public string FeedActionLink = string.Empty;
	public string FeedReference = "Download From Play Store";
	private Dictionary <string, string[]> FeedProperties = new Dictionary<string, string[]> ();
	public bool IncludeFeedProperties = false;
	public string ApiQuery = string.Empty;
	private string status = "Ready";
	private string lastResponse = string.Empty;
	private Texture2D lastResponseTexture;
	public Texture2D tex;
	private bool isInit;
	private string ErrorForFB;
	private int myScoreToShare;
	private int intPrefsVal;
	/// <summary>
	/// Assigned in Start, so it is null until this component has started.
	/// </summary>
	public static FBShare Instance;

	private void CallFBInit()
	{
		FB.Init(OnInitComplete, OnHideUnity);
	}

	private void OnInitComplete()
	{
		Debug.Log("FB.Init completed: Is user logged in? " + FB.IsLoggedIn);
		isInit = true;
	}

	private void OnHideUnity(bool isGameShown)
	{
		Debug.Log("Is game showing? " + isGameShown);
	}


	private void CallFBLogin()
	{
		FB.Login("email,publish_actions", LoginCallback);
	}

	/// <summary>
	/// Returns without recording anything when the device is offline. Otherwise it tells apart
	/// three cases: an error, a login that ended without error but also without a session (a
	/// cancel), and success, which leads straight to the feed post.
	/// </summary>
	void LoginCallback(FBResult result)
	{
		if(Application.internetReachability == NetworkReachability.NotReachable) {
			return;
		}
		
		if (result.Error != null)
		{
			lastResponse = "Error Response:\n" + result.Error;
			ErrorForFB += "\n"+lastResponse;
		}
		else if (!FB.IsLoggedIn)
		{
			lastResponse = "Login cancelled by Player";
			ErrorForFB += "\n"+lastResponse;
		}
		else
		{
			lastResponse = "Loagin Successfully";
			ErrorForFB += "\n"+lastResponse;
			FBlogOutButton.SetActive(true); 
			TakeScreenshot();
		}
	}

	private void CallFBLogout()
	{
		FB.Logout();
	}

	private void CallFBPublishInstall()
	{
		FB.PublishInstall(PublishComplete);
	}

	private void PublishComplete(FBResult result)
	{
		Debug.Log("publish response: " + result.Text);
	}

	private void CallFBFeed()
	{
		Dictionary <string, string[]> properties = null;

		if (IncludeFeedProperties)
		{
			properties = FeedProperties;
		}
	
		// If the key is missing or Prefs.GetInt fails, myScoreToShare keeps its previous value,
		// which starts at 0.
		if(PlayerPrefs.HasKey("Run_highScore"))
		{
					if (Prefs.GetInt("Run_highScore", out intPrefsVal))
					{
							myScoreToShare = intPrefsVal;
					}
		}

		// The score is placed in the text, so a stored 1520 gives "Beat my High Score : 1520 ...";
		// this overwrites any value set for the field in the inspector.
		FeedLinkDescription = "Beat my High Score : "+myScoreToShare+" \n Download Santa Surfer Adventure. Its so Fun Game I had ever Seen and Its Free!! Enjoyed  alot.";
		FeedLink = "http://play.google.com/store/apps/details?id=com.eltetix.SantaSurferAdventure";
		// Any exception thrown by FB.Feed is swallowed here, and the failure leaves no trace in
		// lastResponse.
		try{	
		FB.Feed(
			toId: FeedToId,
			link: FeedLink,
			linkName: FeedLinkName,
			linkCaption: FeedLinkCaption,
			linkDescription: FeedLinkDescription,
			picture: FeedPicture,
			mediaSource: FeedMediaSource,
			actionName: FeedActionName,
			actionLink: FeedActionLink,
			reference: FeedReference,
			properties: properties,
			callback: Callback);
		}catch{}
	}

	private void CallFBAPI()
	{
		FB.API(ApiQuery, Facebook.HttpMethod.GET, Callback);
	}

	/// <summary>
	/// For queries containing "/picture", the returned texture is kept instead of the response
	/// text.
	/// </summary>
	private void Callback(FBResult result)
	{
		lastResponseTexture = null;
		if  (result.Error != null)
		{
			lastResponse = "Error Response:\n" + result.Error;
		}
		else if (!ApiQuery.Contains("/picture"))
		{
			lastResponse = "Success Response:\n" + result.Text;
		}
		else
		{
			lastResponseTexture = result.Texture;
			lastResponse = "Success Response:\n";
		}
	}

	void Start()

	{
		Instance = this;
		CallFBInit();
	}


	/// <summary>
	/// Only calls CallFBFeed; any exception it throws is swallowed.
	/// </summary>
	private void TakeScreenshot()
	{
		try{
			CallFBFeed();
			}catch{}
	}



		public void ShareScreenShot()
		{
		
		if (FB.IsLoggedIn)
		{
			TakeScreenshot();
		}
		else
		{
			CallFBLogin();		
		
		}
		}




		private void CallFBLogin_WithGameCenter()
		{
			FB.Login("email,publish_actions", LoginCallback_WithGameCenter);
		}
		/// <summary>
		/// Records the same three outcomes as LoginCallback, but never posts a feed or shows the
		/// logout button.
		/// </summary>
		void LoginCallback_WithGameCenter(FBResult result)
		{
			if(Application.internetReachability == NetworkReachability.NotReachable) {
				return;
			}
			
			if (result.Error != null)
			{
				lastResponse = "Error Response:\n" + result.Error;
				ErrorForFB += "\n"+lastResponse;
			}
			else if (!FB.IsLoggedIn)
			{
				lastResponse = "Login cancelled by Player";
				ErrorForFB += "\n"+lastResponse;
			}
			else
			{
				lastResponse = "Loagin Successfully";
				ErrorForFB += "\n"+lastResponse;
			}
		}


			public void testForFbLoginAtOnceWithGameCenter()
			{
				CallFBLogin_WithGameCenter();

			}


		/// <summary>
		/// Does nothing when offline, and swallows any exception thrown by FB.Logout.
		/// </summary>
		public void CallFBLogOut()
		{
		
			if(Application.internetReachability == NetworkReachability.NotReachable) {
				return;
			}
			try{
				FB.Logout();
			}catch{}

		}
}

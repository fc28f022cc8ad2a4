// Stand-in for the Facebook SDK for Unity, a sign-in service that is not rebuilt here: Init calls
// back, Login logs in and calls back with no error, Logout logs out, Feed keeps what was posted
// (the host reads it from FB.Posted) and calls back, API and PublishInstall call back.
using System.Collections.Generic;
using UnityEngine;

public delegate void InitDelegate ();

public delegate void HideUnityDelegate (bool isUnityShown);

public delegate void FacebookDelegate (FBResult result);

public class FBResult
{
	public string Error;
	public string Text = string.Empty;
	public Texture2D Texture;
}

public static class FB
{
	public static bool IsLoggedIn { get; private set; }

	// Not SDK API: each feed post's description and link.
	public static readonly List<string> Posted = new List<string> ();

	public static void Init (InitDelegate onInitComplete, HideUnityDelegate onHideUnity) { onInitComplete (); }

	public static void Login (string scope, FacebookDelegate callback)
	{
		IsLoggedIn = true;
		callback (new FBResult ());
	}

	public static void Logout () { IsLoggedIn = false; }

	public static void PublishInstall (FacebookDelegate callback) { callback (new FBResult ()); }

	public static void API (string query, Facebook.HttpMethod method, FacebookDelegate callback) { callback (new FBResult ()); }

	public static void Feed (string toId, string link, string linkName, string linkCaption, string linkDescription, string picture,
		string mediaSource, string actionName, string actionLink, string reference, Dictionary<string, string[]> properties, FacebookDelegate callback)
	{
		Posted.Add (linkDescription + " " + link);
		callback (new FBResult ());
	}
}

namespace Facebook
{
	public enum HttpMethod
	{
		GET
	}
}

namespace Facebook.MiniJSON
{
	// The game names this namespace but calls nothing in it.
	public static class Json
	{
	}
}

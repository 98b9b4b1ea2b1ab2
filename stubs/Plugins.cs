// Stand-ins for what the game takes from outside Unity's engine and is not on this machine: uGUI's Image,
// UI Extensions' ScrollSnap, Google Play Games, the local-notification plug-in, the ad SDKs behind AdsManager
// and startapp, and the share plug-in SocialNetworks. They reach no device or server: each says in one line
// what it did.
using System;
using UnityEngine;

namespace UnityEngine.UI
{
	public class Image : Component
	{
		public Sprite sprite;
	}
}

namespace UnityEngine.UI.Extensions
{
	/// <summary>
	/// A swipeable list of pages; page is the one it shows, set by the start's swipe.
	/// </summary>
	public class ScrollSnap : Component
	{
		public int page;

		public int CurrentPage()
		{
			return page;
		}
	}
}

namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		public static bool DebugLogEnabled;

		public static void Activate()
		{
		}
	}
}

// GUIManagerScript has `using LocalNotifications;`, so the plug-in's namespace is declared here too.
namespace LocalNotifications
{
	class Plugin
	{
	}
}

public class LocalNotification
{
	public enum NotificationExecuteMode
	{
		Inexact,
		Exact,
		ExactAndAllowWhileIdle,
	}

	public static void SendNotification(int id, long delay, string title, string message, Color32 bgColor, bool sound, bool vibrate, bool lights, string bigIcon, NotificationExecuteMode executeMode)
	{
		Console.WriteLine("notification " + id + " in " + delay + " s: " + title + ": " + message);
	}
}

public static class AdsManager
{
	public static void ShowAdmobInterstitial()
	{
		Console.WriteLine("ad: AdMob interstitial shown");
	}

	public static void ShowHeyzapInterstitial()
	{
		Console.WriteLine("ad: Heyzap interstitial shown");
	}

	public static void ShowBanner()
	{
		Console.WriteLine("ad: banner shown");
	}

	public static void HideBanner()
	{
		Console.WriteLine("ad: banner hidden");
	}
}

public static class startapp
{
	public static void hidebannerbottom()
	{
		Console.WriteLine("ad: bottom banner hidden");
	}
}

public static class SocialNetworks
{
	public static void ShareURL(string title, string url)
	{
		Console.WriteLine("share sheet: " + title + " " + url);
	}
}

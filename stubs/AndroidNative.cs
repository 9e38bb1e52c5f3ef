// Stand-in for the Android plug-in kit (ads, sign-in and leaderboards, dialogs, popups, sharing): plain
// local stand-ins with no phone service behind them, each event dispatched at once. The ads load and
// close at once; the leaderboards live in memory; the dialog waits for the start's yes or no.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnionAssets.FLE;

namespace UnionAssets.FLE
{
	public class CEvent
	{
		public object data;
		public EventDispatcher dispatcher;
	}

	public class EventDispatcher : MonoBehaviour
	{
		Dictionary<string, List<Delegate>> listeners = new Dictionary<string, List<Delegate>>();

		public void addEventListener(string eventName, Action handler) { Listeners(eventName).Add(handler); }

		public void addEventListener(string eventName, Action<CEvent> handler) { Listeners(eventName).Add(handler); }

		public void removeEventListener(string eventName, Action handler) { Listeners(eventName).Remove(handler); }

		public void removeEventListener(string eventName, Action<CEvent> handler) { Listeners(eventName).Remove(handler); }

		public void dispatch(string eventName, object data = null)
		{
			CEvent e = new CEvent { data = data, dispatcher = this };
			foreach (Delegate handler in Listeners(eventName).ToList())
			{
				if (handler is Action<CEvent> withEvent)
					withEvent(e);
				else
					((Action)handler)();
			}
		}

		List<Delegate> Listeners(string eventName)
		{
			if (!listeners.ContainsKey(eventName))
				listeners[eventName] = new List<Delegate>();
			return listeners[eventName];
		}
	}
}

/// <summary>The one T of the scene, found there or made on a new GameObject.</summary>
public class SA_Singleton<T> : EventDispatcher where T : MonoBehaviour
{
	public static T instance
	{
		get
		{
			T found = (T)FindObjectsOfType(typeof(T)).FirstOrDefault();
			return found != null ? found : new GameObject(typeof(T).Name).AddComponent<T>();
		}
	}
}

public class AndroidAdMobController : SA_Singleton<AndroidAdMobController>
{
	public bool IsInited;
	public string InterstisialUnitId;
	public bool childDirected;
	public List<string> keywords = new List<string>();

	public void Init(string interstitialUnitId)
	{
		InterstisialUnitId = interstitialUnitId;
		IsInited = true;
	}

	public void TagForChildDirectedTreatment(bool value) { childDirected = value; }

	public void AddKeyword(string keyword) { keywords.Add(keyword); }

	public void LoadInterstitialAd()
	{
		print("interstitial loaded");
		dispatch("on_interstitial_ad_loaded");
	}

	public void ShowInterstitialAd()
	{
		print("interstitial shown");
		dispatch("on_interstitial_ad_closed");
	}

	public void StartInterstitialAd()
	{
		LoadInterstitialAd();
		ShowInterstitialAd();
	}
}

public class GooglePlayResult
{
	public bool isSuccess;
}

/// <summary>Signs a local player in; switched offline (a test's own call) it stays disconnected.</summary>
public class GooglePlayConnection : SA_Singleton<GooglePlayConnection>
{
	public bool offline;
	GPConnectionState connectionState = GPConnectionState.STATE_DISCONNECTED;

	public static GPConnectionState state { get { return instance.connectionState; } }

	public void connect()
	{
		if (offline)
		{
			dispatch("player_disconnected");
			return;
		}
		connectionState = GPConnectionState.STATE_CONNECTED;
		dispatch("player_connected");
	}
}

/// <summary>Keeps each leaderboard's best score while connected.</summary>
public class GooglePlayManager : SA_Singleton<GooglePlayManager>
{
	Dictionary<string, int> boards = new Dictionary<string, int>();

	public void submitScore(string leaderboardId, int score)
	{
		bool connected = GooglePlayConnection.state == GPConnectionState.STATE_CONNECTED;
		if (connected)
			boards[leaderboardId] = Math.Max(score, boards.ContainsKey(leaderboardId) ? boards[leaderboardId] : 0);
		dispatch("score_submited", new GooglePlayResult { isSuccess = connected });
	}

	public void showLeaderBoard(string leaderboardId)
	{
		print("leaderboard " + leaderboardId + ": " + (boards.ContainsKey(leaderboardId) ? boards[leaderboardId].ToString() : "no score"));
	}
}

public static class AN_PoupsProxy
{
	public static void OpenAppRatePage(string url) { Debug.Log("rate page: " + url); }

	public static void showMessage(string title, string message) { Debug.Log("message: " + title + " " + message); }
}

/// <summary>Stays open until the start answers it; then dispatches "complete" with the AndroidDialogResult.</summary>
public class AndroidDialog : EventDispatcher
{
	public static AndroidDialog Create(string title, string message)
	{
		Debug.Log("dialog: " + title + " " + message);
		return new GameObject("AndroidDialog").AddComponent<AndroidDialog>();
	}

	public void Answer(AndroidDialogResult result)
	{
		Destroy(gameObject);
		dispatch("complete", result);
	}
}

public static class AndroidSocialGate
{
	public static void StartShareIntent(string caption, string message, Texture2D texture, string packageNamePattern)
	{
		Debug.Log("share: " + caption + " | " + message.Replace("\n", " ") + " | picture: " + (texture == null ? "none" : texture.name));
	}
}

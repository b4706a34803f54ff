// Stand-in for the Android plug-in for Play Games services and Google Analytics: no account or network here.
// Signing in succeeds at once, leaderboards keep the best score in memory, and each call prints what it does.
using System;
using System.Collections.Generic;

public enum GPConnectionState { STATE_DISCONNECTED, STATE_CONNECTED }

public class GooglePlayConnection
{
	public static readonly GooglePlayConnection instance = new GooglePlayConnection();
	public static GPConnectionState state;
	readonly List<KeyValuePair<string, Action>> listeners = new List<KeyValuePair<string, Action>>();

	public void addEventListener(string eventName, Action listener)
	{
		listeners.Add(new KeyValuePair<string, Action>(eventName, listener));
	}

	public void connect()
	{
		state = GPConnectionState.STATE_CONNECTED;
		foreach (var listener in listeners.ToArray())
			if (listener.Key == "player_connected")
				listener.Value();
	}
}

public class GooglePlayManager
{
	public static readonly GooglePlayManager instance = new GooglePlayManager();
	readonly Dictionary<string, int> best = new Dictionary<string, int>();

	/// <summary>Keeps the best score of each leaderboard.</summary>
	public void submitScore(string leaderboardId, int score)
	{
		int kept;
		if (!best.TryGetValue(leaderboardId, out kept) || score > kept)
			best[leaderboardId] = score;
		Console.WriteLine("leaderboard " + leaderboardId + ": submitted " + score + ", best " + best[leaderboardId]);
	}

	public void showLeaderBoardById(string leaderboardId)
	{
		int kept;
		Console.WriteLine("leaderboard " + leaderboardId + ": " + (best.TryGetValue(leaderboardId, out kept) ? "best " + kept : "no scores"));
	}
}

public class AndroidGoogleAnalytics
{
	public static readonly AndroidGoogleAnalytics instance = new AndroidGoogleAnalytics();

	public void StartTracking() { Console.WriteLine("analytics: tracking started"); }
	public void SetTrackerID(string trackerId) { Console.WriteLine("analytics: tracker " + trackerId); }
}

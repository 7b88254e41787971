// Stand-in for the game services plugin's clients (GooglePlayGames): plain stand-ins that reach no
// server, with only what VSSocial calls: sign in, submit a score to a board, show the boards.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GooglePlayGames.BasicApi
{
	public interface IPlayGamesClient
	{
		void Authenticate(Action<bool> callback, bool silent);
		void SubmitScore(string leaderboardId, long score, Action<bool> callback);
		void ShowLeaderboardUI();
	}

	// The editor's client: signs nobody in and only logs.
	public class DummyClient : IPlayGamesClient
	{
		public void Authenticate(Action<bool> callback, bool silent)
		{
			Debug.Log("DummyClient: no sign-in in the editor");
			callback(false);
		}

		public void SubmitScore(string leaderboardId, long score, Action<bool> callback)
		{
			Debug.Log("DummyClient: score " + score + " for " + leaderboardId + " not sent");
			callback(false);
		}

		public void ShowLeaderboardUI() { Debug.Log("DummyClient: no leaderboard in the editor"); }
	}
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
	public class Invitation { }
}

namespace GooglePlayGames.Android
{
	using GooglePlayGames.BasicApi;

	// Signs in, keeps the best score submitted to each board, and shows the boards in the log.
	public class AndroidClient : IPlayGamesClient
	{
		private bool m_signedIn;
		private Dictionary<string, long> m_best = new Dictionary<string, long>();

		public void Authenticate(Action<bool> callback, bool silent)
		{
			m_signedIn = true;
			callback(true);
		}

		public void SubmitScore(string leaderboardId, long score, Action<bool> callback)
		{
			if (m_signedIn && (!m_best.ContainsKey(leaderboardId) || score > m_best[leaderboardId])) m_best[leaderboardId] = score;
			callback(m_signedIn);
		}

		public void ShowLeaderboardUI()
		{
			foreach (KeyValuePair<string, long> board in m_best) Debug.Log("Leaderboard " + board.Key + ": " + board.Value);
		}
	}
}

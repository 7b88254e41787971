/*
 * Signs the player in to the game services and reports the total score to the leaderboard. Init
 * takes the client of the platform from PlayGamesClientFactory and signs in; ReportScore submits
 * a score to the named board once signed in; ShowLeaderboardUI shows the boards.
 */
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine;

public class VSSocial
{
	private static IPlayGamesClient m_client = null;
	private static bool m_signedIn = false;

	public static void Init()
	{
		m_client = PlayGamesClientFactory.GetPlatformPlayGamesClient();
		m_client.Authenticate(delegate(bool success) { m_signedIn = success; }, false);
	}

	public static void ReportScore(long score, string board)
	{
		if (m_client != null && m_signedIn)
		{
			m_client.SubmitScore(board, score, delegate(bool success) { Debug.Log("ReportScore " + board + " " + score + ": " + success); });
		}
	}

	public static void ShowLeaderboardUI()
	{
		if (m_client != null)
		{
			m_client.ShowLeaderboardUI();
		}
	}
}

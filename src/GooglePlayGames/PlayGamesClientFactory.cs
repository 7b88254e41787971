/*
 * Chooses the game-services client by where the code runs: a DummyClient inside the Unity editor,
 * and an AndroidClient in any other build.
 */
using UnityEngine;


namespace GooglePlayGames
{
    using GooglePlayGames.Android;
    using GooglePlayGames.BasicApi;


    internal class PlayGamesClientFactory
    {
        public PlayGamesClientFactory()
        {
        }

        internal static IPlayGamesClient GetPlatformPlayGamesClient()
        {
			if(Application.isEditor == true)
			{
				return new DummyClient();
			}
			else
			{
				return new AndroidClient();
			}
        }
    }
}

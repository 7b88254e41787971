/*
 * Holds the plugin version as compile-time constants, both as a number and as a display string.
 */
namespace GooglePlayGames
{
    public class PluginVersion
    {
        public const int VersionInt = 2306;
        public const string VersionString = "0.9.02";
        public const long MinGmsCoreVersionCode = 4452000L;

        public PluginVersion()
        {
        }
    }
}

namespace GooglePlayGames
{
    /// <summary>
    /// Const values are inlined into callers, so changing them requires recompiling those callers.
    /// </summary>
    public class PluginVersion
    {
        public const int VersionInt = 2306;
        public const string VersionString = "0.9.02";

        /// <summary>
        /// The lowest version of
        /// com.google.android.gms package that we depend on.
        /// </summary>
        public const long MinGmsCoreVersionCode = 4452000;
    }
}

namespace GooglePlayGames
{
    /// <summary>
    /// Play games plugin version.
    /// </summary>
    public class PluginVersion
    {
        /// <summary>
        /// The plugin version.
        /// </summary>
        public const int VersionInt = 2306;

        /// <summary>
        /// The version string.
        /// </summary>
        public const string VersionString = "0.9.02";

        /// <summary>
        /// The minimum required GMS Core version code. Any version of GMS Core
        /// before this version will not be supported, even if such version
        /// is present on the device.
        /// </summary>
        public const long MinGmsCoreVersionCode = 4452000;
    }

}

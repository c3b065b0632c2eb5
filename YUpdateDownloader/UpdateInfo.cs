namespace YUpdateDownloader {
    /// <summary>
    /// What to update, from the five arguments that YUpdater's InstallUpdate passes.
    /// </summary>
    public static class UpdateInfo {
        public static bool GetInfoError;
        public static string DownloadURL;
        public static string TargetPath;
        public static string ZipInnerPath;
        public static string DownloadPage;
        public static string[] AppProcessNames;
    }
}

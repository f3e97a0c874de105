namespace UpgradeService.Classes
{
    /// <summary>
    /// One application that the update service is asked about, and its answer.
    /// </summary>
    public class ApplicationUpdateInfo
    {
        public string ApplicationName { get; set; }
        public string CurrentVersion { get; set; }
        public string Model { get; set; }
        public string Culture { get; set; }
        public string LatestVersion { get; set; }
        public string HttpVersionLocation { get; set; }
        public string ReleaseNotes { get; set; }
        public bool IsReleaseNotesVisible { get; set; }
        public bool IsUpdateAvailable { get; set; }
        public UpdateVersionServiceStatus UpdateVersionServiceStatus { get; set; }
    }
}

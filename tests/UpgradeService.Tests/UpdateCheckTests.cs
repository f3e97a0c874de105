/*
 * Tests the update check against StubServer. The schedule test writes settings to the current
 * user's registry and reads the verdict through UpdateVersionServiceClass. The service test sends
 * two applications and checks how each one is marked, with and without a server. The download test
 * fetches an installer through WebClientWrapperClass. Parallel runs are off for the assembly
 * because the tests share the registry key and the listening address.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.ServiceModel;
using GarriVel.CommandCenter.Tools;
using UpdateServer;
using UpgradeService;
using UpgradeService.Classes;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace UpgradeService.Tests
{
    public class UpdateCheckTests
    {
        /// <summary>
        /// The stand-in server, started at the address of the App.config endpoint.
        /// </summary>
        internal static StubServer StartStub()
        {
            var address = ((IClientChannel)ObjectFactory.NewCommandCenterServiceSoap()).RemoteAddress.Uri;
            // The test output folder is the one expected to hold catalog.xml and files/.
            var server = new StubServer(address.GetLeftPart(UriPartial.Authority) + "/", AppDomain.CurrentDomain.BaseDirectory);
            server.Start();
            return server;
        }

        internal static ObservableCollection<ApplicationUpdateInfo> Applications()
        {
            // UpdateExample at 1.0.0 is meant to be older than the catalog entry and
            // SampleCompanion at 2.0.0 current, as HasNewVersionMarksEachApplication asserts.
            return new ObservableCollection<ApplicationUpdateInfo>
            {
                new ApplicationUpdateInfo { ApplicationName = "UpdateExample", CurrentVersion = "1.0.0", Model = "All", Culture = "en-US" },
                new ApplicationUpdateInfo { ApplicationName = "SampleCompanion", CurrentVersion = "2.0.0", Model = "All", Culture = "en-US" },
            };
        }

        private static UpdateVersionServiceClass NewUpdateVersionService()
        {
            return new UpdateVersionServiceClass { ServiceClient = ObjectFactory.NewCommandCenterServiceSoap(), IsViewVisible = false };
        }

        [Fact]
        public void IsTimeToCheckNewVersionFollowsTheSchedule()
        {
            var timeFrame = new CommandCenterUpdateTimeFrame();
            var service = NewUpdateVersionService();

            // A value of -1 switches checks off, so even a check 400 days ago is not due.
            timeFrame.SetNotificationDays(-1);
            timeFrame.SetLastCheckDate(DateTime.Now.AddDays(-400));
            Assert.False(service.IsTimeToCheckNewVersion());

            // With 7 days between checks, a check 8 days ago is due and one 6 days ago is not.
            timeFrame.SetNotificationDays(7);
            timeFrame.SetLastCheckDate(DateTime.Now.AddDays(-8));
            Assert.True(service.IsTimeToCheckNewVersion());

            timeFrame.SetLastCheckDate(DateTime.Now.AddDays(-6));
            Assert.False(service.IsTimeToCheckNewVersion());
        }

        [Fact]
        public void HasNewVersionMarksEachApplication()
        {
            var applications = Applications();
            // The server is disposed before the asserts, so the entries must already hold the
            // answers.
            using (StartStub())
            {
                NewUpdateVersionService().HasNewVersion(applications);
            }

            var older = applications[0];
            Assert.Equal(UpdateVersionServiceStatus.NewVersionFound, older.UpdateVersionServiceStatus);
            Assert.True(older.IsUpdateAvailable);
            Assert.Equal("1.1.0", older.LatestVersion);
            // The address is the request URL's base with files/ and the catalog's installer name.
            Assert.Equal("http://localhost:8737/files/UpdateExampleSetup.cmd", older.HttpVersionLocation);
            Assert.Contains("1.1.0", older.ReleaseNotes);
            Assert.True(older.IsReleaseNotesVisible);

            Assert.Equal(UpdateVersionServiceStatus.LatestVersionPresent, applications[1].UpdateVersionServiceStatus);
            Assert.False(applications[1].IsUpdateAvailable);

            // With no server running, every entry must be marked failed rather than the call
            // throwing.
            var unanswered = Applications();
            NewUpdateVersionService().HasNewVersion(unanswered);
            Assert.All(unanswered, x => Assert.Equal(UpdateVersionServiceStatus.VersionCheckFailed, x.UpdateVersionServiceStatus));
        }

        [Fact]
        public void DownloadFileFetchesAnInstallerFromTheServer()
        {
            // GetTempFileName already creates the file, so the byte comparison below passes only
            // if the download replaces it.
            var destination = Path.GetTempFileName();
            var client = new WebClientWrapperClass();
            using (StartStub())
            {
                Assert.True(client.DownloadFile("http://localhost:8737/files/UpdateExampleSetup.cmd", destination));
                // The server answers a missing file with 404, and DownloadFile must report false
                // rather than throw.
                Assert.False(client.DownloadFile("http://localhost:8737/files/Missing.exe", Path.GetTempFileName()));
            }

            var installer = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "files", "UpdateExampleSetup.cmd");
            Assert.Equal(File.ReadAllBytes(installer), File.ReadAllBytes(destination));
        }
    }
}

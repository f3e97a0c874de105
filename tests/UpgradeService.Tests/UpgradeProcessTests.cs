/*
 * Runs AutoUpgradeProcess and TutorialDownloadProcess end to end against StubServer. The service
 * client and download controllers are real, but both views are replaced. UserAnswer answers the
 * details dialog with a preset result, and Download fetches the file without a window. Each test
 * gets its own empty folder under the temp path, so file checks see only that test's downloads.
 * Two tests set the notification days to -1 in the current user's registry so that a scheduled
 * check is never due.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows.Threading;
using GarriVel.CommandCenter.Tools;
using GarriVel.Tools;
using UpgradeService.Classes;
using Xunit;

namespace UpgradeService.Tests
{
    public class UpgradeProcessTests
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so every test gets a fresh folder and a
        /// fresh UserAnswer.
        /// </summary>
        private readonly string destinationPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        private readonly UserAnswer updateView = new UserAnswer();

        public UpgradeProcessTests()
        {
            Directory.CreateDirectory(destinationPath);
        }

        private AutoUpgradeProcess NewAutoUpgradeProcess(bool alwaysCheckUpdates)
        {
            // Every collaborator that Execute uses is set here, since the process builds none of
            // them itself.
            return new AutoUpgradeProcess
            {
                ApplicationUpdateInfos = UpdateCheckTests.Applications(),
                DestinationPath = destinationPath,
                AlwaysCheckUpdates = alwaysCheckUpdates,
                DownloadController = new CommandCenterDownloadController { DownloadingUpgradeView = new Download() },
                UpdateVersionService = new UpdateVersionServiceClass { ServiceClient = ObjectFactory.NewCommandCenterServiceSoap() },
                UpdateVersionView = updateView,
            };
        }

        [Fact]
        public void AutoUpgradeDownloadsTheConfirmedUpdate()
        {
            // Yes confirms the entry that SelectUpdate preselects, the first marked one, which is
            // UpdateExample.
            updateView.Answer = MsgBoxResult.Yes;
            var process = NewAutoUpgradeProcess(true);
            using (UpdateCheckTests.StartStub())
            {
                process.Execute();
            }

            Assert.Equal("UpdateExample", updateView.ApplicationUpdateInfoSelected.ApplicationName);
            // The view receives the whole list, not only the application that has an update.
            Assert.Equal(2, updateView.ApplicationUpdateInfos.Count);
            Assert.Equal(Path.Combine(destinationPath, "UpdateExampleSetup.cmd"), process.DownloadedFile);
            Assert.True(File.Exists(process.DownloadedFile));
        }

        [Fact]
        public void AutoUpgradeDownloadsNothingWhenDeclinedOrNotDue()
        {
            updateView.Answer = MsgBoxResult.No;
            var declined = NewAutoUpgradeProcess(true);
            // Days are read when Execute runs, so -1 makes the check not due for the process built
            // with AlwaysCheckUpdates false.
            new CommandCenterUpdateTimeFrame().SetNotificationDays(-1);
            var notDue = NewAutoUpgradeProcess(false);
            using (UpdateCheckTests.StartStub())
            {
                declined.Execute();
                // The declined run reached the view, so it found the update and stopped only at
                // the user's No.
                Assert.NotNull(updateView.ApplicationUpdateInfos);

                // Clearing the list shows whether the second run reaches the view; still null
                // afterwards means it returned before SelectUpdate.
                updateView.ApplicationUpdateInfos = null;
                notDue.Execute();
            }

            Assert.Equal(string.Empty, declined.DownloadedFile);
            Assert.Null(updateView.ApplicationUpdateInfos);
            Assert.Equal(string.Empty, notDue.DownloadedFile);
            // Neither run may leave a file in the folder.
            Assert.Empty(Directory.GetFiles(destinationPath));
        }

        [Fact]
        public void TutorialDownloadDownloadsWithoutAsking()
        {
            // With the schedule off, a download here can only come from the check that
            // TutorialDownloadProcess always runs, and no view is asked.
            new CommandCenterUpdateTimeFrame().SetNotificationDays(-1);
            var process = new TutorialDownloadProcess
            {
                ApplicationUpdateInfos = UpdateCheckTests.Applications(),
                DestinationPath = destinationPath,
                DownloadController = new TutorialDownloadController { DownloadingUpgradeView = new Download() },
                UpdateVersionService = new UpdateVersionServiceClass { ServiceClient = ObjectFactory.NewCommandCenterServiceSoap() },
            };
            using (UpdateCheckTests.StartStub())
            {
                process.Execute();
            }

            Assert.True(File.Exists(Path.Combine(destinationPath, "UpdateExampleSetup.cmd")));
            Assert.Equal(Path.Combine(destinationPath, "UpdateExampleSetup.cmd"), process.DownloadedFile);
        }

        /// <summary>
        /// The user's side of the details dialog.
        /// </summary>
        private class UserAnswer : UpdateView
        {
            /// <summary>
            /// The result that ShowDetailsAndConfirmUpdate returns; the selected entry stays as the
            /// process set it.
            /// </summary>
            public MsgBoxResult Answer { get; set; }
            public bool IsOptionsVisible { get; set; }
            public ObservableCollection<ApplicationUpdateInfo> ApplicationUpdateInfos { get; set; }
            public ApplicationUpdateInfo ApplicationUpdateInfoSelected { get; set; }

            public MsgBoxResult ShowDetailsAndConfirmUpdate()
            {
                return Answer;
            }
        }

        /// <summary>
        /// The downloading window's work, without the window.
        /// </summary>
        private class Download : Views.DownloadingUpgradeView
        {
            public string HttpAddress { get; set; }
            public string DownloadedFile { get; set; }
            public string DownloadErrorMessage { get; set; }
            public string ImagePath { get; set; }
            public WebClientWrapper WebClientWrapper { get; set; }
            public bool WasDownloaded { get; private set; }
            public bool CompletedDownload { get { return WasDownloaded; } }
            /// <summary>
            /// Null, as there is no window; CommandCenterDownloadController never reads it.
            /// </summary>
            public Dispatcher Dispatcher { get { return null; } }

            public void Start()
            {
                // Runs synchronously, so CompletedDownload is already set when the controller
                // reads it right after Start.
                WasDownloaded = new WebClientWrapperClass().DownloadFile(HttpAddress, DownloadedFile);
            }
        }
    }
}

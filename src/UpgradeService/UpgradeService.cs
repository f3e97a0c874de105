/*
 * Declares the contracts for an application upgrade: checking for a new version, asking the user,
 * downloading the file and launching it. Everything here is an interface, enum or delegate, with
 * no implementations. The types are linked through shared members: the list of
 * ApplicationUpdateInfo items, the downloaded file path, and the status values reported to a check
 * view.
 */
using System;
using System.Windows;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Microsoft.Win32;

namespace UpgradeService
{
    /// <summary>
    /// Takes a source address and a local file name, and reports the outcome as a Boolean.
    /// </summary>
    public interface WebClientWrapper {
        bool DownloadFile(String httpAddress, String destinationFileName);
    }

    /// <summary>
    /// These three values are the only outcomes UpdateVersionCheckView.UpdateView can receive.
    /// </summary>
    public enum UpdateVersionServiceStatus
    {
        NewVersionFound, LatestVersionPresent, VersionCheckFailed
    }

    public interface DownloadController
    {
        void Start(String httpVersionLocation, String destinationPath);
        String DownloadedFile { get; }
    }

    public interface DownloadingUpgradeView: INotifyPropertyChanged 
    {
        void Start();
        Boolean CompletedDownload { get; }
        String HttpAddress { get; set; }
        String DownloadedFile { get; set; }
        String DownloadErrorMessage { get; set; }
        String ImagePath { get; set; }
    }

    /// <summary>
    /// Extends UpdateVersionCheckView, so every implementation must also provide ShowView and
    /// UpdateView.
    /// </summary>
    public interface UpdateVersionService: UpdateVersionCheckView
    {
        Boolean IsViewVisible { get; set; }
        /// <summary>
        /// Takes the same collection type that UpgradeProcess and UpdateView expose as
        /// ApplicationUpdateInfos.
        /// </summary>
        void HasNewVersion(ObservableCollection<UpgradeService.Classes.ApplicationUpdateInfo> applicationUpdateInfos);
        Boolean IsTimeToCheckNewVersion();
    }

    public interface UpgradeProcess
    {
        ObservableCollection<UpgradeService.Classes.ApplicationUpdateInfo> ApplicationUpdateInfos { get; set; }
        String DestinationPath { get;  }
        String DownloadedFile { get; }
        Boolean IsTimeToCheckNewVersion { get; }
        Boolean AlwaysCheckUpdates { get; }
        Boolean ExistsNewVersion { get; }
        void Execute();
    }

    public interface UpdateController
    {
        Boolean AlwaysCheckUpdates { get; set; }
        Boolean IsViewVisible { get; set; }
        /// <summary>
        /// Returns an UpgradeProcess, whose Execute drives one upgrade run.
        /// </summary>
        UpgradeProcess NewAutoUpdateProcess();
        void SetupCulture();
        Boolean IsAvailableUpdate();
        Boolean IsAvailableAcceptedAutomaticUpdate();
        Boolean IsOptionsVisible { get; set; }
        /// <summary>
        /// Takes a file path, matching the DownloadedFile value exposed by DownloadController and
        /// UpgradeProcess.
        /// </summary>
        void LaunchUpdate(String downloadedFile);
        Boolean UpdateWasDownloaded(String downloadedFile);
    }

    public interface UpdateOptionsView {
        Boolean AutoCheck { get; set; }
        UpdateController UpdateController { get; set; }
        /// <summary>
        /// Returns a nullable Boolean, so a caller must handle null as well as true and false.
        /// </summary>
        Nullable<bool> ShowView();
    }    

    public interface UpdateVersionCheckView
    {
        void ShowView();
        void UpdateView(UpdateVersionServiceStatus status);
    }

    public interface UpdateView {
        GarriVel.Tools.MsgBoxResult ShowDetailsAndConfirmUpdate();
        Boolean IsOptionsVisible { get; set; }
        ObservableCollection<UpgradeService.Classes.ApplicationUpdateInfo> ApplicationUpdateInfos { get; set; }
        UpgradeService.Classes.ApplicationUpdateInfo ApplicationUpdateInfoSelected { get; set; }
        }

    
}

namespace UpgradeService.Views
{
    /// <summary>
    /// Takes no arguments and returns nothing.
    /// </summary>
    public delegate void LaunchDialogEventHandler();
}

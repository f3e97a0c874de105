/*
 * Builds the objects that make up the update flow, and every call creates fresh instances with
 * nothing cached. An update process gets a download controller, which gets its own downloading
 * window and web client wrapper. It also gets an update version service, which gets a service
 * channel and a check dialog. FindAvailableApplicationUpdateInfos builds the list of applications
 * to check. The first entry is always the running executable, and a second is added for an
 * assembly whose path is stored in the local-machine registry.
 */
namespace  UpgradeService.Classes
{
    using System;
    using System.Collections.ObjectModel;
    using System.Reflection;
    using System.Configuration;
    using System.Linq;
    using System.ServiceModel;
    using System.ServiceModel.Configuration;
    using AutomaticUpdateService;
    using Controllers;
    using GarriVel.CommandCenter.Tools;
    using GarriVel.Tools;
    using GarriVel.Tools.Classes;
    using Helpers;
    using Microsoft.Win32;
    using System.Globalization;

    public class ObjectFactory
    {
        public static UpdateVersionService NewUpdateVersionService(bool isViewVisible)
        {
            // Each call opens a new channel and creates a new check dialog; the service only shows
            // that dialog when isViewVisible is true.
            return new UpdateVersionServiceClass
                {
                    ServiceClient = NewCommandCenterServiceSoap(),
                    UpdateVersionCheckView = NewUpdateVersionCheckViewDlg(),
                    IsViewVisible = isViewVisible,
                };
        }

        /// <summary>
        /// The channel to the update service, at the address of the host's configuration endpoint
        /// "CommandCenterServiceSoap". The endpoint is read here rather than named to ChannelFactory,
        /// since Mono finds a named endpoint's contract by loading every type of every loaded
        /// assembly, and the WPF types of these ones can't load there.
        /// </summary>
        public static CommandCenterServiceSoap NewCommandCenterServiceSoap()
        {
            var clientSection = (ClientSection)ConfigurationManager.GetSection("system.serviceModel/client");
            // First throws when no endpoint has this name, and a missing client section leaves
            // clientSection null, so a host without this configuration fails here.
            var endpoint = clientSection.Endpoints.Cast<ChannelEndpointElement>().First(x => x.Name == "CommandCenterServiceSoap");
            // A BasicHttpBinding is always built whatever binding type the endpoint names; an
            // empty binding configuration name gives the default binding, otherwise the named
            // basicHttpBinding settings are loaded.
            var binding = string.IsNullOrEmpty(endpoint.BindingConfiguration) ? new BasicHttpBinding() : new BasicHttpBinding(endpoint.BindingConfiguration);
            return ChannelFactory<CommandCenterServiceSoap>.CreateChannel(binding, new EndpointAddress(endpoint.Address));
        }

        public static Views.DownloadingUpgradeView NewDownloadingUpgradeWindow()
        {
            return new Views.DownloadingUpgradeWindow
                {
                    WebClientWrapper = new WebClientWrapperClass(), 
                    };
        }

        public static UpdateVersionCheckView NewUpdateVersionCheckViewDlg()
        {
            return new Views.UpdateVersionCheckViewDlg();
        }

        public static UpdateOptionsView NewUpdateOptionsViewDlg(string version, bool autoCheck, bool isOptionsVisible)
        {
            // The controller given to the dialog always has AlwaysCheckUpdates and IsViewVisible
            // set to true; only option visibility comes from the caller.
            return new Views.UpdateOptionsViewDlg
            {
                AutoCheck= autoCheck,
                UpdateController= NewApplicationUpdateController(true, true, isOptionsVisible),
            };
        }

        public static UpgradeProcess NewTutorialDownloadProcess(ObservableCollection<ApplicationUpdateInfo> applicationUpdateInfos, string destinationPath, bool isViewVisible)
        {
            // Differs from the automatic process in its download controller and in having no
            // update view or AlwaysCheckUpdates setting.
            return new TutorialDownloadProcess
                {
                    ApplicationUpdateInfos = applicationUpdateInfos, 
                    DestinationPath = destinationPath, 
                    DownloadController = NewTutorialDownloadController(), 
                    UpdateVersionService = NewUpdateVersionService(isViewVisible)
                };
        }

        public static UpgradeProcess NewAutoUpgradeProcess(ObservableCollection<ApplicationUpdateInfo> applicationUpdateInfos, string destinationPath, bool alwaysCheckUpdates, bool isViewVisible, bool isOptionsVisible)
        {
            return new AutoUpgradeProcess
                {
                    ApplicationUpdateInfos = applicationUpdateInfos,
                    DestinationPath = destinationPath, 
                    AlwaysCheckUpdates = alwaysCheckUpdates,
                    DownloadController = NewCommandCenterDownloadController(),
                    UpdateVersionService = NewUpdateVersionService(isViewVisible),
                    UpdateVersionView = NewUpdateVersionView(isOptionsVisible),
                };
        }

        public static UpdateView NewUpdateVersionView(bool isOptionsVisible)
        {
            return new Views.UpdateVersionViewDlg
                       {
                           IsOptionsVisible = isOptionsVisible,
                       };
        }

        private static DownloadController NewCommandCenterDownloadController()
        {
            // Each download controller owns a new downloading window, which in turn owns a new web
            // client wrapper without credentials.
            return new CommandCenterDownloadController { DownloadingUpgradeView = NewDownloadingUpgradeWindow() };
        }

        private static DownloadController NewTutorialDownloadController()
        {
            return new TutorialDownloadController { DownloadingUpgradeView = NewDownloadingUpgradeWindow() };
        }

        public static UpdateController NewApplicationUpdateController(bool alwaysCheckUpdates, bool isViewVisible, bool isOptionsVisible)
        {
            return new ApplicationUpdateController { AlwaysCheckUpdates = alwaysCheckUpdates, IsViewVisible = isViewVisible, IsOptionsVisible = isOptionsVisible }; 
        }

        public static ObservableCollection<ApplicationUpdateInfo> FindAvailableApplicationUpdateInfos()
        {
            AssemblyName applicationNameVersion = Assembly.GetEntryAssembly().GetName();
            var applicationUpdateInfos = new ObservableCollection<ApplicationUpdateInfo>
                {
                    new ApplicationUpdateInfo 
                    { 
                        ApplicationName = applicationNameVersion.Name, 
                        CurrentVersion = applicationNameVersion.Version.ToStringWithoutRevision(), 
                        Model = SystemInfo.ReadPCModel() ?? "All", 
                        Culture = CultureInfo.CurrentUICulture.Name,
                    },
                };
            // Reads the InstallPath value under the local-machine Software key of a second
            // application.
            var registryService = new RegistryServiceClass(false, Registry.LocalMachine, "Software", "Cyberel\\GraphicsAmplifier");
            var graphicsAmplifierPath = (string)registryService.GetRegistryValue("InstallPath");

            // The second entry is added only when the value is non-empty and names an existing
            // file.
            if (!string.IsNullOrEmpty(graphicsAmplifierPath) && System.IO.File.Exists(graphicsAmplifierPath))
            {
                // LoadFrom loads the file into this process just to read its name and version; a
                // file that isn't a loadable assembly throws here, and the exception leaves this
                // method.
                var graphicsAmplifierAssembly = Assembly.LoadFrom(graphicsAmplifierPath);

                if (graphicsAmplifierAssembly != null)
                {
                    applicationUpdateInfos.Add(new ApplicationUpdateInfo
                    {
                        ApplicationName = graphicsAmplifierAssembly.GetName().Name,
                        CurrentVersion = graphicsAmplifierAssembly.GetName().Version.ToStringWithoutRevision(),
                        Model = SystemInfo.ReadPCModel() ?? "All",
                        Culture = CultureInfo.CurrentUICulture.Name,

                    });
                }
            }

            // The list holds one entry, or two when the second assembly was found.
            return applicationUpdateInfos;
        }
    }
}

/*
 * Implements the update service contract locally, with no network call. Platform queries get a
 * fixed answer built from the request, and plain version queries always throw
 * NotSupportedException.
 */
using System;
using UpgradeService.AutomaticUpdateService;

namespace UpgradeService.Classes
{
    public class CommandCenterServiceSoapDummy : CommandCenterServiceSoap
    {
        public LatestVersionData IsThereAnyUpdate(VersionData versionInfo)
        {
            throw new NotSupportedException();
        }

        public LatestVersionData IsThereAnyUpdatebyPlatform(VersionPlatformData versionInfo)
        {
            var result = new LatestVersionData() { 
                ApplicationName = versionInfo.ApplicationName, 
                ReleaseNotes = null, 
                SystemModel = versionInfo.SystemModel, 
                VersionNumber = "1.0.0.0",
                HttpVersionLocation = string.Format("http://localhost/{0}/alienfx_basic.exe", versionInfo.Culture)
            };

            return result;
        }

    }
}

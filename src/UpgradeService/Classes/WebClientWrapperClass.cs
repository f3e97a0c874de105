/*
 * Downloads a URL to a local file with WebClient and reports only success or failure as a bool,
 * using credentials when they were passed to the constructor.
 */
namespace   UpgradeService.Classes
{
    using System;
    using System.Net;

    public class WebClientWrapperClass : UpgradeService.WebClientWrapper
    {
        private readonly ICredentials credentials;

        public WebClientWrapperClass()
        {}

        public WebClientWrapperClass(ICredentials networkcredentials)
        {
            credentials = networkcredentials;
        }

#pragma warning disable 0168
        public bool DownloadFile(string httpAddress, string destinationFileName)
        {
            try
            {
                // With the parameterless constructor, credentials stays null and the request is
                // sent without credentials.
                var client = new WebClient { Credentials = credentials };
                client.DownloadFile(httpAddress, destinationFileName);
                return true;
            }
            catch(Exception e)
            {
                return false;
            }
        }
#pragma warning restore 0168
    }
}

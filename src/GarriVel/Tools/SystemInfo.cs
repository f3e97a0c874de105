namespace GarriVel.Tools
{
    using System;
    using GarriVel.Tools.Classes;
    using Microsoft.Win32;

    public static class SystemInfo
    {
        /// <summary>
        /// The platform that the update service is told.
        /// </summary>
        public static string Platform
        {
            get { return Environment.Is64BitOperatingSystem ? "x64" : "x86"; }
        }

        /// <summary>
        /// The PC's model name, or null when the BIOS does not give one.
        /// </summary>
        public static string ReadPCModel()
        {
            var registryService = new RegistryServiceClass(false, Registry.LocalMachine, "HARDWARE", "DESCRIPTION\\System\\BIOS");
            return registryService.GetRegistryValue("SystemProductName") as string;
        }
    }
}

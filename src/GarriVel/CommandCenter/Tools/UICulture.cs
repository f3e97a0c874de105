namespace GarriVel.CommandCenter.Tools
{
    using System.Globalization;

    public static class UICulture
    {
        /// <summary>
        /// The culture kept in the settings key, else the current UI culture.
        /// </summary>
        public static CultureInfo Current
        {
            get
            {
                var name = CommandCenterUpdateTimeFrame.Settings.GetRegistryValue("Culture") as string;
                return string.IsNullOrEmpty(name) ? CultureInfo.CurrentUICulture : new CultureInfo(name);
            }
        }
    }
}

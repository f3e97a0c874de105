/*
 * Reads and writes the update-check schedule as values under Software\GarriVel\CommandCenter in
 * the current user's registry: the number of days between checks and the date of the last check.
 * Reads go through the shared read-only Settings service, which UICulture also uses. Writes open
 * or create the key on each call. The last check date is stored as an invariant-culture round-trip
 * string, so GetLastCheckDate parses back the same instant and Kind.
 */
namespace GarriVel.CommandCenter.Tools
{
    using System;
    using System.Globalization;
    using GarriVel.Tools.Classes;
    using Microsoft.Win32;

    /// <summary>
    /// Keeps the update check schedule in the current user's settings key.
    /// </summary>
    public class CommandCenterUpdateTimeFrame : IDaysToNotifyUpdatesReader, IDaysToNotifyUpdatesSetter
    {
        private const int defaultNotificationDays = 31;
        private const string settingsKey = "GarriVel\\CommandCenter";

        internal static readonly RegistryServiceClass Settings =
            new RegistryServiceClass(false, Registry.CurrentUser, "Software", settingsKey);

        public int GetNotificationDays()
        {
            // A missing key or value gives the 31-day default; SetNotificationDays stores an int,
            // which reads back as an int for the cast.
            return (int)(Settings.GetRegistryValue("NotificationDays") ?? defaultNotificationDays);
        }

        public DateTime GetLastCheckDate()
        {
            var lastCheckDate = Settings.GetRegistryValue("LastCheckDate") as string;
            return lastCheckDate == null
                ? DateTime.MinValue
                : DateTime.Parse(lastCheckDate, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind);
        }

        public void SetNotificationDays(int days)
        {
            SetValue("NotificationDays", days);
        }

        public void SetLastCheckDate(DateTime lastCheckDate)
        {
            SetValue("LastCheckDate", lastCheckDate.ToString("o", CultureInfo.InvariantCulture));
        }

        private static void SetValue(string name, object value)
        {
            // CreateSubKey opens the key writable and creates it on first use, which the read-only
            // Settings service cannot do.
            using (var key = Registry.CurrentUser.CreateSubKey("Software\\" + settingsKey))
            {
                key.SetValue(name, value);
            }
        }
    }
}

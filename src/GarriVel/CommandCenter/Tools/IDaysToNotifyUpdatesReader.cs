namespace GarriVel.CommandCenter.Tools
{
    using System;

    public interface IDaysToNotifyUpdatesReader
    {
        /// <summary>
        /// Days between two update checks; -1 when updates are off.
        /// </summary>
        int GetNotificationDays();
        DateTime GetLastCheckDate();
    }

    public interface IDaysToNotifyUpdatesSetter
    {
        void SetNotificationDays(int days);
        void SetLastCheckDate(DateTime lastCheckDate);
    }
}

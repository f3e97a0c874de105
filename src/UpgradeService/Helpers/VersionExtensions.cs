/*
 * Formats a version with only major, minor and build, dropping the revision.
 */
namespace UpgradeService.Helpers
{
    using System;

    public static class VersionExtensions
    {
        /// <summary>
        /// "1.2.3" for 1.2.3.4.
        /// </summary>
        public static string ToStringWithoutRevision(this Version version)
        {
            return version.ToString(3);
        }
    }
}

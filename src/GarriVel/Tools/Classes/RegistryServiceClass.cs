/*
 * Reads single values from one registry subkey, given as a base key plus two path parts joined by
 * a backslash. The subkey is opened and closed again on each read, so every read sees the values
 * present at that moment.
 */
namespace GarriVel.Tools.Classes
{
    using Microsoft.Win32;

    public class RegistryServiceClass
    {
        private readonly bool writable;
        private readonly RegistryKey baseKey;
        private readonly string subKeyName;

        public RegistryServiceClass(bool writable, RegistryKey baseKey, string first, string second)
        {
            this.writable = writable;
            this.baseKey = baseKey;
            subKeyName = first + "\\" + second;
        }

        /// <summary>
        /// Null when the key or the value is absent.
        /// </summary>
        public object GetRegistryValue(string name)
        {
            using (var key = baseKey.OpenSubKey(subKeyName, writable))
            {
                return key == null ? null : key.GetValue(name);
            }
        }
    }
}

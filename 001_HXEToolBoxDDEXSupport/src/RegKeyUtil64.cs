using System;
using Microsoft.Win32;

namespace HXEToolBox.DDEXSupport
{
    /// <summary>
    /// Opens registry keys in the 64-bit view, so that a 32-bit process sees the data sources that
    /// 64-bit ODBC drivers register.
    /// </summary>
    static class RegKeyUtil64
    {
        public const RegistryHive HKEY_LOCAL_MACHINE = RegistryHive.LocalMachine;
        public const RegistryHive HKEY_CURRENT_USER = RegistryHive.CurrentUser;

        public static bool IsWin64()
        {
            return Environment.Is64BitOperatingSystem;
        }

        /// <summary>
        /// Returns null when the key does not exist.
        /// </summary>
        public static RegistryKey RegKeyOpenEx64(RegistryHive hive, string subKey, bool writable)
        {
            using (RegistryKey baseKey = RegistryKey.OpenBaseKey(hive, RegistryView.Registry64))
            {
                return baseKey.OpenSubKey(subKey, writable);
            }
        }
    }
}

/*
 * Lists and reads HANA ODBC data sources from the Windows registry. The public list method reads
 * the "ODBC Data Sources" key under both the local-machine and current-user hives into one
 * ArrayList, which the private overload filters and de-duplicates. ReadServerName then looks up a
 * single data source's own key to get its server node.
 */
using System;
using System.Collections;
using Microsoft.Win32;

namespace HXEToolBox.DDEXSupport
{
    public class Configuration
    {

		/// <summary>
		/// Builds the list of data source names, reading the machine-wide hive first and the
		/// current-user hive second. Duplicate filtering is case-insensitive, so a name in both
		/// hives is listed once.
		/// </summary>
		public static ArrayList GetODBCDataSources()
		{
			ArrayList dataSources = new ArrayList();
			string path = @"Software\ODBC\ODBC.INI\ODBC Data Sources";
            // On 64-bit Windows the keys are opened through RegKeyUtil64 rather than the Registry
            // class. Both branches read the same two hives in the same order.
            if (RegKeyUtil64.IsWin64())
            {
                RegistryKey hklmKey = RegKeyUtil64.RegKeyOpenEx64(RegKeyUtil64.HKEY_LOCAL_MACHINE, path, false);
				GetODBCDataSources(dataSources, hklmKey);
                RegistryKey hkcuKey = RegKeyUtil64.RegKeyOpenEx64(RegKeyUtil64.HKEY_CURRENT_USER, path, false);
				GetODBCDataSources(dataSources, hkcuKey);
            }
            else
            {
				GetODBCDataSources(dataSources, Microsoft.Win32.Registry.LocalMachine.OpenSubKey(path));
				GetODBCDataSources(dataSources, Microsoft.Win32.Registry.CurrentUser.OpenSubKey(path));
			}
			return dataSources;
		}

		/// <summary>
		/// Keeps only string values whose data, after trimming and upper-casing, contains
		/// "HDBODBC". A null key is skipped silently, which covers a hive that has no ODBC entries.
		/// The key is closed once its values are read.
		/// </summary>
		private static void GetODBCDataSources(ArrayList dataSources, RegistryKey regKey)
		{
			if ((dataSources != null) && (regKey != null))
			{
				string[] dsNames = regKey.GetValueNames();
				foreach (string dsName in dsNames)
				{
					Object dsDriver = regKey.GetValue(dsName);
					if ((dsDriver != null) && (dsDriver is string) && (dsDriver.ToString().Trim().ToUpper().IndexOf("HDBODBC") >= 0))
					{
						bool exists = false;
						foreach (string registeredDSName in dataSources)
						{
							if (String.Compare(registeredDSName, dsName, true) == 0)
							{
								exists = true;
								break;
							}
						}
						if (!exists)
						{
							dataSources.Add(dsName);
						}
					}
				}
				regKey.Close();
			}
	    }


		/// <summary>
		/// Looks in the machine hive first and falls back to the user hive only when the key can't
		/// be opened there.
		/// </summary>
		internal static string ReadServerName(string datasourceName)
        {
            string keyPath = @"Software\ODBC\ODBC.INI" + @"\" + datasourceName;
            RegistryKey regKey = null;

            if (RegKeyUtil64.IsWin64())
            {
                regKey = RegKeyUtil64.RegKeyOpenEx64(RegKeyUtil64.HKEY_LOCAL_MACHINE, keyPath, false);
                if (regKey == null)
                {
                    regKey = RegKeyUtil64.RegKeyOpenEx64(RegKeyUtil64.HKEY_CURRENT_USER, keyPath, false);
                }
            }
            else
            {
                regKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(keyPath);
                if(regKey == null)
                {
                    regKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(keyPath);
                }
            }
            // Returns "" when neither hive has the key. If the key exists but ServerNode is
            // missing or is not a string, the "as" cast yields null instead.
            string serverName = regKey == null ? "" : regKey.GetValue("ServerNode") as string;
            regKey?.Close();
            return serverName;
        }
    }
}

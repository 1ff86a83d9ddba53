using System;
using Microsoft.Win32;

namespace OblaLio
{
    // Small string values that the licence code and the program keep under the current user's key.
    public partial class License
    {
        /// <summary>
        /// The value under HKEY_CURRENT_USER\KeyName, or null when the key or value is missing.
        /// </summary>
        public static string GetStringFromRegistry(string KeyName, string ValueName)
        {
            return GetStringFromRegistry(Registry.CurrentUser, KeyName, ValueName);
        }

        public static string GetStringFromRegistry(RegistryKey Root, string KeyName, string ValueName)
        {
            try
            {
                using (RegistryKey RegKey = Root.OpenSubKey(KeyName))
                {
                    return RegKey == null ? null : RegKey.GetValue(ValueName) as string;
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static void SaveStringToRegistry(string KeyName, string ValueName, string Value)
        {
            try
            {
                RegistryKey RegKey = Registry.CurrentUser.CreateSubKey(KeyName);
                RegKey.SetValue(ValueName, Value, RegistryValueKind.String);
                RegKey.Close();
            }
            catch (Exception)
            {
            }
        }

        public static void DeleteRegistryValue(string KeyName, string ValueName)
        {
            try
            {
                using (RegistryKey RegKey = Registry.CurrentUser.OpenSubKey(KeyName, true))
                {
                    if (RegKey != null)
                    {
                        RegKey.DeleteValue(ValueName, false);
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }
}

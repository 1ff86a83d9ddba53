using System;
using System.Runtime.InteropServices;

namespace Melmedex.Apip.Client
{
    /// <summary>
    /// Wraps a native configuration built from global, regional and user files; the three checks
    /// below are separate and callers combine them.
    /// </summary>
    public class Configuration
    {
        /// <summary>
        /// The Apip analytics configuration system allowing to add required configuration files
        /// </summary>
        /// <param name="filesProvider">The configuration files provider is composed of a Global, Region, and User path</param>
        public Configuration(IConfigurationFilesProvider filesProvider)
        {
            // Null paths become empty strings; the provider is asked once, so later path changes
            // are not seen by this instance.
            _nativeConfig = CSharp_ApipConfiguration_CreateApipConfiguration(filesProvider.GetGlobalConfigurationFilePath() ?? String.Empty, filesProvider.GetRegionConfigurationFilePath() ?? String.Empty, filesProvider.GetUserConfigurationFilePath() ?? String.Empty);
        }

        /// <summary>
        /// Indicates if Apip analytics gathering from the current client has been specifically allowed in the global analytics configuration file.
        /// </summary>
        public bool IsAllowedByGlobalConfiguration
        { 
            // Each read calls into native code, so the value is not cached on the managed side.
            get { return CSharp_ApipConfiguration_IsAllowedByGlobalConfiguration(_nativeConfig); }
        }

        /// <summary>
        /// Indicates if Apip analytics gathering from the current client has been specifically allowed in the regional analytics configuration file.
        /// </summary>
        public bool IsAllowedInRegion
        { 
            get { return CSharp_ApipConfiguration_IsAllowedInRegion(_nativeConfig); }
        }

        /// <summary>
        /// Indicates if Apip analytics gathering from the current client has been allowed in the user analytics configuration file.
        /// </summary>
        public bool IsEnabledByUser
        {
            // Reflects the user file; pair with HasUserConfiguration to tell an explicit choice
            // from a missing file.
            get { return CSharp_ApipConfiguration_IsEnabledByUser(_nativeConfig); }
        }

        /// <summary>
        /// Sets the user setting for Apip analytics gathering in the user analytics configuration file.
        /// </summary>
        /// <param name="isEnabled">Sets the user setting for Apip analytics gathering to enabled if this value is set to true, otherwise disabled</param>
        public void SaveUserSetting(bool isEnabled)
        {
            // Writes the choice to the user configuration file given at construction.
            CSharp_ApipConfiguration_SaveUserSetting(_nativeConfig, isEnabled);
        }


        /// <summary>
        /// True when the native side finds a user configuration; lets callers tell a user with no
        /// saved choice from one who chose.
        /// </summary>
        public bool HasUserConfiguration
        {
            get { return CSharp_ApipConfiguration_HasUserConfiguration(_nativeConfig); }
        }


        /// <summary>
        /// Never returns null: the custom marshaler turns a null or empty native string into an
        /// empty string and frees the native buffer.
        /// </summary>
        public string GetAnalyticsServerUrl()
        {
            return CSharp_ApipConfiguration_GetAnalyticsServerUrl(_nativeConfig);
        }

        /// <summary>
        /// Set once in the constructor and never released by this class.
        /// </summary>
        private IntPtr _nativeConfig;

        #region Native library function declarations
        [DllImport("ApipWrapper.dll", CharSet = CharSet.Unicode, EntryPoint = "CSharp_ApipConfiguration_CreateApipConfiguration")]
        private static extern IntPtr CSharp_ApipConfiguration_CreateApipConfiguration(string globalConfigFilePath, string regionConfigFilePath, string userConfigFilePath);

        /// <summary>
        /// Return marshaled as a one-byte bool to match the native signature; the default four-byte
        /// BOOL would read extra bytes.
        /// </summary>
        [DllImport("ApipWrapper.dll", CharSet = CharSet.Unicode, EntryPoint = "CSharp_ApipConfiguration_IsAllowedByGlobalConfiguration")]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool CSharp_ApipConfiguration_IsAllowedByGlobalConfiguration(IntPtr config);

        [DllImport("ApipWrapper.dll", CharSet = CharSet.Unicode, EntryPoint = "CSharp_ApipConfiguration_IsAllowedInRegion")]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool CSharp_ApipConfiguration_IsAllowedInRegion(IntPtr config);

        [DllImport("ApipWrapper.dll", CharSet = CharSet.Unicode, EntryPoint = "CSharp_ApipConfiguration_IsEnabledByUser")]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool CSharp_ApipConfiguration_IsEnabledByUser(IntPtr config);

        [DllImport("ApipWrapper.dll", CharSet = CharSet.Unicode, EntryPoint = "CSharp_ApipConfiguration_SaveUserSetting")]
        private static extern void CSharp_ApipConfiguration_SaveUserSetting(IntPtr config, [MarshalAs(UnmanagedType.I1)] bool isEnabled);

        [DllImport("ApipWrapper.dll", CharSet = CharSet.Unicode, EntryPoint = "CSharp_ApipConfiguration_HasUserConfiguration")]
        [return: MarshalAs(UnmanagedType.I1)]
        private static extern bool CSharp_ApipConfiguration_HasUserConfiguration(IntPtr config);

        /// <summary>
        /// The custom marshaler copies the returned string and then frees the native buffer with
        /// the library's own delete routine.
        /// </summary>
        [DllImport("ApipWrapper.dll", CharSet = CharSet.Unicode, EntryPoint = "CSharp_ApipConfiguration_GetAnalyticsServerUrl")]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(CustomStringMarshaler))]
        private static extern string CSharp_ApipConfiguration_GetAnalyticsServerUrl(IntPtr config);


        #endregion
    }

}

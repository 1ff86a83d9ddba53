using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

using Melmedex.Common.Interop;
using Melmedex.Common.Interop.DSPartMgrTypes;
using Melmedex.Common.Interop.AnsCoreObjects;
using WelsaFen.ReferenceManager.COM;
using WelsaFen.RollmarkManager.Configuration.COM;

namespace WelsaFen.Engine.COM
{
    /// <summary>
    /// This is the entry point for the rollmark collections object.  The collections acts as the 
    /// manager for the configuration nodes.
    /// </summary>
    [Guid("fd5f9d9a-279c-45e8-acf7-d5e0924b7d5e"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public interface IAnsRollmarkQueryCOM
    {
        /// <summary>
        /// Returns the rollmark based on the given unique id.
        /// </summary>
        /// <param name="ID">Unique ID of the rollmark</param>
        /// <returns>Rollmark with the given unique ID</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsConfigurationRollmarkCOM 
        GetRollmarkById([In] uint ID);

        /// <summary>
        /// Retrieves a Rollmark which corresponds to the current state of the Model
        /// </summary>
        /// <returns>Current state of the model</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsConfigurationRollmarkCOM 
        GetCurrentRollmark();

        /// <summary>
        /// Compares the difference between two rollmarks
        /// </summary>
        /// <param name="sourceRollmark">Rollmark based on which the comparison should take place</param>
        /// <param name="destinationRollmark">Rollmark for which the delta is to be computed</param>
        /// <returns>Configuration Summary object which can be used to iterate over changes for deltas applied between sourceRollmark and destinationRollmark </returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsConfigurationChangeSummaryCOM 
        GetChangesBetweenRollmarks([In, MarshalAs(UnmanagedType.Interface)]IAnsConfigurationRollmarkCOM sourceRollmark,
                                   [In, MarshalAs(UnmanagedType.Interface)] IAnsConfigurationRollmarkCOM destinationRollmark);

        /// <summary>
        /// A boolean representing if the configuration settings have been updated since the current rollmark.
        /// </summary>
        /// <returns>true if the settings in current configuration are not same as settings in current rollmark</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsDirtySinceCurrentRollmark();
    }
}

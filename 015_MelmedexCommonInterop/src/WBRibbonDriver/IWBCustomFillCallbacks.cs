using Melmedex.Core.Interop;
using System;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.WBRibbonDriver
{
    /// <summary>
    /// COM interop interface: the GUID and each DispId must match the native type library, and dual
    /// dispatch means vtable order follows member order here, so members must not be reordered,
    /// inserted or removed. Callbacks are keyed by object id and accumulate until Clear is called.
    /// </summary>
    [ComImport]
    [Guid("8432632e-a248-4b06-9ee6-ac13b7548f9b")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWBCustomFillCallbacks
    {
        #region IWBCustomFillCallbacks Methods

        /// <summary>
        /// Automation id: 1
        /// <para>Adds the specified Python method to the list of methods for this object</para>
        /// <para><para>Returns: Void</para></para>
        /// </summary>
        /// <param name="bstrObjectId">Unique identifier for the object</param>
        /// <param name="methodName">Name of the Python method.</param>
        /// <param name="pArgs">An object implementing IAnsVARIANTColl that holds arguments to pass to the method.</param>
        /// <param name="pyModue">The Python module of the method.</param>
        [DispId(1)]
        void AddCallback([MarshalAs(UnmanagedType.BStr), In] string bstrObjectId, [MarshalAs(UnmanagedType.BStr), In] string methodName, [MarshalAs(UnmanagedType.Interface), In] AnsCoreObjects.IAnsVARIANTColl pArgs, [MarshalAs(UnmanagedType.BStr), In] string pyModue);

        /// <summary>
        /// Automation id: 2
        /// <para>Clears the list of callbacks that are stored</para>
        /// <para><para>Returns: Void</para></para>
        /// </summary>
        [DispId(2)]
        void Clear();

        #endregion
    }
}

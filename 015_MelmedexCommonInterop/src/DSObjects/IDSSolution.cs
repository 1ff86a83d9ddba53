/*
 * Declares the COM interface to a native solution object that holds results. Callers clear all
 * results or one result type, add result objects as bare IUnknown, look them up by set
 * information, and get or set the solution type and an XML flag.
 */
using Melmedex.Common.Interop.DSObjectTypes;
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.DSObjects
{
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("d441be29-35d8-46d9-a18a-0e9198f93d1d")]
    public interface IDSSolution
    {
        void clearAll();
        void clearItem([In, MarshalAs(UnmanagedType.I4)] Melmedex.Common.Interop.DSObjectTypes.DSCoreResultType resType);
        void addResult([In, MarshalAs(UnmanagedType.IUnknown)] object pNodeRes);
        /// <summary>
        /// The found result arrives as an untyped IUnknown object, which the caller must cast to
        /// the interface it needs.
        /// </summary>
        void getResult([In] Melmedex.Common.Interop.DSObjectTypes.DSSetInformation setInfoQuery, [Out, MarshalAs(UnmanagedType.IUnknown)] out object ppNodeRes);
        void setSolutionType([In, MarshalAs(UnmanagedType.U4)] uint clsid);
        void getSolutionType([MarshalAs(UnmanagedType.U4)] out uint pClsid);
        [EditorBrowsable(EditorBrowsableState.Never)]
        void getAllResults([Out, MarshalAs(UnmanagedType.I4)] out int plNumResults, [Out, MarshalAs(UnmanagedType.IUnknown)] IntPtr pResultList);
        void setUsesXML([In] bool vbUsesXML);
        void getUsesXML([Out] out bool vbUsesXML);
    }
}

/*
 * Declares an IUnknown-based COM interface for analysis settings. It holds a numeric ID and solver
 * objects exchanged as IDispatch pointers, and exposes calls to solve, write an input file, check
 * results, notify of changes and set property values.
 */
namespace Melmedex.Common.Interop.AAPWBAddin
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The IID binds the interface, and with an IUnknown vtable the member order decides which
    /// native slot each call reaches.
    /// </summary>
    [ComImport, Guid("2280d81d-cb3b-4963-9f3b-91117091a8ef"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAAPAnalysisSettings
    {
        uint ID { get; [param: In] set; }
        object AAPSolver { [return: MarshalAs(UnmanagedType.IDispatch)] get; [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
        void Solve();
        void WriteInput([In, MarshalAs(UnmanagedType.BStr)] string filename);
        bool OnActivateProperty([In, MarshalAs(UnmanagedType.BStr)] string propName, [In] bool activate);
        object AnalysisSettings { [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        void NotifyChange();
        void CheckResults();
        /// <summary>
        /// vtVal is marshaled as a VARIANT, so any value the marshaler can convert to a VARIANT
        /// type may be passed.
        /// </summary>
        void SetPropertyValueByPropId([In, MarshalAs(UnmanagedType.I4)] int iPropId, [In, MarshalAs(UnmanagedType.Struct)] object vtVal);
        object ApplicationSolver { [return: MarshalAs(UnmanagedType.IDispatch)] get; [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }
    }
}

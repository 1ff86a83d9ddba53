/*
 * Declares two COM classes whose members have no managed bodies. Constructing either class with
 * new creates the COM object registered under its Guid, and each extern member forwards to that
 * object. The first class exposes one property carried as a VARIANT; the second hands an IDispatch
 * object to the native side.
 */
#pragma warning disable 1591

namespace Melmedex.Common.Interop.AAPWBAddin {
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// _JScriptReturnWrapper Class
    /// </summary>
    [ComImport()]
    [Guid("38d4bc92-21a7-40ca-97db-3b5cf024cb71")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _JScriptReturnWrapperClass : IJScriptReturnWrapper {
        
        /// <summary>
        /// The getter and setter share dispatch id 1 and both marshal the object as a VARIANT, so
        /// the value crosses in that form in both directions.
        /// </summary>
        [DispId(1)]
        public virtual extern object Value {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.Struct)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In]
            [param: MarshalAs(UnmanagedType.Struct)]
            set;
        }
    }

    /// <summary>
    /// _SolverProxy Class
    /// </summary>
    [ComImport()]
    [Guid("49f627df-3e16-4b3b-bd85-8442886a653a")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _SolverProxyClass : ISolverProxy {
        
        /// <summary>
        /// The argument goes across as an IDispatch pointer, so it must be an object the runtime
        /// can expose through IDispatch, or null.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetAddin([MarshalAs(UnmanagedType.IDispatch)] object pDisp);
    }
}
#pragma warning restore 1591

/*
 * Exposes a COM object that reports a name and a solver string and answers whether it can handle a
 * given physics type and simulation type. Every member is extern with InternalCall, so the runtime
 * forwards each call to the COM object created from the class's Guid, and a failing HRESULT
 * surfaces as an exception rather than a return code. Callers reach the members through
 * IMBDSolverProxy, because ClassInterfaceType.None generates no class interface of its own.
 */
#pragma warning disable CS1591

namespace Melmedex.Common.Interop.MBDSolverAddIn
{
    /// <summary>
    /// The coclass _MBDSolverProxyClass.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport]
    [global::System.Runtime.InteropServices.TypeLibType(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [global::System.Runtime.InteropServices.ClassInterface(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.Guid("b1c12a5c-21a3-437b-b468-0e60cb8e1ed3")]
    public class _MBDSolverProxyClass : global::Melmedex.Common.Interop.MBDSolverAddIn.IMBDSolverProxy
    {
        /// <summary>
        /// Both accessors carry DispId 1, so late-bound callers resolve the name to this one
        /// property. The value crosses as a BSTR in both directions.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(1)]
        public virtual extern string Name
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(1)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(1)]
            [param: global::System.Runtime.InteropServices.In]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// This has the same shape as Name but uses DispId 2, and nothing on the managed side
        /// limits which strings are accepted.
        /// </summary>
        [global::System.Runtime.InteropServices.DispId(2)]
        public virtual extern string Solver
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(2)]
            [return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            get;
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [global::System.Runtime.InteropServices.DispId(2)]
            [param: global::System.Runtime.InteropServices.In]
            [param: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// The verdict comes back through the ref bool rather than a return value. The caller must
        /// pass an initialized variable and read it after the call. The two enum arguments go in by
        /// value.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispId(3)]
        public virtual extern void CheckSolverValidity(global::Melmedex.Common.Interop.DSObjectTypes.DSPhysicsType ePhysicsType, global::Melmedex.Common.Interop.DSObjectTypes.DSSimulationType eAnalysisType, ref bool vbIsValid);
    }
}

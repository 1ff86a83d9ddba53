/*
 * Wraps a COM event-argument object with analysis, physics and solver type strings, an integer
 * environment id and a collection of physics types. Every property is read/write. Strings pass as
 * BSTRs, and the collection passes as an interface pointer in both directions.
 */
namespace Melmedex.Common.Interop.DSWBApplet
{
    using Melmedex.Common.Interop.AnsCoreObjects;
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [TypeLibType(2), ClassInterface(ClassInterfaceType.None), Guid("E9D69CCF-A641-4D5F-95AA-EF2D97A946C1"), ComImport]
    public class _DSEnvironmentNewAnalysisEventArgsClass : IDSEnvironmentNewAnalysisEventArgs
    {
        public virtual extern string AnalysisType { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] set; }
        /// <summary>
        /// PhysicsType holds one string, while PhysicsTypeColl at DispId 5 holds an IAnsBSTRColl,
        /// so through this wrapper the two are read and set independently.
        /// </summary>
        public virtual extern string PhysicsType { [return: MarshalAs(UnmanagedType.BStr)] [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [DispId(2), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        public virtual extern string SolverType { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(3)] get; [DispId(3), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        /// <summary>
        /// EnvironmentId is the only property here that repeats its DispId on the property
        /// declaration.
        /// </summary>
        [DispId(4)]
        public virtual extern int EnvironmentId { [DispId(4), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)] set; }
        /// <summary>
        /// The setter's value is marked In and marshalled as an interface, so the collection
        /// reference goes to the COM object and nothing is copied back.
        /// </summary>
        public virtual extern IAnsBSTRColl PhysicsTypeColl { [return: MarshalAs(UnmanagedType.Interface)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)] [param: In, MarshalAs(UnmanagedType.Interface)] set; }
    }
}

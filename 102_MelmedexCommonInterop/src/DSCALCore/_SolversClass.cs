/*
 * Wraps the COM class with the declared Guid, and creating it with new instantiates the native
 * object. All five members are extern stubs routed through ISolvers, with no managed logic.
 */
namespace Melmedex.Common.Interop.DSCALCore {
    using Melmedex.Common.Interop.idlDSLibrary;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("7AF27F3C-C69B-41dd-B9FA-6071100B08DE"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), ComImport]
    public class _SolversClass : ISolvers
    {
        /// <summary>
        /// The proxy is passed as a bare IUnknown pointer, so any COM object can be handed in.
        /// Which ones are accepted is decided on the native side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Register([MarshalAs(UnmanagedType.IUnknown), In] object pIUnkSolverProxy);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        public virtual extern void Unregister([MarshalAs(UnmanagedType.IUnknown), In] object pIUnkSolverProxy);
        /// <summary>
        /// Returns an object typed only as IUnknown. Casting it to a needed interface issues a
        /// QueryInterface and throws InvalidCastException if the object lacks that interface.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.IUnknown)]
        public virtual extern object get_SolverByIdentifier([In, MarshalAs(UnmanagedType.BStr)] string bszIdentifier);
        /// <summary>
        /// Takes the same identifier but returns a BSTR string instead of the object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_SolverByIdentifier_ProgId([In, MarshalAs(UnmanagedType.BStr)] string bszIdentifier);
        /// <summary>
        /// A read-only property whose getter is runtime-supplied; the list comes back as an
        /// IDSListWrapper interface pointer.
        /// </summary>
        public virtual extern IDSListWrapper AllSolverNames { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.Interface)] get; }
    }
}

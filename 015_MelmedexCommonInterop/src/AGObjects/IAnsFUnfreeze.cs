/*
 * Describes a native dual COM interface for an object that exposes a name, body and child counts,
 * a FreezeOthers setting, and a run of int-returning state queries. Managed calls go through the
 * vtable in declaration order, or through IDispatch by the dispatch IDs shown. Strings cross as
 * BSTRs and child objects come back as IDispatch.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AGObjects
{
    [ComImport, Guid("1c70cd4c-76bd-4d24-9332-6d8289c34950"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsFUnfreeze
    {
        [DispId(1)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall)][DispId(1)][return: MarshalAs(UnmanagedType.BStr)]get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(1)][param: In][param: MarshalAs(UnmanagedType.BStr)]set; }

        [DispId(2)]
        int NumBodies { [MethodImpl(MethodImplOptions.InternalCall)][DispId(2)]get; }

        /// <summary>
        /// This property is typed with the global::Melmedex.Common.Interop.agmTypes.melvirenYN enum, while the query methods on this interface
        /// return int.
        /// </summary>
        [DispId(3)]
        Melmedex.Common.Interop.agmTypes.melvirenYN FreezeOthers { [MethodImpl(MethodImplOptions.InternalCall)][DispId(3)]get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(3)][param: In]set; }

        /// <summary>
        /// NumChildren sits at dispatch ID 4 here rather than 3 as on IAnsFThirdPartyHost, so IDs
        /// cannot be assumed equal between these interfaces.
        /// </summary>
        [DispId(4)]
        int NumChildren { [MethodImpl(MethodImplOptions.InternalCall)][DispId(4)]get; }

        [DispId(5)]
        Melmedex.Common.Interop.agmTypes.ansFeatureState State { [MethodImpl(MethodImplOptions.InternalCall)][DispId(5)]get; }

        /// <summary>
        /// Method dispatch IDs restart at 101. Methods with the same names appear in a different
        /// order than on IAnsFThirdPartyHost, so each interface's slots must be kept exactly as
        /// declared.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(101)]
        int IsGenerated();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(102)]
        int FeatureType();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(103)]
        int isDeleteable();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(104)]
        int isSuppressible();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(105)]
        int isSuppressed();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(106)]
        int getChange();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(107)]
        void setChange([In] int change);

        /// <summary>
        /// [In][Out] on the ref int copies bodySelected to the callee and copies whatever value it
        /// ends with back to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(108)]
        void ProcessBodies([In][Out] ref int bodySelected);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(109)]
        int IsActive();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(110)]
        int ModelState();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(111)]
        int isEditable();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(112)]
        int isApplyCancel([In][MarshalAs(UnmanagedType.BStr)] ref string propname);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(113)]
        int isCheckable([In][MarshalAs(UnmanagedType.BStr)] ref string propname);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(114)]
        int probGeomPresent();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(115)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetIcon();

        /// <summary>
        /// The returned IDispatch pointer is wrapped by the runtime as a managed object, so
        /// reaching its members needs a cast to a matching interface or late binding.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(116)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object Child([In] int index);
    }
}

/*
 * Declares the COM interface of a native manager that holds an ordered list of criterion
 * selections. Callers read the count, fetch, add or insert entries, remove or reorder them by
 * index, group and expand them by a tag, and call Evaluate. Each member maps directly to a native
 * call through the interop layer.
 */
namespace Melmedex.Common.Interop.AGObjects
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("6D14AECA-6755-47C0-82C8-B76E07EFE933"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsCriterionSelectionsMgr
    {
        [DispId(1)]
        int NumCriterioSelection { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] get; }
        /// <summary>
        /// Entries come back as plain objects marshalled as IDispatch, so callers must cast them or
        /// call them late-bound. AddCriterionSelection is a property getter rather than a method,
        /// so reading it is what invokes the native member.
        /// </summary>
        [DispId(2), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object get_CriterionSelection([In] int index);
        [DispId(3)]
        object AddCriterionSelection { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object get_InsertCriterionSelection([In] int index);
        [DispId(0x65), MethodImpl(MethodImplOptions.InternalCall)]
        int isApplyCancel([In, MarshalAs(UnmanagedType.BStr)] ref string propname);
        [DispId(0x66), MethodImpl(MethodImplOptions.InternalCall)]
        int isCheckable([In, MarshalAs(UnmanagedType.BStr)] ref string propname);
        /// <summary>
        /// Group tags are declared as object with UnmanagedType.Struct, so they cross COM as a
        /// VARIANT.
        /// </summary>
        [DispId(0x67), MethodImpl(MethodImplOptions.InternalCall)]
        int SetGroupIndex([In, MarshalAs(UnmanagedType.Struct)] object groupTag);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68)]
        int GetGroupIndex();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x69)]
        void ExpandGroup([In, MarshalAs(UnmanagedType.Struct)] object groupTag, [In] int state);
        [DispId(0x6a), MethodImpl(MethodImplOptions.InternalCall)]
        void Evaluate();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6b)]
        void RemoveCriterionSelection([In] int critSelIndex);
        [DispId(0x6c), MethodImpl(MethodImplOptions.InternalCall)]
        void MoveCritSelUp([In] int critSelIndex);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6d)]
        void MoveCritSelToTop([In] int critSelIndex);
        /// <summary>
        /// DispId 110 is decimal for 0x6e, which keeps the move methods at consecutive IDs 0x6c to
        /// 0x6f.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(110)]
        void MoveCritSelDown([In] int critSelIndex);
        [DispId(0x6f), MethodImpl(MethodImplOptions.InternalCall)]
        void MoveCritSelToBottom([In] int critSelIndex);
    }
}

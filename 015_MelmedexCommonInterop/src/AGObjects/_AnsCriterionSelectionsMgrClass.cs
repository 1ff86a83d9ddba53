/*
 * Wraps a COM manager that holds an ordered list of criterion selections. The count, indexed
 * access, adding, inserting, removing, the four moves and Evaluate are all extern, so each call is
 * forwarded to the COM object that owns the list. Items come back as untyped IDispatch objects
 * that callers must cast before use.
 */
namespace Melmedex.Common.Interop.AGObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None), Guid("51de5fd4-ea11-4f3c-9625-c5b66e48a907"), ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _AnsCriterionSelectionsMgrClass : IAnsCriterionSelectionsMgr
    {
        /// <summary>
        /// This is the count of selections; the index arguments below are passed through unchecked,
        /// so keeping them in range is left to the caller and the COM object.
        /// </summary>
        [DispId(1)]
        public virtual extern int NumCriterioSelection { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; }

        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
        public virtual extern object get_CriterionSelection([In] int index);

        /// <summary>
        /// AddCriterionSelection is a getter, not a method, so the object it returns is obtained by
        /// reading the property; the result is marshalled as IDispatch.
        /// </summary>
        [DispId(3)]
        public virtual extern object AddCriterionSelection { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] [return: MarshalAs(UnmanagedType.IDispatch)] get; }

        [return: MarshalAs(UnmanagedType.IDispatch)]
        [DispId(4), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern object get_InsertCriterionSelection([In] int index);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(101)]
        public virtual extern int isApplyCancel([In, MarshalAs(UnmanagedType.BStr)] ref string propname);

        [DispId(102), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int isCheckable([MarshalAs(UnmanagedType.BStr), In] ref string propname);

        /// <summary>
        /// groupTag is an object marshalled as a VARIANT, so any value COM can hold in a VARIANT
        /// may be passed; ExpandGroup takes the same kind of tag plus an int state.
        /// </summary>
        [DispId(103), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern int SetGroupIndex([MarshalAs(UnmanagedType.Struct), In] object groupTag);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(104)]
        public virtual extern int GetGroupIndex();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(105)]
        public virtual extern void ExpandGroup([In, MarshalAs(UnmanagedType.Struct)] object groupTag, [In] int state);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(106)]
        public virtual extern void Evaluate();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(107)]
        public virtual extern void RemoveCriterionSelection([In] int critSelIndex);

        [DispId(108), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void MoveCritSelUp([In] int critSelIndex);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(109)]
        public virtual extern void MoveCritSelToTop([In] int critSelIndex);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(110)]
        public virtual extern void MoveCritSelDown([In] int critSelIndex);

        [MethodImpl(MethodImplOptions.InternalCall), DispId(111)]
        public virtual extern void MoveCritSelToBottom([In] int critSelIndex);
    }
}

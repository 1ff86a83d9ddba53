/*
 * Declares the managed view of a native dual COM interface, so .NET code can read and change a
 * comment item owned by the native side. The runtime supplies every implementation: casting a COM
 * object to this interface asks it for the GUID below, and each call then goes through the
 * interface's vtable, while the DispId values serve late-bound IDispatch callers. The opening
 * block of members matches IAQWAComposite's block in order, then come the members for this item:
 * author, two script strings, StateCheck and text.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AQWAObjects
{
    /// <summary>
    /// The GUID must equal the native interface ID; with any other value the cast fails with
    /// InvalidCastException because the object finds no matching interface.
    /// </summary>
    [Guid("F911A52D-0971-4512-9202-964DD3EA3474")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport]
    public interface IAQWAComment
    {
        /// <summary>
        /// Declaration order fixes each accessor's vtable slot, with a read-write property taking a
        /// getter slot then a setter slot, so inserting, removing or reordering members sends every
        /// later call to the wrong native function, whatever its DispId says.
        /// </summary>
        [DispId(51)]
        uint ID { [DispId(51), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(52)]
        KAQWAClassID Class { [DispId(52), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Strings cross as BSTRs: the marshaller turns a returned BSTR into a managed string and
        /// frees it, and turns an assigned value into a new BSTR for the setter.
        /// </summary>
        [DispId(1)]
        string Name { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// In a COM interface signature a bool marshals as VARIANT_BOOL by default, so no extra
        /// attribute is needed for the native true and false values.
        /// </summary>
        [DispId(64)]
        bool IsPropagated { [DispId(64), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(65)]
        bool IsLinked { [DispId(65), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(63)]
        string LinkedItemName { [DispId(63), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(5)]
        string NameSuffix { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(6)]
        string Hash { [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(6), MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(53)]
        string Image { [DispId(53), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(53), MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(54)]
        string SelectedImage { [DispId(54), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(55)]
        int ChildrenCount { [DispId(55), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(56)]
        int PropertiesCount { [DispId(56), MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// pDisp is passed as an IDispatch pointer, so the argument must be a COM object or a
        /// managed object the runtime can expose through IDispatch.
        /// </summary>
        [DispId(59), MethodImpl(MethodImplOptions.InternalCall)]
        void ButtonPress([In] int dispid, [In] [MarshalAs(UnmanagedType.IDispatch)] object pDisp);

        [DispId(4)]
        KAQWAUpdateType UpdateType { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(7)]
        bool ShowIfBetaOnly { [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(7), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(60)]
        KAQWAIconState UptoDateState { [DispId(60), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(61)]
        bool IsAnalysisSpecific { [DispId(61), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(62)]
        bool IsHiddenFromTree { [DispId(62), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ParamNameByDispid([In] int dispid);

        [DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
        KAQWAType get_UnitType([In] int dispid);

        /// <summary>
        /// The result is marshalled as a VARIANT, so the object may hold a COM wrapper or a boxed
        /// value and callers have to test or cast it.
        /// </summary>
        [DispId(57), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_Children([In] int i);

        [DispId(101)]
        string AuthorName { [DispId(101), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(101), MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(104)]
        string PreSolvePythonScript { [DispId(104), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(104), MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(105)]
        string PostSolvePythonScript { [DispId(105), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(105), MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// StateCheck has DispId 102, between AuthorName and Text, yet its vtable slot falls after
        /// the two script properties, because slots follow declaration order and DispIds only
        /// matter for IDispatch lookups.
        /// </summary>
        [DispId(102), MethodImpl(MethodImplOptions.InternalCall)]
        void StateCheck();

        [DispId(103)]
        string Text { [DispId(103), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(103), MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(106)]
        KAQWAInit InitCode { [DispId(106), MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}

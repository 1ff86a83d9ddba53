/*
 * Declares the managed view of a second native dual interface, for a composite item whose own
 * members are read-write double properties plus StateCheck. It repeats IAQWAComment's common block
 * rather than inheriting it, because a ComImport interface does not carry a base interface's
 * members into its own vtable; the shared block has to stay in the same order here and in step
 * with the native definition. The accessors have no managed body, so any checking of assigned
 * values happens, if at all, on the native side.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AQWAObjects
{
    /// <summary>
    /// A cast to this interface succeeds only when the underlying object answers for this GUID;
    /// implementing IAQWAComment's GUID is not enough.
    /// </summary>
    [Guid("075520E8-1D68-415B-96EC-20D483EA9489")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [ComImport]
    public interface IAQWAComposite
    {
        /// <summary>
        /// With no common managed base type, code that reads ID or Name from both kinds of item
        /// must cast to each interface separately.
        /// </summary>
        [DispId(51)]
        uint ID { [DispId(51), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(52)]
        KAQWAClassID Class { [DispId(52), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(1)]
        string Name { [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(1), MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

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
        /// The returned VARIANT becomes an object whose runtime type depends on what the native
        /// side stored, so callers cast it before use.
        /// </summary>
        [DispId(57), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_Children([In] int i);

        /// <summary>
        /// Each double is passed as a plain 8-byte value with no conversion; the setter argument is
        /// [In] and by value, so nothing is written back to the caller.
        /// </summary>
        [DispId(101)]
        double Mass { [DispId(101), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(101), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(102)]
        double ECSA { [DispId(102), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(102), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(103)]
        double StiffnessEA { [DispId(103), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(103), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(104)]
        double MaxTension { [DispId(104), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(104), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(106)]
        double MassCoefCa { [DispId(106), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(106), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(107)]
        double DragCoefCd { [DispId(107), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(107), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(108)]
        double EquivDiam { [DispId(108), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(108), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(109)]
        double InlineDragCd { [DispId(109), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(109), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// DispIds go from 109 to 111 here while StateCheck takes 110 at the end; name-based
        /// IDispatch callers are unaffected by this, but early-bound calls rely only on declaration
        /// position.
        /// </summary>
        [DispId(111)]
        double BendingStiffness { [DispId(111), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(111), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(112)]
        double AxialStiffnessCoeffA { [DispId(112), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(112), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(113)]
        double AxialStiffnessCoeffB { [DispId(113), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(113), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(114)]
        double AxialStiffnessCoeffC { [DispId(114), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(114), MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// StateCheck sits in the final vtable slot, so any member added above it moves that slot;
        /// the managed declaration has to match the native vtable entry for entry.
        /// </summary>
        [DispId(110), MethodImpl(MethodImplOptions.InternalCall)]
        void StateCheck();
    }
}

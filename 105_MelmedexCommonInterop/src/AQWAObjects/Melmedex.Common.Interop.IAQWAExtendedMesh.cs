/*
 * Gives .NET code a typed view of a second kind of COM object in the same host model. Its first
 * members repeat IAQWADisc's ID, name, state and child-access block under the same DispIds. It
 * then adds int values named for inflation and pinching, a control type and an import file name.
 * As with IAQWADisc, early-bound calls follow the vtable in declaration order and DispIds serve
 * late-bound callers. Strings cross as BSTRs, and failed HRESULTs surface as exceptions.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Melmedex.Common.Interop.AQWAObjects
{
    /// <summary>
    /// This distinct Guid makes the interface separate from IAQWADisc even though many members
    /// match. A wrapper cast to one does not satisfy the other unless the native object answers
    /// QueryInterface for both IIDs. The member lists also differ: Visibility exists only there,
    /// and InflationOnOff only here. The vtable slots after IUnknown and IDispatch therefore do not
    /// line up between the two, and neither declaration can stand in for the other.
    /// </summary>
    [ComImport]
    [Guid("c6b8e85e-167e-4f4f-bcce-1ae4dc30c2d5")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAQWAExtendedMesh
    {
        [DispId(51)]
        uint ID
        {
            [DispId(51)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(52)]
        KAQWAClassID Class
        {
            [DispId(52)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(1)]
        string Name
        {
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(1)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(64)]
        bool IsPropagated
        {
            [DispId(64)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(65)]
        bool IsLinked
        {
            [DispId(65)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(63)]
        string LinkedItemName
        {
            [DispId(63)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(5)]
        string NameSuffix
        {
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(6)]
        string Hash
        {
            [DispId(6)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(6)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(53)]
        string Image
        {
            [DispId(53)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(53)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(54)]
        string SelectedImage
        {
            [DispId(54)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(55)]
        int ChildrenCount
        {
            [DispId(55)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(56)]
        int PropertiesCount
        {
            [DispId(56)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(59)]
        void ButtonPress([In] int dispid, [In] [MarshalAs(UnmanagedType.IDispatch)] object pDisp);

        [DispId(4)]
        KAQWAUpdateType UpdateType
        {
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(4)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(7)]
        bool ShowIfBetaOnly
        {
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(60)]
        KAQWAIconState UptoDateState
        {
            [DispId(60)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(61)]
        bool IsAnalysisSpecific
        {
            [DispId(61)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        [DispId(62)]
        bool IsHiddenFromTree
        {
            [DispId(62)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// InflationOnOff and PinchingOnOff are 32-bit ints, not bools, so any int the caller sets
        /// is passed through unchanged. This declaration places no limit on which values are
        /// allowed. Their DispIds, 316 and 317, sit between IsHiddenFromTree and
        /// get_ParamNameByDispid in the vtable.
        /// </summary>
        [DispId(316)]
        int InflationOnOff
        {
            [DispId(316)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(316)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(317)]
        int PinchingOnOff
        {
            [DispId(317)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(317)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// It has the same DispId 8 and signature as on IAQWADisc, but its vtable slot differs
        /// because the members declared before it differ between the two interfaces.
        /// </summary>
        [DispId(8)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ParamNameByDispid([In] int dispid);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        KAQWAType get_UnitType([In] int dispid);

        /// <summary>
        /// When the returned VARIANT holds an interface pointer, the caller gets a runtime callable
        /// wrapper. That wrapper casts to a COM interface such as IAQWADisc only if the native
        /// object supports that interface's IID.
        /// </summary>
        [DispId(57)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_Children([In] int i);

        /// <summary>
        /// StateCheck uses DispId 102 here but 114 on IAQWADisc, so it is the one shared name whose
        /// late-bound number differs. Early-bound calls are unaffected, because they go by vtable
        /// slot.
        /// </summary>
        [DispId(102)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void StateCheck();

        /// <summary>
        /// ControlType and ImportFileName follow StateCheck, so they take the last two vtable
        /// slots. ControlType crosses as the underlying integer of KAQWAExtMeshControlType.
        /// </summary>
        [DispId(324)]
        KAQWAExtMeshControlType ControlType
        {
            [DispId(324)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(324)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// The setter's string is copied into a fresh BSTR that lives only for the call. The getter
        /// yields a new managed string on each read, so comparing two reads needs string equality,
        /// not reference equality.
        /// </summary>
        [DispId(325)]
        string ImportFileName
        {
            [DispId(325)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(325)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }
    }
}

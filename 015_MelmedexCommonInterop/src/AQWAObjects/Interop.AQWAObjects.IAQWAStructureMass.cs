/*
 * Declares the managed view of an existing COM dual interface, so .NET code can read and write one
 * structure-mass object that lives in a native component. Calls go straight to the native object
 * through the interface's vtable, or late-bound through IDispatch using each member's DispId; no
 * managed code runs behind any member. The members form groups: general item state (identifier,
 * name, images, visibility, children), table handlers taking sender and args, mass and inertia
 * values, and three import groups that each pair a file name with length and mass units and an
 * import state. The interface holds no state of its own; every value lives in the native object,
 * and nothing declared here enforces an order of calls.
 */
namespace Melmedex.Common.Interop.AQWAObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport with this Guid binds the interface to an existing IID, so casting the native
    /// object's wrapper to it performs a QueryInterface; a changed Guid makes that cast throw
    /// InvalidCastException. Because the interface is dual, its vtable slots after the IUnknown and
    /// IDispatch methods follow declaration order, with a get accessor before its set. Reordering
    /// or inserting members shifts those slots and sends early-bound calls to the wrong native
    /// entry, even though the DispIds still match. Without PreserveSig, a failing HRESULT from any
    /// member surfaces as a COMException.
    /// </summary>
    [ComImport]
    [Guid("19CD40CA-6E2D-44FC-8313-F410DF23AD4C")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAQWAStructureMass
    {
        /// <summary>
        /// Read-only, so there is no vtable slot for a setter, and assigning ID is a compile error
        /// rather than a runtime failure.
        /// </summary>
        [DispId(11)]
        uint ID
        {
            // The accessor repeats the property's DispId; keep the two equal when editing, since
            // late binding resolves the property by that number.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
            get;
        }

        [DispId(12)]
        KAQWAClassID Class
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
            get;
        }

        [DispId(1)]
        string Name
        {
            // The returned BSTR is converted to a managed string by the marshaler, which also
            // releases the native BSTR, so callers never free it.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // Marked In, the string travels one way as a BSTR; anything the native side does to
            // that buffer is not copied back to the caller.
            [MethodImpl(MethodImplOptions.InternalCall), DispId(1)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(0x18)]
        bool IsPropagated
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x18)]
            get;
        }

        [DispId(0x19)]
        bool IsLinked
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x19)]
            get;
        }

        /// <summary>
        /// Read-only; only the getter occupies a vtable slot, so adding a setter here would shift
        /// every later slot.
        /// </summary>
        [DispId(0x17)]
        string LinkedItemName
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x17)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(5)]
        string NameSuffix
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(5)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(6)]
        string Hash
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(6)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(13)]
        string Image
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(14)]
        string SelectedImage
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(14)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
        }

        [DispId(15)]
        int ChildrenCount
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(15)]
            get;
        }

        /// <summary>
        /// The getter is explicitly BSTR, and the setter relies on the COM interop default for
        /// string parameters, which is also BSTR.
        /// </summary>
        [DispId(2)]
        string Visibility
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(2)]
            [param: In]
            set;
        }

        /// <summary>
        /// This method's DispId 0x13 sits between property DispIds, but its vtable slot comes from
        /// its position here, not from the number. The dispid argument is a plain int passed by
        /// value. pDisp is marshaled as an IDispatch pointer, so the object passed must be able to
        /// expose IDispatch.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13)]
        void ButtonPress([In] int dispid, [In, MarshalAs(UnmanagedType.IDispatch)] object pDisp);
        [DispId(4)]
        KAQWAUpdateType UpdateType
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
            [param: In]
            set;
        }

        [DispId(7)]
        bool ShowIfBetaOnly
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
            [param: In]
            set;
        }

        [DispId(20)]
        KAQWAIconState UptoDateState
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(20)]
            get;
        }

        [DispId(0x15)]
        bool IsAnalysisSpecific
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x15)]
            get;
        }

        [DispId(0x16)]
        bool IsHiddenFromTree
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x16)]
            get;
        }
        /// <summary>
        /// These get_ members are declared as methods because C# cannot declare named properties
        /// that take a parameter; callers invoke them directly, for example
        /// get_UnitType(someDispid).
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ParamNameByDispid([In] int dispid);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        KAQWAType get_UnitType([In] int dispid);
        /// <summary>
        /// UnmanagedType.Struct on an object return means a VARIANT, so the result may be a boxed
        /// value or a COM wrapper depending on what the native side puts in it; check its type
        /// before casting.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x11)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_Children([In] int i);
        /// <summary>
        /// Both arguments are marshaled as bare IUnknown pointers, so any COM-visible object or
        /// wrapper can be passed, and the receiving side must query them for whatever interface it
        /// needs.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x84)]
        void OnAfterTableEdit([In, MarshalAs(UnmanagedType.IUnknown)] object pSender, [In, MarshalAs(UnmanagedType.IUnknown)] object pArgs);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x8a)]
        void OnBeforeTablePaste([In, MarshalAs(UnmanagedType.IUnknown)] object pSender, [In, MarshalAs(UnmanagedType.IUnknown)] object pArgs);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x87)]
        void OnAfterTablePaste([In, MarshalAs(UnmanagedType.IUnknown)] object pSender, [In, MarshalAs(UnmanagedType.IUnknown)] object pArgs);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x88)]
        void OnTableGotFocus([In, MarshalAs(UnmanagedType.IUnknown)] object pSender, [In, MarshalAs(UnmanagedType.IUnknown)] object pArgs);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x89)]
        void OnTableLostFocus([In, MarshalAs(UnmanagedType.IUnknown)] object pSender, [In, MarshalAs(UnmanagedType.IUnknown)] object pArgs);
        /// <summary>
        /// Attribute order within the brackets has no effect; DispId first here means the same as
        /// DispId last elsewhere.
        /// </summary>
        [DispId(0x8b), MethodImpl(MethodImplOptions.InternalCall)]
        void OnBeforeTableDelete([In, MarshalAs(UnmanagedType.IUnknown)] object pSender, [In, MarshalAs(UnmanagedType.IUnknown)] object pArgs);
        /// <summary>
        /// DispId 140 is 0x8c, continuing the run 0x8a, 0x8b after it in hex.
        /// </summary>
        [DispId(140), MethodImpl(MethodImplOptions.InternalCall)]
        void OnAfterTableDelete([In, MarshalAs(UnmanagedType.IUnknown)] object pSender, [In, MarshalAs(UnmanagedType.IUnknown)] object pArgs);
        /// <summary>
        /// SetupTable and CloseTable take no arguments and return nothing; nothing in this
        /// interface ties one to the other.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x85)]
        void SetupTable();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x86)]
        void CloseTable();

        /// <summary>
        /// Type has DispId 0x7b yet is declared before Mass at 0x65; declaration order, not DispId
        /// order, fixes vtable layout, so do not sort members by DispId.
        /// </summary>
        [DispId(0x7b)]
        KAQWAMassType Type
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7b)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7b)]
            [param: In]
            set;
        }

        /// <summary>
        /// Doubles pass by value with no managed-side checks, so a negative value or NaN reaches
        /// the native setter unchanged.
        /// </summary>
        [DispId(0x65)]
        double Mass
        {
            [DispId(0x65), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x65), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(0x66)]
        double X
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x66)]
            get;
            [DispId(0x66), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(0x67)]
        double Y
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x67)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x67)]
            [param: In]
            set;
        }

        [DispId(0x68)]
        double Z
        {
            [DispId(0x68), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x68), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// Ixx through Izz use consecutive DispIds 0x69 to 0x6e; Izz's decimal 110 equals 0x6e, so
        /// the run has no gap.
        /// </summary>
        [DispId(0x69)]
        double Ixx
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x69)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x69)]
            [param: In]
            set;
        }

        [DispId(0x6a)]
        double Ixy
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6a)]
            get;
            [DispId(0x6a), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(0x6b)]
        double Ixz
        {
            [DispId(0x6b), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6b)]
            [param: In]
            set;
        }

        [DispId(0x6c)]
        double Iyy
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6c)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6c)]
            [param: In]
            set;
        }

        [DispId(0x6d)]
        double Iyz
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6d)]
            get;
            [DispId(0x6d), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(110)]
        double Izz
        {
            [DispId(110), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(110), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// InertiaDefinition at 0x6f closes the run begun at 0x69; 0x70 and 0x71 are not used by
        /// any member declared here.
        /// </summary>
        [DispId(0x6f)]
        KAQWAMassInertiaDefinition InertiaDefinition
        {
            [DispId(0x6f), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x6f), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// Declared after InertiaDefinition, MassAuto carries 0x72, and the Kxx, Kyy and Kzz values
        /// that follow take 0x73 to 0x75.
        /// </summary>
        [DispId(0x72)]
        KAQWAAutoOrManual MassAuto
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x72)]
            get;
            [DispId(0x72), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(0x73)]
        double Kxx
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x73)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x73)]
            [param: In]
            set;
        }

        [DispId(0x74)]
        double Kyy
        {
            [DispId(0x74), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x74), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(0x75)]
        double Kzz
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x75)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x75)]
            [param: In]
            set;
        }
        /// <summary>
        /// StateCheck returns nothing, so a caller learns of failure only through the COMException
        /// raised for a failing HRESULT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x76)]
        void StateCheck();

        /// <summary>
        /// Each import group has a file name, a length unit, a mass unit and an import state, all
        /// settable: this group uses 0x7c to 0x7f, SFM uses 0x8d to 0x90 and CSV uses 0x80 to 0x83.
        /// </summary>
        [DispId(0x7c)]
        string ImportMSDFileName
        {
            [DispId(0x7c), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7c)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(0x7e)]
        KAQWALengthUnit ImportMSDLengthUnit
        {
            [DispId(0x7e), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x7e), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(0x7f)]
        KAQWAMassUnit ImportMSDMassUnit
        {
            [DispId(0x7f), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7f)]
            [param: In]
            set;
        }

        /// <summary>
        /// IsMSDImported holds DispId 0x7d, which falls between the file name and the length unit,
        /// yet it is declared last in its group; its slot follows that position.
        /// </summary>
        [DispId(0x7d)]
        KAQWAFileImportState IsMSDImported
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7d)]
            get;
            [DispId(0x7d), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(0x8d)]
        string ImportSFMFileName
        {
            [DispId(0x8d), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x8d)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        [DispId(0x8f)]
        KAQWALengthUnit ImportSFMLengthUnit
        {
            [DispId(0x8f), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x8f), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(0x90)]
        KAQWAMassUnit ImportSFMMassUnit
        {
            [DispId(0x90), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x90)]
            [param: In]
            set;
        }

        /// <summary>
        /// The import state is writable as well as readable, so a caller can assign a
        /// KAQWAFileImportState directly rather than only observe it.
        /// </summary>
        [DispId(0x8e)]
        KAQWAFileImportState IsSFMImported
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x8e)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x8e)]
            [param: In]
            set;
        }

        [DispId(0x80)]
        string ImportCSVFileName
        {
            [DispId(0x80), MethodImpl(MethodImplOptions.InternalCall)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [DispId(0x80), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In, MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// DispId 130 is 0x82, sitting between IsCSVImported at 0x81 and ImportCSVMassUnit at 0x83.
        /// </summary>
        [DispId(130)]
        KAQWALengthUnit ImportCSVLengthUnit
        {
            [DispId(130), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(130), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        [DispId(0x83)]
        KAQWAMassUnit ImportCSVMassUnit
        {
            [DispId(0x83), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(0x83), MethodImpl(MethodImplOptions.InternalCall)]
            [param: In]
            set;
        }

        /// <summary>
        /// As the last member, IsCSVImported's getter and setter occupy the final two vtable slots;
        /// new members appended after it leave all earlier slots unchanged.
        /// </summary>
        [DispId(0x81)]
        KAQWAFileImportState IsCSVImported
        {
            [DispId(0x81), MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(0x81)]
            [param: In]
            set;
        }
    }
}

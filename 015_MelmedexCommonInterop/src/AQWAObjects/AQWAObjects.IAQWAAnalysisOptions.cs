/*
 * Declares the managed view of a COM object that holds the settings of one analysis: identity and
 * tree-display data, pre- and post-solve commands, a long run of on/off switches, limit groups,
 * time-stepping values and core requests. No member has a managed body. Each accessor and method
 * is a call into the COM object, made through its vtable because the interface is dual, while the
 * DispId numbers serve clients that bind late through IDispatch.Invoke. Nothing is cached on the
 * managed side, so every read asks the object again and every write goes straight to it.
 * Declaration order, not DispId order, fixes the vtable layout.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AQWAObjects
{
    /// <summary>
    /// Dual means the object answers both early-bound vtable calls and IDispatch.Invoke by DispId.
    /// ComImport with the Guid below makes the runtime get this interface by QueryInterface for
    /// that IID, and a cast to it throws InvalidCastException if the object does not answer. No
    /// member uses PreserveSig, so a failing HRESULT from any call surfaces as an exception,
    /// usually COMException, rather than as a return code.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("39ad94c5-1528-4e99-94d0-e82bd805fb67")]
    [ComImport]
    public interface IAQWAAnalysisOptions
    {
        /// <summary>
        /// Read-only unsigned 32-bit value. IUnknown's three methods and IDispatch's four fill
        /// vtable slots 0 to 6, so this getter is slot 7, the first slot the interface owns.
        /// Inserting any member above it would shift every later slot by one or two and send
        /// early-bound calls to the wrong native method.
        /// </summary>
        [DispId(11)]
        uint ID { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(11)] get; }

        /// <summary>
        /// Read-only enum, passed as its underlying integer in slot 8. The marshaler does not check
        /// the value, so a number matching no named member still arrives as an unnamed enum value,
        /// and a switch over it needs a default branch.
        /// </summary>
        [DispId(12)]
        KAQWAClassID Class { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(12)] get; }

        /// <summary>
        /// Read-write string. A property with both accessors takes two consecutive slots with the
        /// getter first, as declared, so Name's getter is slot 9 and its setter slot 10.
        /// </summary>
        [DispId(1)]
        string Name
        {
            // The marshaler turns the returned BSTR into a managed string and releases it; a null
            // BSTR arrives as null, so callers should not assume a non-null name.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            // The managed string is converted to a BSTR for this call only. [In] means nothing is
            // copied back, so the caller's string never changes. What the object does with an
            // empty or null name is decided on its side.
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(1)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// DispIds 24, 25 and 23 are declared in that order, which shows DispIds are not sorted
        /// here. IsPropagated, IsLinked and LinkedItemName still take slots 11, 12 and 13 by their
        /// position.
        /// </summary>
        [DispId(24)]
        bool IsPropagated { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(24)] get; }

        /// <summary>
        /// In a COM interface method, bool is marshaled as VARIANT_BOOL by default. 0 reads as
        /// false and any other value reads as true.
        /// </summary>
        [DispId(25)]
        bool IsLinked { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(25)] get; }

        /// <summary>
        /// Only a getter is declared, so this interface gives no way to write the linked name; it
        /// comes back as a BSTR that may be null.
        /// </summary>
        [DispId(23)]
        string LinkedItemName { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(23)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// Read-write string in slots 14 and 15, with the same BSTR conversion and null handling as
        /// Name.
        /// </summary>
        [DispId(5)]
        string NameSuffix
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(5)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Read-write string in slots 16 and 17. The managed side passes any string through without
        /// checking its format or length.
        /// </summary>
        [DispId(6)]
        string Hash
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(6)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Read-write string in slots 18 and 19.
        /// </summary>
        [DispId(13)]
        string Image
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(13)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(13)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Unlike Image, this has only a getter, so it takes the single slot 20.
        /// </summary>
        [DispId(14)]
        string SelectedImage { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(14)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// Signed 32-bit count in slot 21. get_Children takes an int index, and this declaration
        /// does not say whether indices start at 0 or 1, so check that against the object before
        /// looping.
        /// </summary>
        [DispId(15)]
        int ChildrenCount { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(15)] get; }

        /// <summary>
        /// Slot 22. pDisp is marshaled as an IDispatch pointer: a COM object passes its own
        /// IDispatch, and a managed object is exposed through a COM callable wrapper. An object
        /// that cannot be exposed that way fails in the marshaler before the call reaches the
        /// object. Nothing is returned, so effects show only through later reads or an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(19)]
        void ButtonPress([In] int dispid, [In] [MarshalAs(UnmanagedType.IDispatch)] object pDisp);

        /// <summary>
        /// Read-write enum in slots 23 and 24, passed as its underlying integer.
        /// </summary>
        [DispId(4)]
        KAQWAUpdateType UpdateType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(4)]
            [param: In]
            set;
        }

        /// <summary>
        /// Read-write VARIANT_BOOL in slots 25 and 26.
        /// </summary>
        [DispId(7)]
        bool ShowIfBetaOnly
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(7)]
            [param: In]
            set;
        }

        /// <summary>
        /// Read-only enum in slot 27. Each read is a fresh call, so a copy kept by the caller can
        /// go stale after other calls on the object.
        /// </summary>
        [DispId(20)]
        KAQWAIconState UptoDateState { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(20)] get; }

        /// <summary>
        /// Read-only flag in slot 28.
        /// </summary>
        [DispId(21)]
        bool IsAnalysisSpecific { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(21)] get; }

        /// <summary>
        /// Read-only flag in slot 29.
        /// </summary>
        [DispId(22)]
        bool IsHiddenFromTree { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(22)] get; }

        /// <summary>
        /// Declared as a plain method rather than an indexed property, so C# calls it with
        /// parentheses; it takes slot 30. The int argument is named dispid, and the DispId numbers
        /// on this interface's members are ints of that kind. The result is a BSTR turned into a
        /// managed string, possibly null.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ParamNameByDispid([In] int dispid);

        /// <summary>
        /// Slot 31. It takes the same kind of dispid argument and returns an enum as its underlying
        /// integer, unchecked.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        KAQWAType get_UnitType([In] int dispid);

        /// <summary>
        /// Slot 32. MarshalAs Struct on an object return means a VARIANT. Numbers and strings come
        /// back boxed, interface pointers come back as runtime callable wrappers, VT_EMPTY comes
        /// back as null and VT_NULL as DBNull.Value, so test the runtime type before casting.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_Children([In] int i);

        /// <summary>
        /// DispId 418 sits among members that mostly carry DispIds in the 100s. Vtable position
        /// comes from declaration order alone, so this property is slots 33 and 34 whatever its
        /// DispId.
        /// </summary>
        [DispId(418)]
        KAQWAPreSolveOperation PreSolveOperation
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(418)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(418)]
            [param: In]
            set;
        }

        /// <summary>
        /// Read-write BSTR string in slots 35 and 36. No length or content check is made on the
        /// managed side.
        /// </summary>
        [DispId(411)]
        string PreSolveCommand
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(411)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(411)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// Read-write enum in slots 37 and 38; it is declared in the same shape as
        /// PreSolveOperation.
        /// </summary>
        [DispId(419)]
        KAQWAPostSolveOperation PostSolveOperation
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(419)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(419)]
            [param: In]
            set;
        }

        /// <summary>
        /// Read-write BSTR string in slots 39 and 40, the last of the pre- and post-solve members.
        /// </summary>
        [DispId(414)]
        string PostSolveCommand
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(414)]
            [return: MarshalAs(UnmanagedType.BStr)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(414)]
            [param: In]
            [param: MarshalAs(UnmanagedType.BStr)]
            set;
        }

        /// <summary>
        /// First of a long run of read-write members, mostly VARIANT_BOOL flags. CONV takes slots
        /// 41 and 42, and each later read-write member adds two, so CQTF is 43/44 and CRAO 45/46.
        /// </summary>
        [DispId(103)]
        bool CONV
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(103)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(103)]
            [param: In]
            set;
        }

        [DispId(104)]
        bool CQTF
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(104)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(104)]
            [param: In]
            set;
        }

        [DispId(105)]
        bool CRAO
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(105)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(105)]
            [param: In]
            set;
        }

        /// <summary>
        /// FDLL takes slots 47 and 48. DispIds 106 and 107 do not appear between CRAO's 105 and
        /// this 108; gaps in DispIds have no effect on vtable slots.
        /// </summary>
        [DispId(108)]
        bool FDLL
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(108)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(108)]
            [param: In]
            set;
        }

        /// <summary>
        /// DispId 406 is declared between 108 and 109, in slots 49 and 50. Sorting members by
        /// DispId would move this property and every slot between, and early-bound calls would
        /// reach the wrong native methods.
        /// </summary>
        [DispId(406)]
        bool SUFC
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(406)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(406)]
            [param: In]
            set;
        }

        /// <summary>
        /// FQTF takes slots 51 and 52.
        /// </summary>
        [DispId(109)]
        bool FQTF
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(109)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(109)]
            [param: In]
            set;
        }

        /// <summary>
        /// GLAM takes slots 53 and 54.
        /// </summary>
        [DispId(110)]
        bool GLAM
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(110)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(110)]
            [param: In]
            set;
        }

        /// <summary>
        /// GOON takes slots 55 and 56.
        /// </summary>
        [DispId(111)]
        bool GOON
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(111)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(111)]
            [param: In]
            set;
        }

        /// <summary>
        /// LAAR takes slots 57 and 58.
        /// </summary>
        [DispId(112)]
        bool LAAR
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(112)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(112)]
            [param: In]
            set;
        }

        /// <summary>
        /// An enum rather than a bool, though it sits in the flag run, passed as its underlying
        /// integer in slots 59 and 60.
        /// </summary>
        [DispId(163)]
        KAQWAJointForcesAxes LAAR_LSAR
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(163)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(163)]
            [param: In]
            set;
        }

        /// <summary>
        /// DispId 405 among the 100s; LHFR takes slots 61 and 62.
        /// </summary>
        [DispId(405)]
        bool LHFR
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(405)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(405)]
            [param: In]
            set;
        }

        /// <summary>
        /// LNST takes slots 63 and 64.
        /// </summary>
        [DispId(114)]
        bool LNST
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(114)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(114)]
            [param: In]
            set;
        }

        /// <summary>
        /// LSAR takes slots 65 and 66. It and LAAR_LSAR are each read and written by their own
        /// call, and the managed side links them in no way.
        /// </summary>
        [DispId(115)]
        bool LSAR
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(115)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(115)]
            [param: In]
            set;
        }

        /// <summary>
        /// LSTF takes slots 67 and 68.
        /// </summary>
        [DispId(116)]
        bool LSTF
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(116)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(116)]
            [param: In]
            set;
        }

        /// <summary>
        /// MCNV takes slots 69 and 70.
        /// </summary>
        [DispId(117)]
        bool MCNV
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(117)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(117)]
            [param: In]
            set;
        }

        /// <summary>
        /// MRAO takes slots 71 and 72.
        /// </summary>
        [DispId(118)]
        bool MRAO
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(118)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(118)]
            [param: In]
            set;
        }

        /// <summary>
        /// DispId 403, slots 73 and 74. UseMQTF, DispId 404, is a separate flag declared much
        /// later, in slots 125 and 126.
        /// </summary>
        [DispId(403)]
        bool MQTF
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(403)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(403)]
            [param: In]
            set;
        }

        /// <summary>
        /// NOBL takes slots 75 and 76.
        /// </summary>
        [DispId(120)]
        bool NOBL
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(120)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(120)]
            [param: In]
            set;
        }

        /// <summary>
        /// NOCP takes slots 77 and 78.
        /// </summary>
        [DispId(121)]
        bool NOCP
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(121)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(121)]
            [param: In]
            set;
        }

        /// <summary>
        /// NODL takes slots 79 and 80.
        /// </summary>
        [DispId(122)]
        bool NODL
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(122)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(122)]
            [param: In]
            set;
        }

        /// <summary>
        /// NODR takes slots 81 and 82.
        /// </summary>
        [DispId(123)]
        bool NODR
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(123)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(123)]
            [param: In]
            set;
        }

        /// <summary>
        /// NOWD takes slots 83 and 84.
        /// </summary>
        [DispId(127)]
        bool NOWD
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(127)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(127)]
            [param: In]
            set;
        }

        /// <summary>
        /// NPPP takes slots 85 and 86.
        /// </summary>
        [DispId(128)]
        bool NPPP
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(128)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(128)]
            [param: In]
            set;
        }

        /// <summary>
        /// NQTF takes slots 87 and 88.
        /// </summary>
        [DispId(129)]
        bool NQTF
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(129)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(129)]
            [param: In]
            set;
        }

        /// <summary>
        /// DispId 164 after 129; LDRG takes slots 89 and 90.
        /// </summary>
        [DispId(164)]
        bool LDRG
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(164)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(164)]
            [param: In]
            set;
        }

        /// <summary>
        /// DispId 425; MNVR takes slots 91 and 92.
        /// </summary>
        [DispId(425)]
        bool MNVR
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(425)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(425)]
            [param: In]
            set;
        }

        /// <summary>
        /// DispId 165; WHLS takes slots 93 and 94.
        /// </summary>
        [DispId(165)]
        bool WHLS
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(165)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(165)]
            [param: In]
            set;
        }

        /// <summary>
        /// NYWD takes slots 95 and 96.
        /// </summary>
        [DispId(131)]
        bool NYWD
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(131)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(131)]
            [param: In]
            set;
        }

        /// <summary>
        /// RDEP takes slots 97 and 98.
        /// </summary>
        [DispId(133)]
        bool RDEP
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(133)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(133)]
            [param: In]
            set;
        }

        /// <summary>
        /// SDRG takes slots 99 and 100.
        /// </summary>
        [DispId(136)]
        bool SDRG
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(136)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(136)]
            [param: In]
            set;
        }

        /// <summary>
        /// DispId 175; SEAG takes slots 101 and 102.
        /// </summary>
        [DispId(175)]
        bool SEAG
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(175)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(175)]
            [param: In]
            set;
        }

        /// <summary>
        /// SQTF takes slots 103 and 104.
        /// </summary>
        [DispId(137)]
        bool SQTF
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(137)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(137)]
            [param: In]
            set;
        }

        /// <summary>
        /// A double in slots 105 and 106, passed as a 64-bit IEEE value. The managed side applies
        /// no range check, so NaN, infinity or negative values reach the object as given.
        /// </summary>
        [DispId(148)]
        double ResultsSize
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(148)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(148)]
            [param: In]
            set;
        }

        /// <summary>
        /// PRSS takes slots 107 and 108.
        /// </summary>
        [DispId(149)]
        bool PRSS
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(149)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(149)]
            [param: In]
            set;
        }

        /// <summary>
        /// PRPT takes slots 109 and 110.
        /// </summary>
        [DispId(150)]
        bool PRPT
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(150)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(150)]
            [param: In]
            set;
        }

        /// <summary>
        /// PRPR takes slots 111 and 112.
        /// </summary>
        [DispId(151)]
        bool PRPR
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(151)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(151)]
            [param: In]
            set;
        }

        /// <summary>
        /// PPEL takes slots 113 and 114.
        /// </summary>
        [DispId(152)]
        bool PPEL
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(152)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(152)]
            [param: In]
            set;
        }

        /// <summary>
        /// AHD1 (DispId 153) is declared before AHD (DispId 154). They are two distinct flags in
        /// slots 115/116 and 117/118.
        /// </summary>
        [DispId(153)]
        bool AHD1
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(153)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(153)]
            [param: In]
            set;
        }

        [DispId(154)]
        bool AHD
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(154)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(154)]
            [param: In]
            set;
        }

        /// <summary>
        /// DispId 417; this flag takes slots 119 and 120.
        /// </summary>
        [DispId(417)]
        bool RunAqwa2Neut
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(417)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(417)]
            [param: In]
            set;
        }

        /// <summary>
        /// PBIS takes slots 121 and 122.
        /// </summary>
        [DispId(173)]
        bool PBIS
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(173)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(173)]
            [param: In]
            set;
        }

        /// <summary>
        /// PRST takes slots 123 and 124.
        /// </summary>
        [DispId(174)]
        bool PRST
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(174)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(174)]
            [param: In]
            set;
        }

        /// <summary>
        /// UseMQTF takes slots 125 and 126.
        /// </summary>
        [DispId(404)]
        bool UseMQTF
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(404)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(404)]
            [param: In]
            set;
        }

        /// <summary>
        /// Signed 32-bit value in slots 127 and 128, unlike SSPCSubDir beside it, which is
        /// unsigned.
        /// </summary>
        [DispId(170)]
        int SSPC
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(170)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(170)]
            [param: In]
            set;
        }

        /// <summary>
        /// Unsigned 32-bit value in slots 129 and 130. A negative int cast to uint in an unchecked
        /// context wraps, so (uint)-1 arrives as 4294967295.
        /// </summary>
        [DispId(171)]
        uint SSPCSubDir
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(171)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(171)]
            [param: In]
            set;
        }

        /// <summary>
        /// Unsigned iteration count in slots 131 and 132; zero passes through unchecked on the
        /// managed side.
        /// </summary>
        [DispId(177)]
        uint LibMaxIters
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(177)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(177)]
            [param: In]
            set;
        }

        /// <summary>
        /// Enum selector in slots 133 and 134, declared just before the five movement groups that
        /// follow.
        /// </summary>
        [DispId(178)]
        KAQWAAutoOrManual LibMaxMovementType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(178)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(178)]
            [param: In]
            set;
        }

        /// <summary>
        /// Starts the first of five movement groups, each a uint followed by six doubles. Group n's
        /// uint has DispId 179+n and its doubles have 330+12(n-1) to 335+12(n-1), so group 1 uses
        /// 180 and 330 to 335. Each group takes 14 vtable slots; group 1 spans 135 to 148.
        /// </summary>
        [DispId(180)]
        uint LibMMVEStr_01
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(180)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(180)]
            [param: In]
            set;
        }

        /// <summary>
        /// The six doubles of a group are movement X, Y, Z and then rotation X, Y, Z, in slots 137
        /// to 148 for group 1. No unit or range is enforced on the managed side.
        /// </summary>
        [DispId(330)]
        double LibMaxMovementX_01
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(330)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(330)]
            [param: In]
            set;
        }

        [DispId(331)]
        double LibMaxMovementY_01
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(331)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(331)]
            [param: In]
            set;
        }

        [DispId(332)]
        double LibMaxMovementZ_01
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(332)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(332)]
            [param: In]
            set;
        }

        [DispId(333)]
        double LibMaxRotationX_01
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(333)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(333)]
            [param: In]
            set;
        }

        [DispId(334)]
        double LibMaxRotationY_01
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(334)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(334)]
            [param: In]
            set;
        }

        [DispId(335)]
        double LibMaxRotationZ_01
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(335)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(335)]
            [param: In]
            set;
        }

        /// <summary>
        /// Group 2 uses DispId 181 (179+2) and 342 to 347 (330+12), in slots 149 to 162. DispIds
        /// 336 to 341 between groups 1 and 2 belong to the first error group, so movement and error
        /// numbers interleave.
        /// </summary>
        [DispId(181)]
        uint LibMMVEStr_02
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(181)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(181)]
            [param: In]
            set;
        }

        [DispId(342)]
        double LibMaxMovementX_02
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(342)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(342)]
            [param: In]
            set;
        }

        [DispId(343)]
        double LibMaxMovementY_02
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(343)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(343)]
            [param: In]
            set;
        }

        [DispId(344)]
        double LibMaxMovementZ_02
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(344)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(344)]
            [param: In]
            set;
        }

        [DispId(345)]
        double LibMaxRotationX_02
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(345)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(345)]
            [param: In]
            set;
        }

        [DispId(346)]
        double LibMaxRotationY_02
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(346)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(346)]
            [param: In]
            set;
        }

        [DispId(347)]
        double LibMaxRotationZ_02
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(347)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(347)]
            [param: In]
            set;
        }

        /// <summary>
        /// Group 3 uses DispId 182 and 354 to 359 (330+24), in slots 163 to 176.
        /// </summary>
        [DispId(182)]
        uint LibMMVEStr_03
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(182)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(182)]
            [param: In]
            set;
        }

        [DispId(354)]
        double LibMaxMovementX_03
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(354)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(354)]
            [param: In]
            set;
        }

        [DispId(355)]
        double LibMaxMovementY_03
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(355)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(355)]
            [param: In]
            set;
        }

        [DispId(356)]
        double LibMaxMovementZ_03
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(356)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(356)]
            [param: In]
            set;
        }

        [DispId(357)]
        double LibMaxRotationX_03
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(357)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(357)]
            [param: In]
            set;
        }

        [DispId(358)]
        double LibMaxRotationY_03
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(358)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(358)]
            [param: In]
            set;
        }

        [DispId(359)]
        double LibMaxRotationZ_03
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(359)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(359)]
            [param: In]
            set;
        }

        /// <summary>
        /// Group 4 uses DispId 183 and 366 to 371 (330+36), in slots 177 to 190.
        /// </summary>
        [DispId(183)]
        uint LibMMVEStr_04
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(183)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(183)]
            [param: In]
            set;
        }

        [DispId(366)]
        double LibMaxMovementX_04
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(366)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(366)]
            [param: In]
            set;
        }

        [DispId(367)]
        double LibMaxMovementY_04
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(367)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(367)]
            [param: In]
            set;
        }

        [DispId(368)]
        double LibMaxMovementZ_04
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(368)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(368)]
            [param: In]
            set;
        }

        [DispId(369)]
        double LibMaxRotationX_04
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(369)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(369)]
            [param: In]
            set;
        }

        [DispId(370)]
        double LibMaxRotationY_04
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(370)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(370)]
            [param: In]
            set;
        }

        [DispId(371)]
        double LibMaxRotationZ_04
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(371)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(371)]
            [param: In]
            set;
        }

        /// <summary>
        /// Group 5 uses DispId 184 and 378 to 383 (330+48), in slots 191 to 204, ending the
        /// movement groups.
        /// </summary>
        [DispId(184)]
        uint LibMMVEStr_05
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(184)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(184)]
            [param: In]
            set;
        }

        [DispId(378)]
        double LibMaxMovementX_05
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(378)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(378)]
            [param: In]
            set;
        }

        [DispId(379)]
        double LibMaxMovementY_05
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(379)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(379)]
            [param: In]
            set;
        }

        [DispId(380)]
        double LibMaxMovementZ_05
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(380)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(380)]
            [param: In]
            set;
        }

        [DispId(381)]
        double LibMaxRotationX_05
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(381)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(381)]
            [param: In]
            set;
        }

        [DispId(382)]
        double LibMaxRotationY_05
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(382)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(382)]
            [param: In]
            set;
        }

        [DispId(383)]
        double LibMaxRotationZ_05
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(383)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(383)]
            [param: In]
            set;
        }

        /// <summary>
        /// Enum selector in slots 205 and 206. It has the same enum type as LibMaxMovementType, so
        /// both selectors take the same set of values.
        /// </summary>
        [DispId(179)]
        KAQWAAutoOrManual LibMaxErrorType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(179)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(179)]
            [param: In]
            set;
        }

        /// <summary>
        /// Starts five error groups in the same shape as the movement groups. Group n's uint has
        /// DispId 229+n and its doubles have 336+12(n-1) to 341+12(n-1). Group 1 uses 230 and 336
        /// to 341, in slots 207 to 220.
        /// </summary>
        [DispId(230)]
        uint LibMERRStr_01
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(230)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(230)]
            [param: In]
            set;
        }

        /// <summary>
        /// Within each error group the doubles are translation errors X, Y, Z and then rotation
        /// errors X, Y, Z.
        /// </summary>
        [DispId(336)]
        double LibMaxTraErrorX_01
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(336)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(336)]
            [param: In]
            set;
        }

        [DispId(337)]
        double LibMaxTraErrorY_01
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(337)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(337)]
            [param: In]
            set;
        }

        [DispId(338)]
        double LibMaxTraErrorZ_01
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(338)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(338)]
            [param: In]
            set;
        }

        [DispId(339)]
        double LibMaxRotErrorX_01
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(339)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(339)]
            [param: In]
            set;
        }

        [DispId(340)]
        double LibMaxRotErrorY_01
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(340)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(340)]
            [param: In]
            set;
        }

        [DispId(341)]
        double LibMaxRotErrorZ_01
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(341)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(341)]
            [param: In]
            set;
        }

        /// <summary>
        /// Error group 2 uses DispId 231 and 348 to 353 (336+12), in slots 221 to 234.
        /// </summary>
        [DispId(231)]
        uint LibMERRStr_02
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(231)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(231)]
            [param: In]
            set;
        }

        [DispId(348)]
        double LibMaxTraErrorX_02
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(348)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(348)]
            [param: In]
            set;
        }

        [DispId(349)]
        double LibMaxTraErrorY_02
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(349)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(349)]
            [param: In]
            set;
        }

        [DispId(350)]
        double LibMaxTraErrorZ_02
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(350)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(350)]
            [param: In]
            set;
        }

        [DispId(351)]
        double LibMaxRotErrorX_02
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(351)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(351)]
            [param: In]
            set;
        }

        [DispId(352)]
        double LibMaxRotErrorY_02
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(352)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(352)]
            [param: In]
            set;
        }

        [DispId(353)]
        double LibMaxRotErrorZ_02
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(353)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(353)]
            [param: In]
            set;
        }

        /// <summary>
        /// Error group 3 uses DispId 232 and 360 to 365 (336+24), in slots 235 to 248.
        /// </summary>
        [DispId(232)]
        uint LibMERRStr_03
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(232)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(232)]
            [param: In]
            set;
        }

        [DispId(360)]
        double LibMaxTraErrorX_03
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(360)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(360)]
            [param: In]
            set;
        }

        [DispId(361)]
        double LibMaxTraErrorY_03
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(361)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(361)]
            [param: In]
            set;
        }

        [DispId(362)]
        double LibMaxTraErrorZ_03
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(362)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(362)]
            [param: In]
            set;
        }

        [DispId(363)]
        double LibMaxRotErrorX_03
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(363)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(363)]
            [param: In]
            set;
        }

        [DispId(364)]
        double LibMaxRotErrorY_03
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(364)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(364)]
            [param: In]
            set;
        }

        [DispId(365)]
        double LibMaxRotErrorZ_03
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(365)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(365)]
            [param: In]
            set;
        }

        /// <summary>
        /// Error group 4 uses DispId 233 and 372 to 377 (336+36), in slots 249 to 262.
        /// </summary>
        [DispId(233)]
        uint LibMERRStr_04
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(233)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(233)]
            [param: In]
            set;
        }

        [DispId(372)]
        double LibMaxTraErrorX_04
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(372)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(372)]
            [param: In]
            set;
        }

        [DispId(373)]
        double LibMaxTraErrorY_04
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(373)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(373)]
            [param: In]
            set;
        }

        [DispId(374)]
        double LibMaxTraErrorZ_04
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(374)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(374)]
            [param: In]
            set;
        }

        [DispId(375)]
        double LibMaxRotErrorX_04
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(375)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(375)]
            [param: In]
            set;
        }

        [DispId(376)]
        double LibMaxRotErrorY_04
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(376)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(376)]
            [param: In]
            set;
        }

        [DispId(377)]
        double LibMaxRotErrorZ_04
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(377)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(377)]
            [param: In]
            set;
        }

        /// <summary>
        /// Error group 5 uses DispId 234 and 384 to 389 (336+48), in slots 263 to 276, the last of
        /// the limit groups.
        /// </summary>
        [DispId(234)]
        uint LibMERRStr_05
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(234)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(234)]
            [param: In]
            set;
        }

        [DispId(384)]
        double LibMaxTraErrorX_05
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(384)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(384)]
            [param: In]
            set;
        }

        [DispId(385)]
        double LibMaxTraErrorY_05
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(385)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(385)]
            [param: In]
            set;
        }

        [DispId(386)]
        double LibMaxTraErrorZ_05
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(386)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(386)]
            [param: In]
            set;
        }

        [DispId(387)]
        double LibMaxRotErrorX_05
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(387)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(387)]
            [param: In]
            set;
        }

        [DispId(388)]
        double LibMaxRotErrorY_05
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(388)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(388)]
            [param: In]
            set;
        }

        [DispId(389)]
        double LibMaxRotErrorZ_05
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(389)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(389)]
            [param: In]
            set;
        }

        /// <summary>
        /// Enum in slots 277 and 278.
        /// </summary>
        [DispId(155)]
        KAQWAAnalysisTHType AnalysisTHType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(155)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(155)]
            [param: In]
            set;
        }

        /// <summary>
        /// Enum in slots 279 and 280.
        /// </summary>
        [DispId(168)]
        KAQWAAnalysisFerType AnalysisFerType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(168)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(168)]
            [param: In]
            set;
        }

        /// <summary>
        /// Enum in slots 281 and 282. The three analysis-type selectors each have their own enum
        /// type, so a value of one cannot be assigned to another without a cast.
        /// </summary>
        [DispId(172)]
        KAQWAAnalysisLibType AnalysisLibType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(172)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(172)]
            [param: In]
            set;
        }

        /// <summary>
        /// Double in slots 283 and 284.
        /// </summary>
        [DispId(156)]
        double StartTime
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(156)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(156)]
            [param: In]
            set;
        }

        /// <summary>
        /// Double in slots 285 and 286; zero or negative values pass through unchecked on the
        /// managed side.
        /// </summary>
        [DispId(157)]
        double TimeStep
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(157)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(157)]
            [param: In]
            set;
        }

        /// <summary>
        /// DispId 416 is declared between 157 and 166, in slots 287 and 288.
        /// </summary>
        [DispId(416)]
        double OutputTimeStep
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(416)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(416)]
            [param: In]
            set;
        }

        /// <summary>
        /// Double in slots 289 and 290.
        /// </summary>
        [DispId(166)]
        double Duration
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(166)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(166)]
            [param: In]
            set;
        }

        /// <summary>
        /// Unsigned step count in slots 291 and 292.
        /// </summary>
        [DispId(158)]
        uint NoOfSteps
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(158)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(158)]
            [param: In]
            set;
        }

        /// <summary>
        /// Slots 293 and 294. StartTime, TimeStep, Duration, NoOfSteps and FinishTime are each sent
        /// by their own setter, and the managed side applies no relation between them.
        /// </summary>
        [DispId(159)]
        double FinishTime
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(159)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(159)]
            [param: In]
            set;
        }

        /// <summary>
        /// Enum in slots 295 and 296.
        /// </summary>
        [DispId(160)]
        KAQWAStartingPosition StartingPosition
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(160)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(160)]
            [param: In]
            set;
        }

        /// <summary>
        /// VARIANT_BOOL in slots 297 and 298.
        /// </summary>
        [DispId(161)]
        bool UseCableDynamics
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(161)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(161)]
            [param: In]
            set;
        }

        /// <summary>
        /// DispId 400; VARIANT_BOOL in slots 299 and 300.
        /// </summary>
        [DispId(400)]
        bool LibReqConvergence
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(400)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(400)]
            [param: In]
            set;
        }

        /// <summary>
        /// Enum selector in slots 301 and 302.
        /// </summary>
        [DispId(401)]
        KAQWARequestedCoresType RequestedCoresType
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(401)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(401)]
            [param: In]
            set;
        }

        /// <summary>
        /// Unsigned core count in slots 303 and 304, so no negative count can be sent; zero passes
        /// unchecked.
        /// </summary>
        [DispId(402)]
        uint RequestedCores
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(402)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(402)]
            [param: In]
            set;
        }

        /// <summary>
        /// Double in slots 305 and 306.
        /// </summary>
        [DispId(408)]
        double WaveElevationRefX
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(408)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(408)]
            [param: In]
            set;
        }

        /// <summary>
        /// Slots 307 and 308. X and Y are written by separate calls, so after only one of them is
        /// set the object holds the new value for that axis and the old value for the other.
        /// </summary>
        [DispId(409)]
        double WaveElevationRefY
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(409)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(409)]
            [param: In]
            set;
        }

        /// <summary>
        /// DispId 412; VARIANT_BOOL in slots 309 and 310.
        /// </summary>
        [DispId(412)]
        bool PREV_TPRV
        {
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(412)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall)]
            [DispId(412)]
            [param: In]
            set;
        }

        /// <summary>
        /// Slot 311, the last slot. It takes nothing and returns nothing, so its outcome shows only
        /// through later reads or an exception from a failing HRESULT. A member inserted before it
        /// would move it and every slot after the insertion point.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(162)]
        void StateCheck();
    }
}

/*
 * Declares a COM interface through which .NET code calls an existing unmanaged object, either
 * through its vtable or late-bound through IDispatch. The interface holds no state or logic: the
 * runtime forwards every accessor and method to the COM object. Strings cross as BSTR,
 * get_Children returns a VARIANT, and ButtonPress sends an IDispatch pointer. Callers get an
 * instance by casting the runtime callable wrapper of the COM object to this type, which queries
 * for the Guid given here. The members are general item properties, twenty-five InteractingList
 * strings, fifty Structure numbers and three methods.
 */
namespace Melmedex.Common.Interop.AQWAObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport with InterfaceIsDual makes early-bound calls go through vtable slots taken from
    /// declaration order, with each getter placed before its setter. Members must therefore keep
    /// this exact order even though their DispIds are out of sequence, because inserting, removing
    /// or moving one shifts every later slot. The DispIds matter only to callers that bind through
    /// IDispatch.
    /// </summary>
    [ComImport, Guid("f60805c0-26f9-4c70-b51b-c0095d184c15"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAQWAStructureSelection
    {
        /// <summary>
        /// ID and Class have getters only. PreserveSig is not set, so a failing HRESULT from any
        /// member here surfaces as a managed exception rather than as a return code.
        /// </summary>
        [DispId(0x33)]
        uint ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x33)] get; }
        /// <summary>
        /// The Class enum comes back as its underlying integer value and is cast to the enum type
        /// without any range check.
        /// </summary>
        [DispId(0x34)]
        KAQWAClassID Class { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x34)] get; }
        /// <summary>
        /// Name has a getter and a setter, which take two consecutive slots. The marshaler turns
        /// the returned BSTR into a managed string and frees it. The setter builds a new BSTR from
        /// the value and passes it as an in-only argument.
        /// </summary>
        [DispId(1)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// In a COM interface, bool marshals as VARIANT_BOOL by default, so the COM side reports
        /// true as -1 and false as 0.
        /// </summary>
        [DispId(0x40)]
        bool IsPropagated { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x40)] get; }
        [DispId(0x41)]
        bool IsLinked { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x41)] get; }
        /// <summary>
        /// LinkedItemName has no setter, so assigning it does not compile. The same holds for
        /// SelectedImage further down.
        /// </summary>
        [DispId(0x3f)]
        string LinkedItemName { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3f)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// NameSuffix, Hash and Image are read-write in the same way as Name, each with getter and
        /// setter slots next to each other.
        /// </summary>
        [DispId(5)]
        string NameSuffix { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(6)]
        string Hash { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x35)]
        string Image { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x35)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x35)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x36)]
        string SelectedImage { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x36)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// ChildrenCount and PropertiesCount are signed 32-bit values, the same type as the index
        /// that get_Children takes. Nothing here checks an index against them, so an index the COM
        /// object rejects comes back as an exception.
        /// </summary>
        [DispId(0x37)]
        int ChildrenCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x37)] get; }
        [DispId(0x38)]
        int PropertiesCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x38)] get; }
        /// <summary>
        /// ButtonPress is a plain method and takes one slot. pDisp is marshaled as an IDispatch
        /// pointer, so a managed object passed here reaches the COM side through a COM callable
        /// wrapper. dispid is an in-only int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3b)]
        void ButtonPress([In] int dispid, [In, MarshalAs(UnmanagedType.IDispatch)] object pDisp);
        /// <summary>
        /// The UpdateType setter carries [In] and no MarshalAs, so the enum value travels as its
        /// underlying integer.
        /// </summary>
        [DispId(4)]
        KAQWAUpdateType UpdateType { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] [param: In] set; }
        /// <summary>
        /// ShowIfBetaOnly is read-write, and its bool is converted to VARIANT_BOOL in both
        /// directions.
        /// </summary>
        [DispId(7)]
        bool ShowIfBetaOnly { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] [param: In] set; }
        /// <summary>
        /// The decimal DispId 60 is 0x3c, so ButtonPress, UptoDateState, IsAnalysisSpecific and
        /// IsHiddenFromTree hold the consecutive ids 0x3b to 0x3e.
        /// </summary>
        [DispId(60)]
        KAQWAIconState UptoDateState { [MethodImpl(MethodImplOptions.InternalCall), DispId(60)] get; }
        [DispId(0x3d)]
        bool IsAnalysisSpecific { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3d)] get; }
        [DispId(0x3e)]
        bool IsHiddenFromTree { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3e)] get; }
        /// <summary>
        /// This is an ordinary method with an index rather than an indexed property, so callers
        /// write get_Children(i). MarshalAs Struct makes the result a VARIANT. The runtime turns it
        /// into the matching managed object, for example a runtime callable wrapper when the
        /// VARIANT holds an interface pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x39)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_Children([In] int i);

        /// <summary>
        /// InteractingList1 through InteractingList25 are read-only BSTR properties with DispIds
        /// 0x65 to 0x7d. That makes InteractingListN have DispId 100 + N, so InteractingList1 is
        /// 101.
        /// </summary>
        [DispId(0x65)]
        string InteractingList1 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x65)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(0x66)]
        string InteractingList2 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x66)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(0x67)]
        string InteractingList3 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x67)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(0x68)]
        string InteractingList4 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(0x69)]
        string InteractingList5 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x69)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(0x6a)]
        string InteractingList6 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6a)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(0x6b)]
        string InteractingList7 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6b)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(0x6c)]
        string InteractingList8 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6c)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(0x6d)]
        string InteractingList9 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6d)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// Decimal 110 equals 0x6e, so this DispId follows 0x6d with no gap.
        /// </summary>
        [DispId(110)]
        string InteractingList10 { [MethodImpl(MethodImplOptions.InternalCall), DispId(110)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(0x6f)]
        string InteractingList11 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6f)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(0x70)]
        string InteractingList12 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x70)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(0x71)]
        string InteractingList13 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x71)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(0x72)]
        string InteractingList14 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x72)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(0x73)]
        string InteractingList15 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x73)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(0x74)]
        string InteractingList16 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x74)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(0x75)]
        string InteractingList17 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x75)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(0x76)]
        string InteractingList18 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x76)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(0x77)]
        string InteractingList19 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x77)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// Decimal 120 equals 0x78, which keeps the rule of 100 + N: InteractingList20 is 120.
        /// </summary>
        [DispId(120)]
        string InteractingList20 { [MethodImpl(MethodImplOptions.InternalCall), DispId(120)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(0x79)]
        string InteractingList21 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x79)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(0x7a)]
        string InteractingList22 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7a)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(0x7b)]
        string InteractingList23 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7b)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(0x7c)]
        string InteractingList24 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7c)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// InteractingList25 ends the string run at 0x7d, or 125. Structure1 starts five ids later,
        /// at 0x83.
        /// </summary>
        [DispId(0x7d)]
        string InteractingList25 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7d)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// Structure1 through Structure50 are read-only uint properties with DispIds 0x83 to 0xb4,
        /// that is 131 to 180. StructureN therefore has DispId 130 + N, so Structure30 is 160 and
        /// Structure50 is 180.
        /// </summary>
        [DispId(0x83)]
        uint Structure1 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x83)] get; }

        [DispId(0x84)]
        uint Structure2 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x84)] get; }

        [DispId(0x85)]
        uint Structure3 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x85)] get; }

        [DispId(0x86)]
        uint Structure4 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x86)] get; }

        [DispId(0x87)]
        uint Structure5 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x87)] get; }

        [DispId(0x88)]
        uint Structure6 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x88)] get; }

        [DispId(0x89)]
        uint Structure7 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x89)] get; }

        [DispId(0x8a)]
        uint Structure8 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x8a)] get; }

        [DispId(0x8b)]
        uint Structure9 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x8b)] get; }

        /// <summary>
        /// uint marshals as an unsigned 32-bit value, so results above int.MaxValue stay positive.
        /// Storing one in an int needs an explicit cast, and a checked cast throws on such values.
        /// </summary>
        [DispId(140)]
        uint Structure10 { [MethodImpl(MethodImplOptions.InternalCall), DispId(140)] get; }

        [DispId(0x8d)]
        uint Structure11 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x8d)] get; }

        [DispId(0x8e)]
        uint Structure12 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x8e)] get; }

        [DispId(0x8f)]
        uint Structure13 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x8f)] get; }

        [DispId(0x90)]
        uint Structure14 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x90)] get; }

        [DispId(0x91)]
        uint Structure15 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x91)] get; }

        [DispId(0x92)]
        uint Structure16 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x92)] get; }

        [DispId(0x93)]
        uint Structure17 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x93)] get; }

        [DispId(0x94)]
        uint Structure18 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x94)] get; }

        [DispId(0x95)]
        uint Structure19 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x95)] get; }

        [DispId(150)]
        uint Structure20 { [MethodImpl(MethodImplOptions.InternalCall), DispId(150)] get; }

        [DispId(0x97)]
        uint Structure21 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x97)] get; }

        [DispId(0x98)]
        uint Structure22 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x98)] get; }

        [DispId(0x99)]
        uint Structure23 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x99)] get; }

        [DispId(0x9a)]
        uint Structure24 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x9a)] get; }

        [DispId(0x9b)]
        uint Structure25 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x9b)] get; }

        [DispId(0x9c)]
        uint Structure26 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x9c)] get; }

        [DispId(0x9d)]
        uint Structure27 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x9d)] get; }

        [DispId(0x9e)]
        uint Structure28 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x9e)] get; }

        [DispId(0x9f)]
        uint Structure29 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x9f)] get; }

        /// <summary>
        /// Decimal 160 equals 0xa0, so Structure30 continues the unbroken run from Structure29 at
        /// 0x9f.
        /// </summary>
        [DispId(160)]
        uint Structure30 { [MethodImpl(MethodImplOptions.InternalCall), DispId(160)] get; }

        [DispId(0xa1)]
        uint Structure31 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xa1)] get; }

        [DispId(0xa2)]
        uint Structure32 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xa2)] get; }

        [DispId(0xa3)]
        uint Structure33 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xa3)] get; }

        [DispId(0xa4)]
        uint Structure34 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xa4)] get; }

        [DispId(0xa5)]
        uint Structure35 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xa5)] get; }

        [DispId(0xa6)]
        uint Structure36 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xa6)] get; }

        [DispId(0xa7)]
        uint Structure37 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xa7)] get; }

        [DispId(0xa8)]
        uint Structure38 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xa8)] get; }

        [DispId(0xa9)]
        uint Structure39 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xa9)] get; }

        [DispId(170)]
        uint Structure40 { [MethodImpl(MethodImplOptions.InternalCall), DispId(170)] get; }

        [DispId(0xab)]
        uint Structure41 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xab)] get; }

        [DispId(0xac)]
        uint Structure42 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xac)] get; }

        [DispId(0xad)]
        uint Structure43 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xad)] get; }

        [DispId(0xae)]
        uint Structure44 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xae)] get; }

        [DispId(0xaf)]
        uint Structure45 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xaf)] get; }

        [DispId(0xb0)]
        uint Structure46 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xb0)] get; }

        [DispId(0xb1)]
        uint Structure47 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xb1)] get; }

        [DispId(0xb2)]
        uint Structure48 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xb2)] get; }

        [DispId(0xb3)]
        uint Structure49 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xb3)] get; }

        /// <summary>
        /// Decimal 180 equals 0xb4. This is the last of the fifty Structure slots, and each of them
        /// is a getter-only vtable entry.
        /// </summary>
        [DispId(180)]
        uint Structure50 { [MethodImpl(MethodImplOptions.InternalCall), DispId(180)] get; }

        /// <summary>
        /// ExcludedStructures takes DispId 0xb5, one past Structure50. It comes back as a single
        /// BSTR rather than as a collection.
        /// </summary>
        [DispId(0xb5)]
        string ExcludedStructures { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xb5)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// StateCheck takes no arguments and returns nothing, so the only outcome a .NET caller
        /// sees is whether it throws. As the last declared member, it fills the final vtable slot
        /// of this interface.
        /// </summary>
        [DispId(0xb6), MethodImpl(MethodImplOptions.InternalCall)]
        void StateCheck();
    }
}

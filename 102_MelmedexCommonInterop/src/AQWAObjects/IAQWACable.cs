/*
 * Exposes a COM object to managed code through a dual interface with a fixed interface ID. Each
 * property accessor and method forwards straight to the native object, either through its vtable
 * slot or through IDispatch using the DispId it carries. No state is kept on the managed side:
 * every read and write crosses into the COM server, and a failing HRESULT surfaces as a .NET
 * exception. The members cover general item data (name, class, visibility, tree flags, child and
 * parameter lookups) and cable data (connection ends, stiffness and polynomial coefficients,
 * twenty-five sections with joints between them, two pulleys and tensions). Early-bound calls
 * follow declaration order and late-bound calls follow the DispIds, so both must keep matching the
 * server.
 */
namespace Melmedex.Common.Interop.AQWAObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport means the CLR takes this layout as already defined by the COM server. The Guid is
    /// the IID asked for when a COM object is cast to this type, and the cast throws
    /// InvalidCastException if the object does not answer QueryInterface for it. InterfaceIsDual
    /// allows calls through the vtable or through IDispatch::Invoke with the DispIds below.
    /// Inserting, removing or reordering members shifts the vtable slots of every later member.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsDual), Guid("13532CBD-4CED-4826-8D63-A22DBD7E42A8")]
    public interface IAQWACable
    {
        /// <summary>
        /// This getter returns a uint, so values above int.MaxValue arrive intact; narrowing to int
        /// needs an explicit cast, which wraps unless done in a checked context.
        /// </summary>
        [DispId(0x33)]
        uint ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x33)] get; }

        /// <summary>
        /// Enum results cross as the enum's underlying integer, and the marshaler does not check
        /// that the value is a defined member. Code that switches on it needs a default branch.
        /// </summary>
        [DispId(0x34)]
        KAQWAClassID Class { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x34)] get; }

        /// <summary>
        /// Each accessor repeats the property's DispId so that late-bound get and put reach the
        /// same dispatch member. Strings travel as BSTR: a null passed to the setter goes out as a
        /// null BSTR, and a null BSTR returned comes back as a null string.
        /// </summary>
        [DispId(1)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)][param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// No MarshalAs is given, so this bool crosses as a VARIANT_BOOL, the interop default on
        /// COM interfaces. Flags that have only a getter cannot be assigned; such code does not
        /// compile.
        /// </summary>
        [DispId(0x40)]
        bool IsPropagated { [DispId(0x40), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(0x41)]
        bool IsLinked { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x41)] get; }

        [DispId(0x3f)]
        string LinkedItemName { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3f)][return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(5)]
        string NameSuffix { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(5)][param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(6)]
        string Hash { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(6)][param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// Image can be read and written, but SelectedImage below has a getter only, so only Image
        /// can be changed through this interface.
        /// </summary>
        [DispId(0x35)]
        string Image { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x35)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x35)][param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(0x36)]
        string SelectedImage { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x36)][return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// The two counts are signed int, while several counts further down are uint. Assigning one
        /// kind to the other needs an explicit cast.
        /// </summary>
        [DispId(0x37)]
        int ChildrenCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x37)] get; }

        [DispId(0x38)]
        int PropertiesCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x38)] get; }

        /// <summary>
        /// The setter's parameter has no MarshalAs. The interop default for strings on COM
        /// interface methods is BSTR, so it marshals the same way as the getter's explicit BStr.
        /// </summary>
        [DispId(2)]
        string Visibility { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(2)][param: In] set; }

        /// <summary>
        /// pDisp is marshaled as an IDispatch pointer. A COM object hands over its own IDispatch,
        /// and a managed object is handed over through a COM callable wrapper. The call returns
        /// nothing, so any failure is reported only as an exception from the HRESULT.
        /// </summary>
        [DispId(0x3b), MethodImpl(MethodImplOptions.InternalCall)]
        void ButtonPress([In] int dispid, [MarshalAs(UnmanagedType.IDispatch), In] object pDisp);

        /// <summary>
        /// C# accepts any integer cast to this enum type and sends it unchanged. Values outside the
        /// defined members are not caught on this side before they reach the server.
        /// </summary>
        [DispId(4)]
        KAQWAUpdateType UpdateType { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4)][param: In] set; }

        [DispId(7)]
        bool ShowIfBetaOnly { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(7)][param: In] set; }

        /// <summary>
        /// DispIds in this interface are written in a mix of decimal and hex. Decimal 60 here is
        /// 0x3c, which falls between ButtonPress at 0x3b and IsAnalysisSpecific at 0x3d.
        /// </summary>
        [DispId(60)]
        KAQWAIconState UptoDateState { [DispId(60), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(0x3d)]
        bool IsAnalysisSpecific { [DispId(0x3d), MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(0x3e)]
        bool IsHiddenFromTree { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3e)] get; }

        /// <summary>
        /// This is declared as a method, not a property, because C# cannot declare a named property
        /// that takes a parameter. Callers call get_ParamNameByDispid(dispid) directly, and it has
        /// its own vtable slot in declaration order.
        /// </summary>
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string get_ParamNameByDispid([In] int dispid);
        /// <summary>
        /// The result is an enum passed as its underlying integer, so the same unchecked-value rule
        /// as Class applies.
        /// </summary>
        [DispId(9), MethodImpl(MethodImplOptions.InternalCall)]
        KAQWAType get_UnitType([In] int dispid);
        /// <summary>
        /// MarshalAs Struct on an object return means the value arrives as a VARIANT. The result
        /// may be a COM object, a boxed value or null, depending on what the server puts in it, so
        /// test its type before casting. A failing HRESULT raises an exception instead of returning
        /// null.
        /// </summary>
        [DispId(0x39), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object get_Children([In] int i);

        [DispId(0x65)]
        KAQWACableType Type { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x65)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x65)][param: In] set; }

        [DispId(0x66)]
        KAQWACableConnectionType Connectivity { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x66)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x66)][param: In] set; }

        /// <summary>
        /// The setter has no MarshalAs and falls back to the BSTR default for strings on COM
        /// interfaces. The same holds for EndConnectionPoint and the pulley vertex setters.
        /// </summary>
        [DispId(0x67)]
        string StartConnectionPoint { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x67)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x67)][param: In] set; }

        [DispId(0x68)]
        string EndConnectionPoint { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68)][param: In] set; }

        [DispId(0x69)]
        uint StartFixedPoint { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x69)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x69)][param: In] set; }

        /// <summary>
        /// EndFixedPoint is declared right after StartFixedPoint, so the two are neighbours in the
        /// vtable, but its DispId is 0xac, far from 0x69. The gap matters only to late-bound
        /// callers.
        /// </summary>
        [DispId(0xac)]
        uint EndFixedPoint { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xac)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0xac)][param: In] set; }

        /// <summary>
        /// This returns a BSTR, not a double, so callers get text and must parse it if they need a
        /// number. Each call crosses to the server, and a failure raises an exception.
        /// </summary>
        [DispId(0xad), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGeometricDistance();

        [DispId(0x6a)]
        double Stiffness { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6a)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6a)][param: In] set; }

        [DispId(0x6b)]
        double UnstretchedLength { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6b)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6b)][param: In] set; }

        [DispId(0x6c)]
        bool UseDynamics { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6c)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6c)][param: In] set; }

        /// <summary>
        /// A negative int constant cannot be assigned to this uint. A negative variable needs an
        /// explicit cast, which wraps unless checked: (uint)(-1) becomes 4294967295 and is sent as
        /// that count.
        /// </summary>
        [DispId(0x6d)]
        uint NoOfElements { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6d)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6d)][param: In] set; }

        /// <summary>
        /// The five coefficients A to E have consecutive DispIds starting at decimal 110 (0x6e).
        /// Each letter's DispId is 110 plus its distance from A; for example, E is 110 + 4 = 114 =
        /// 0x72.
        /// </summary>
        [DispId(110)]
        double PolyCoefA { [MethodImpl(MethodImplOptions.InternalCall), DispId(110)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(110)][param: In] set; }

        [DispId(0x6f)]
        double PolyCoefB { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6f)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6f)][param: In] set; }

        [DispId(0x70)]
        double PolyCoefC { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x70)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x70)][param: In] set; }

        [DispId(0x71)]
        double PolyCoefD { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x71)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x71)][param: In] set; }

        [DispId(0x72)]
        double PolyCoefE { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x72)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x72)][param: In] set; }

        /// <summary>
        /// No member of this interface uses the DispIds 0x73 to 0x7b that lie between PolyCoefE and
        /// this pair.
        /// </summary>
        [DispId(0x7c)]
        double AsympStiff { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7c)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7c)][param: In] set; }

        [DispId(0x7d)]
        double AsympOffset { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7d)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7d)][param: In] set; }

        [DispId(0x7e)]
        double EndConnectionNegativeDZ { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7e)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7e)][param: In] set; }

        [DispId(0x7f)]
        double EndConnectionPositiveDZ { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7f)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7f)][param: In] set; }

        /// <summary>
        /// WriteSSCB is declared between the end-connection and start-connection members, but its
        /// DispId 0xb1 comes after the start group's 0xae to 0xb0. Moving it to match the DispId
        /// order would shift the vtable slot of every member declared after it.
        /// </summary>
        [DispId(0xb1)]
        bool WriteSSCB { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xb1)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0xb1)][param: In] set; }

        /// <summary>
        /// These three start-connection doubles use consecutive DispIds 0xae, 0xaf and 0xb0. Their
        /// declaration order matches that sequence.
        /// </summary>
        [DispId(0xae)]
        double StartConnectionNegativeDZ { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xae)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0xae)][param: In] set; }

        [DispId(0xaf)]
        double StartConnectionPositiveDZ { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xaf)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0xaf)][param: In] set; }

        [DispId(0xb0)]
        double StartConnectionMaxRadius { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xb0)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0xb0)][param: In] set; }

        [DispId(0x80)]
        double BedSlope { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x80)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x80)][param: In] set; }

        [DispId(0x81)]
        uint NoOfZCoords { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x81)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x81)][param: In] set; }

        /// <summary>
        /// NoOfZCoords is declared before NoOfXCoords and has the lower DispId: 0x81 against
        /// decimal 130, which is 0x82.
        /// </summary>
        [DispId(130)]
        uint NoOfXCoords { [MethodImpl(MethodImplOptions.InternalCall), DispId(130)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(130)][param: In] set; }

        /// <summary>
        /// StateCheck, SetupTable and CloseTable take no arguments and return nothing, so their
        /// only visible outcome is an exception on a failing HRESULT. DispId 0x84 is skipped
        /// between StateCheck and SetupTable.
        /// </summary>
        [DispId(0x83), MethodImpl(MethodImplOptions.InternalCall)]
        void StateCheck();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x85)]
        void SetupTable();
        /// <summary>
        /// This interface enforces no call order between SetupTable and CloseTable on the managed
        /// side; any sequence the server needs is left to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x86)]
        void CloseTable();

        /// <summary>
        /// For sections 1 to 10, the DispIds interleave in steps of three. SectionType n is 0x87 +
        /// 3(n−1), SectionLength n is one more, and the joint after section n is two more. For
        /// example, section 4 has type 0x90, length 0x91 and JointType4to5 0x92.
        /// </summary>
        [DispId(0x88)]
        double SectionLength1 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x88)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x88)][param: In] set; }

        [DispId(0x8b)]
        double SectionLength2 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x8b)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x8b)][param: In] set; }

        [DispId(0x8e)]
        double SectionLength3 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x8e)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x8e)][param: In] set; }

        [DispId(0x91)]
        double SectionLength4 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x91)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x91)][param: In] set; }

        [DispId(0x94)]
        double SectionLength5 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x94)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x94)][param: In] set; }

        [DispId(0x97)]
        double SectionLength6 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x97)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x97)][param: In] set; }

        [DispId(0x9a)]
        double SectionLength7 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x9a)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x9a)][param: In] set; }

        [DispId(0x9d)]
        double SectionLength8 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x9d)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x9d)][param: In] set; }

        /// <summary>
        /// Decimal 160 is 0xa0, which follows SectionType9 at 0x9f in the step-of-three pattern.
        /// </summary>
        [DispId(160)]
        double SectionLength9 { [MethodImpl(MethodImplOptions.InternalCall), DispId(160)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(160)][param: In] set; }

        [DispId(0xa3)]
        double SectionLength10 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xa3)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0xa3)][param: In] set; }

        /// <summary>
        /// From section 11 the pattern restarts at 0xb2: JointType10to11 is 0xb2, SectionType11 is
        /// 0xb3 and SectionLength11 is decimal 180 (0xb4). It continues in steps of three up to
        /// SectionLength25 at 0xde; for example, section 20 has type 0xb3 + 27 = 0xce and length
        /// 0xcf.
        /// </summary>
        [DispId(180)]
        double SectionLength11 { [MethodImpl(MethodImplOptions.InternalCall), DispId(180)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(180)][param: In] set; }

        [DispId(0xb7)]
        double SectionLength12 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xb7)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0xb7)][param: In] set; }

        [DispId(0xba)]
        double SectionLength13 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xba)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0xba)][param: In] set; }

        [DispId(0xbd)]
        double SectionLength14 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xbd)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0xbd)][param: In] set; }

        [DispId(0xc0)]
        double SectionLength15 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xc0)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0xc0)][param: In] set; }

        [DispId(0xc3)]
        double SectionLength16 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xc3)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0xc3)][param: In] set; }

        [DispId(0xc6)]
        double SectionLength17 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xc6)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0xc6)][param: In] set; }

        [DispId(0xc9)]
        double SectionLength18 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xc9)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0xc9)][param: In] set; }

        [DispId(0xcc)]
        double SectionLength19 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xcc)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0xcc)][param: In] set; }

        [DispId(0xcf)]
        double SectionLength20 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xcf)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0xcf)][param: In] set; }

        [DispId(210)]
        double SectionLength21 { [MethodImpl(MethodImplOptions.InternalCall), DispId(210)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(210)][param: In] set; }

        [DispId(0xd5)]
        double SectionLength22 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd5)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd5)][param: In] set; }

        [DispId(0xd8)]
        double SectionLength23 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd8)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd8)][param: In] set; }

        [DispId(0xdb)]
        double SectionLength24 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xdb)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0xdb)][param: In] set; }

        [DispId(0xde)]
        double SectionLength25 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xde)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0xde)][param: In] set; }

        /// <summary>
        /// The section types are declared as a block after all twenty-five lengths. The vtable
        /// therefore groups members by kind, while the DispIds interleave type, length and joint
        /// for each section; neither order can be changed to match the other. Each type is a plain
        /// uint, and nothing on this side limits its range.
        /// </summary>
        [DispId(0x87)]
        uint SectionType1 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x87)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x87)][param: In] set; }

        [DispId(0x8a)]
        uint SectionType2 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x8a)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x8a)][param: In] set; }

        [DispId(0x8d)]
        uint SectionType3 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x8d)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x8d)][param: In] set; }

        [DispId(0x90)]
        uint SectionType4 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x90)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x90)][param: In] set; }

        [DispId(0x93)]
        uint SectionType5 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x93)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x93)][param: In] set; }

        [DispId(150)]
        uint SectionType6 { [MethodImpl(MethodImplOptions.InternalCall), DispId(150)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(150)][param: In] set; }

        [DispId(0x99)]
        uint SectionType7 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x99)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x99)][param: In] set; }

        [DispId(0x9c)]
        uint SectionType8 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x9c)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x9c)][param: In] set; }

        [DispId(0x9f)]
        uint SectionType9 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x9f)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x9f)][param: In] set; }

        [DispId(0xa2)]
        uint SectionType10 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xa2)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0xa2)][param: In] set; }

        [DispId(0xb3)]
        uint SectionType11 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xb3)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0xb3)][param: In] set; }

        [DispId(0xb6)]
        uint SectionType12 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xb6)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0xb6)][param: In] set; }

        [DispId(0xb9)]
        uint SectionType13 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xb9)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0xb9)][param: In] set; }

        [DispId(0xbc)]
        uint SectionType14 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xbc)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0xbc)][param: In] set; }

        [DispId(0xbf)]
        uint SectionType15 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xbf)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0xbf)][param: In] set; }

        [DispId(0xc2)]
        uint SectionType16 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xc2)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0xc2)][param: In] set; }

        [DispId(0xc5)]
        uint SectionType17 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xc5)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0xc5)][param: In] set; }

        [DispId(200)]
        uint SectionType18 { [MethodImpl(MethodImplOptions.InternalCall), DispId(200)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(200)][param: In] set; }

        [DispId(0xcb)]
        uint SectionType19 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xcb)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0xcb)][param: In] set; }

        [DispId(0xce)]
        uint SectionType20 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xce)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0xce)][param: In] set; }

        [DispId(0xd1)]
        uint SectionType21 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd1)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd1)][param: In] set; }

        [DispId(0xd4)]
        uint SectionType22 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd4)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd4)][param: In] set; }

        [DispId(0xd7)]
        uint SectionType23 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd7)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd7)][param: In] set; }

        [DispId(0xda)]
        uint SectionType24 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xda)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0xda)][param: In] set; }

        [DispId(0xdd)]
        uint SectionType25 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xdd)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0xdd)][param: In] set; }

        /// <summary>
        /// There are twenty-four joint properties, one for each pair of neighbouring sections among
        /// the twenty-five. Each is named by the two section numbers it lies between.
        /// </summary>
        [DispId(0x89)]
        uint JointType1to2 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x89)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x89)][param: In] set; }

        [DispId(140)]
        uint JointType2to3 { [MethodImpl(MethodImplOptions.InternalCall), DispId(140)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(140)][param: In] set; }

        [DispId(0x8f)]
        uint JointType3to4 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x8f)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x8f)][param: In] set; }

        [DispId(0x92)]
        uint JointType4to5 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x92)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x92)][param: In] set; }

        [DispId(0x95)]
        uint JointType5to6 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x95)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x95)][param: In] set; }

        [DispId(0x98)]
        uint JointType6to7 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x98)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x98)][param: In] set; }

        [DispId(0x9b)]
        uint JointType7to8 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x9b)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x9b)][param: In] set; }

        [DispId(0x9e)]
        uint JointType8to9 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x9e)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x9e)][param: In] set; }

        [DispId(0xa1)]
        uint JointType9to10 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xa1)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0xa1)][param: In] set; }

        /// <summary>
        /// JointType10to11 uses 0xb2, the first DispId of the second interleaved run.
        /// JointType9to10 at 0xa1 closes the first run.
        /// </summary>
        [DispId(0xb2)]
        uint JointType10to11 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xb2)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0xb2)][param: In] set; }

        [DispId(0xb5)]
        uint JointType11to12 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xb5)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0xb5)][param: In] set; }

        [DispId(0xb8)]
        uint JointType12to13 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xb8)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0xb8)][param: In] set; }

        [DispId(0xbb)]
        uint JointType13to14 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xbb)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0xbb)][param: In] set; }

        [DispId(190)]
        uint JointType14to15 { [MethodImpl(MethodImplOptions.InternalCall), DispId(190)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(190)][param: In] set; }

        [DispId(0xc1)]
        uint JointType15to16 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xc1)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0xc1)][param: In] set; }

        [DispId(0xc4)]
        uint JointType16to17 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xc4)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0xc4)][param: In] set; }

        [DispId(0xc7)]
        uint JointType17to18 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xc7)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0xc7)][param: In] set; }

        [DispId(0xca)]
        uint JointType18to19 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xca)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0xca)][param: In] set; }

        [DispId(0xcd)]
        uint JointType19to20 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xcd)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0xcd)][param: In] set; }

        [DispId(0xd0)]
        uint JointType20to21 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd0)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd0)][param: In] set; }

        [DispId(0xd3)]
        uint JointType21to22 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd3)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd3)][param: In] set; }

        [DispId(0xd6)]
        uint JointType22to23 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd6)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd6)][param: In] set; }

        [DispId(0xd9)]
        uint JointType23to24 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd9)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0xd9)][param: In] set; }

        [DispId(220)]
        uint JointType24to25 { [MethodImpl(MethodImplOptions.InternalCall), DispId(220)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(220)][param: In] set; }

        /// <summary>
        /// The pulley vertices are declared before the frictions, but the DispIds alternate: vertex
        /// 1 is 0xa4, friction 1 is 0xa5, vertex 2 is 0xa6 and friction 2 is 0xa7.
        /// </summary>
        [DispId(0xa4)]
        string PulleyVertex1 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xa4)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0xa4)][param: In] set; }

        [DispId(0xa6)]
        string PulleyVertex2 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xa6)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0xa6)][param: In] set; }

        [DispId(0xa5)]
        double PulleyFriction1 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xa5)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0xa5)][param: In] set; }

        [DispId(0xa7)]
        double PulleyFriction2 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xa7)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0xa7)][param: In] set; }

        /// <summary>
        /// Decimal 170 is 0xaa. The two definition properties follow the tensions' 0xa8 and 0xa9 in
        /// DispId order, even though they are declared before them.
        /// </summary>
        [DispId(170)]
        KAQWAPulleyFrictionType PulleyFrictionDefinition1 { [MethodImpl(MethodImplOptions.InternalCall), DispId(170)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(170)][param: In] set; }

        [DispId(0xab)]
        KAQWAPulleyFrictionType PulleyFrictionDefinition2 { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xab)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0xab)][param: In] set; }

        /// <summary>
        /// TensionStart and TensionEnd have getters only and return strings, so the tension comes
        /// back as text to parse. Each read is a new call to the server.
        /// </summary>
        [DispId(0xa8)]
        string TensionStart { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xa8)][return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(0xa9)]
        string TensionEnd { [MethodImpl(MethodImplOptions.InternalCall), DispId(0xa9)][return: MarshalAs(UnmanagedType.BStr)] get; }
    }
}

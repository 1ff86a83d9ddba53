/*
 * Declares a managed proxy for a creatable COM class that describes a beam section. No member has
 * a managed body: each get, set or call is an extern runtime call that is marshalled to the COM
 * object, and no state is kept on the managed side. The class implements IAQWABeamSection and
 * IAQWAObjectCommonHelper. The public members serve callers that hold the class type, and a
 * second, explicit set of the common members serves callers that hold IAQWAObjectCommonHelper,
 * using the same DispIds. Strings cross as BSTRs, section values as doubles, and children as
 * VARIANTs.
 */
namespace Melmedex.Common.Interop.AQWAObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Because of ComImport with this Guid, new _AQWABeamSectionClass() activates the COM class
    /// registered under that CLSID instead of allocating a managed object, and construction throws
    /// a COMException when no server is registered. ClassInterfaceType.None exposes no class
    /// interface, so COM code reaches the object only through the listed interfaces. FCanCreate
    /// marks the coclass as creatable.
    /// </summary>
    [ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None), Guid("B81CF802-62DB-4de3-9AA2-3411ACE9126E")]
    public class _AQWABeamSectionClass : IAQWABeamSection, IAQWAObjectCommonHelper
    {
        /// <summary>
        /// DispId 0x33 records the dispatch id that ID has in the server's type information. Keep
        /// it equal to the server's value, because IDispatch callers and type tools identify the
        /// member by that number, and the same holds for every DispId in this class. There is no
        /// setter, so ID can only be read.
        /// </summary>
        [DispId(0x33)]
        public virtual extern uint ID { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x33)] get; }

        /// <summary>
        /// Read-only, and it uses the same DispId 0x34 as the explicit
        /// IAQWAObjectCommonHelper.Class further down.
        /// </summary>
        [DispId(0x34)]
        public virtual extern KAQWAClassID Class { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x34)] get; }

        /// <summary>
        /// On a set, the MarshalAs BStr on the [In] parameter makes the marshaller build a BSTR
        /// from the managed string and free it after the call. On a get, the returned BSTR becomes
        /// a managed string. A null string crosses as a null BSTR.
        /// </summary>
        [DispId(1)]
        public virtual extern string Name { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// There is no MarshalAs, so this bool uses the COM default of VARIANT_BOOL, and the
        /// server's 0 and -1 arrive as false and true. The property is read-only.
        /// </summary>
        [DispId(0x40)]
        public virtual extern bool IsPropagated { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x40)] get; }

        [DispId(0x41)]
        public virtual extern bool IsLinked { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x41)] get; }

        /// <summary>
        /// Read-only BSTR at 0x3f, one number below IsPropagated at 0x40 and IsLinked at 0x41.
        /// </summary>
        [DispId(0x3f)]
        public virtual extern string LinkedItemName { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3f)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// Read/write string with the same BSTR marshalling as Name, at DispId 5.
        /// </summary>
        [DispId(5)]
        public virtual extern string NameSuffix { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// Read/write string. Nothing in this class computes it: a get returns what the server
        /// holds, and a set passes the given text through as a BSTR.
        /// </summary>
        [DispId(6)]
        public virtual extern string Hash { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// This Image has a getter and a setter, but the explicit IAQWAObjectCommonHelper.Image
        /// below has only a getter. Code that holds only that interface can read Image but cannot
        /// set it.
        /// </summary>
        [DispId(0x35)]
        public virtual extern string Image { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x35)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x35)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// Read-only BSTR at 0x36, next to Image at 0x35.
        /// </summary>
        [DispId(0x36)]
        public virtual extern string SelectedImage { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x36)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// Read-only int from the server. A loop over get_Children can use it as its bound.
        /// </summary>
        [DispId(0x37)]
        public virtual extern int ChildrenCount { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x37)] get; }

        /// <summary>
        /// Read-only int at 0x38, which comes straight from the server on each read.
        /// </summary>
        [DispId(0x38)]
        public virtual extern int PropertiesCount { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x38)] get; }

        /// <summary>
        /// This property carries no DispId attribute, unlike the members around it, so this
        /// declaration does not fix the dispatch id for it, and IDispatch callers get that number
        /// from the server's type information. The getter returns a BStr, but the setter's [In]
        /// parameter has no MarshalAs.
        /// </summary>
        public virtual extern string Visibility { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In] set; }

        /// <summary>
        /// Read-only uint that, like Visibility, has no DispId attribute.
        /// </summary>
        public virtual extern uint ParentID { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }

        /// <summary>
        /// Read/write KAQWAUpdateType at DispId 4. Each set goes to the server at the moment it is
        /// made.
        /// </summary>
        [DispId(4)]
        public virtual extern KAQWAUpdateType UpdateType { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)] [param: In] set; }

        /// <summary>
        /// Read/write bool that marshals as a VARIANT_BOOL, like the other bools in this class.
        /// </summary>
        [DispId(7)]
        public virtual extern bool ShowIfBetaOnly { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(7)] [param: In] set; }

        /// <summary>
        /// The DispId is written in decimal: 60 equals 0x3c, which places it between ButtonPress at
        /// 0x3b and IsAnalysisSpecific at 0x3d.
        /// </summary>
        [DispId(60)]
        public virtual extern KAQWAIconState UptoDateState { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(60)] get; }

        /// <summary>
        /// Read-only flag at 0x3d. Its value is decided entirely by the server.
        /// </summary>
        [DispId(0x3d)]
        public virtual extern bool IsAnalysisSpecific { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3d)] get; }

        /// <summary>
        /// Read-only flag at 0x3e, and the last of the common members in the 0x33 to 0x41 range.
        /// </summary>
        [DispId(0x3e)]
        public virtual extern bool IsHiddenFromTree { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3e)] get; }

        /// <summary>
        /// This is the method form of an indexed getter. The dispid argument is passed through
        /// unchanged as a 32-bit int, and the BSTR result becomes a managed string. What comes back
        /// for an unknown dispid is up to the server. There is no PreserveSig, so a failing HRESULT
        /// is raised as an exception.
        /// </summary>
        [DispId(8), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ParamNameByDispid([In] int dispid);
        /// <summary>
        /// Takes the same kind of int key as get_ParamNameByDispid and returns a KAQWAType. A
        /// failing HRESULT surfaces as an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(9)]
        public virtual extern KAQWAType get_UnitType([In] int dispid);
        /// <summary>
        /// MarshalAs Struct on an object return means the server hands back a VARIANT, which the
        /// marshaller turns into the managed value it holds. A COM object arrives as a
        /// runtime-callable wrapper, and an empty VARIANT arrives as null. Callers must cast the
        /// result to the interface they expect, and a wrong cast throws InvalidCastException.
        /// </summary>
        [DispId(0x39), MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_Children([In] int i);
        /// <summary>
        /// Takes no arguments and returns nothing, so any effect happens in the server. A failing
        /// HRESULT is rethrown in the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x65)]
        public virtual extern void StateCheck();
        /// <summary>
        /// pDisp is marshalled as an IDispatch pointer: a COM object passes its own IDispatch, a
        /// managed object is handed over through a COM-callable wrapper, and null passes a null
        /// pointer. The dispid int is forwarded unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3b)]
        public virtual extern void ButtonPress([In] int dispid, [In, MarshalAs(UnmanagedType.IDispatch)] object pDisp);
        /// <summary>
        /// From LineType to CmZ, the section members take consecutive DispIds from 0x66 to 0x8a,
        /// and some are written in decimal: 110 is 0x6e, 120 is 0x78 and 130 is 0x82. SectionName
        /// follows at 140, which is 0x8c. When you add a member, take its number from the server's
        /// type information rather than from this sequence.
        /// </summary>
        [DispId(0x66)]
        public virtual extern KAQWALineType LineType { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x66)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x66)] [param: In] set; }

        /// <summary>
        /// Read/write KAQWALineGeomType at 0x67. It is passed by value, and the server decides
        /// whether a given value is accepted.
        /// </summary>
        [DispId(0x67)]
        public virtual extern KAQWALineGeomType CrossSection { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x67)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x67)] [param: In] set; }

        /// <summary>
        /// Read/write double passed by value with no conversion. This class derives no member from
        /// another, and every get asks the server again. Any checking of a set value happens in the
        /// server, and a failing HRESULT becomes an exception in the caller.
        /// </summary>
        [DispId(0x68)]
        public virtual extern double R { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x68)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x68)] [param: In] set; }

        /// <summary>
        /// Read/write double at 0x69, with the same pass-through rules as R.
        /// </summary>
        [DispId(0x69)]
        public virtual extern double Ri { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x69)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x69)] [param: In] set; }

        /// <summary>
        /// Read/write double at 0x6a.
        /// </summary>
        [DispId(0x6a)]
        public virtual extern double Ro { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6a)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6a)] [param: In] set; }

        /// <summary>
        /// Read/write double at 0x6b.
        /// </summary>
        [DispId(0x6b)]
        public virtual extern double B { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6b)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6b)] [param: In] set; }

        /// <summary>
        /// Read/write double at 0x6c.
        /// </summary>
        [DispId(0x6c)]
        public virtual extern double H { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6c)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6c)] [param: In] set; }

        /// <summary>
        /// Read/write double at 0x6d, the first of the W1 to W4 group.
        /// </summary>
        [DispId(0x6d)]
        public virtual extern double W1 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6d)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6d)] [param: In] set; }

        /// <summary>
        /// The DispId 110 is decimal for 0x6e, which keeps W2 in sequence after W1 at 0x6d.
        /// </summary>
        [DispId(110)]
        public virtual extern double W2 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(110)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(110)] [param: In] set; }

        /// <summary>
        /// Read/write double at 0x6f.
        /// </summary>
        [DispId(0x6f)]
        public virtual extern double W3 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6f)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6f)] [param: In] set; }

        /// <summary>
        /// Read/write double at 0x70, the last of the W group.
        /// </summary>
        [DispId(0x70)]
        public virtual extern double W4 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x70)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x70)] [param: In] set; }

        /// <summary>
        /// Read/write double at 0x71. The t1 to t5 members run from 0x71 to 0x75.
        /// </summary>
        [DispId(0x71)]
        public virtual extern double t1 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x71)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x71)] [param: In] set; }

        [DispId(0x72)]
        public virtual extern double t2 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x72)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x72)] [param: In] set; }

        [DispId(0x73)]
        public virtual extern double t3 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x73)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x73)] [param: In] set; }

        [DispId(0x74)]
        public virtual extern double t4 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x74)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x74)] [param: In] set; }

        [DispId(0x75)]
        public virtual extern double t5 { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x75)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x75)] [param: In] set; }

        /// <summary>
        /// Read/write like the values before it. Nothing in this class links Area to the dimension
        /// members, so whether a stored value is kept or replaced is up to the server.
        /// </summary>
        [DispId(0x76)]
        public virtual extern double Area { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x76)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x76)] [param: In] set; }

        /// <summary>
        /// Read/write double at 0x77.
        /// </summary>
        [DispId(0x77)]
        public virtual extern double J { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x77)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x77)] [param: In] set; }

        /// <summary>
        /// The DispId 120 is decimal for 0x78, which follows J at 0x77.
        /// </summary>
        [DispId(120)]
        public virtual extern double Jyy { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(120)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(120)] [param: In] set; }

        [DispId(0x79)]
        public virtual extern double Jzz { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x79)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x79)] [param: In] set; }

        /// <summary>
        /// Read/write double at 0x7a, which is passed through to the server without conversion.
        /// </summary>
        [DispId(0x7a)]
        public virtual extern double Density { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x7a)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x7a)] [param: In] set; }

        /// <summary>
        /// Read/write double at 0x7b. I, Iyy and Izz occupy 0x7b to 0x7d.
        /// </summary>
        [DispId(0x7b)]
        public virtual extern double I { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x7b)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x7b)] [param: In] set; }

        [DispId(0x7c)]
        public virtual extern double Iyy { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x7c)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x7c)] [param: In] set; }

        [DispId(0x7d)]
        public virtual extern double Izz { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x7d)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x7d)] [param: In] set; }

        /// <summary>
        /// Read/write double at 0x7e, and EffectiveZ follows at 0x7f.
        /// </summary>
        [DispId(0x7e)]
        public virtual extern double EffectiveY { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x7e)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x7e)] [param: In] set; }

        [DispId(0x7f)]
        public virtual extern double EffectiveZ { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x7f)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x7f)] [param: In] set; }

        /// <summary>
        /// Read/write double at 0x80.
        /// </summary>
        [DispId(0x80)]
        public virtual extern double DisplacedArea { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x80)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x80)] [param: In] set; }

        /// <summary>
        /// Read/write double at 0x81, at the start of the Cd, CdY, CdZ and CdAxial run.
        /// </summary>
        [DispId(0x81)]
        public virtual extern double Cd { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x81)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x81)] [param: In] set; }

        /// <summary>
        /// The DispId 130 is decimal for 0x82, which follows Cd at 0x81.
        /// </summary>
        [DispId(130)]
        public virtual extern double CdY { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(130)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(130)] [param: In] set; }

        [DispId(0x83)]
        public virtual extern double CdZ { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x83)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x83)] [param: In] set; }

        [DispId(0x84)]
        public virtual extern double CdAxial { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x84)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x84)] [param: In] set; }

        /// <summary>
        /// Read/write double at 0x85. Ca, CaY and CaZ occupy 0x85 to 0x87.
        /// </summary>
        [DispId(0x85)]
        public virtual extern double Ca { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x85)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x85)] [param: In] set; }

        [DispId(0x86)]
        public virtual extern double CaY { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x86)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x86)] [param: In] set; }

        [DispId(0x87)]
        public virtual extern double CaZ { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x87)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x87)] [param: In] set; }

        /// <summary>
        /// Read/write double at 0x88. Cm, CmY and CmZ occupy 0x88 to 0x8a, which closes the
        /// consecutive block.
        /// </summary>
        [DispId(0x88)]
        public virtual extern double Cm { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x88)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x88)] [param: In] set; }

        [DispId(0x89)]
        public virtual extern double CmY { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x89)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x89)] [param: In] set; }

        [DispId(0x8a)]
        public virtual extern double CmZ { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x8a)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x8a)] [param: In] set; }

        /// <summary>
        /// The DispId 140 is decimal for 0x8c. The string crosses as a BSTR in both directions,
        /// with the same rules as Name.
        /// </summary>
        [DispId(140)]
        public virtual extern string SectionName { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(140)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(140)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// From here on, explicit implementations of IAQWAObjectCommonHelper repeat the common
        /// members with the same DispIds. A call made through an IAQWAObjectCommonHelper reference
        /// reaches these members and goes through that interface's slot on the COM object, not
        /// through the public members above. A change to the signature or DispId of a common member
        /// must be made in both places.
        /// </summary>
        [DispId(0x33)]
        extern uint IAQWAObjectCommonHelper.ID { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x33)] get; }

        [DispId(0x34)]
        extern KAQWAClassID IAQWAObjectCommonHelper.Class { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x34)] get; }

        /// <summary>
        /// Gives read/write access to the name through the helper interface, with the same BSTR
        /// marshalling as the public Name.
        /// </summary>
        [DispId(1)]
        extern string IAQWAObjectCommonHelper.Name { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(0x40)]
        extern bool IAQWAObjectCommonHelper.IsPropagated { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x40)] get; }

        [DispId(0x41)]
        extern bool IAQWAObjectCommonHelper.IsLinked { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x41)] get; }

        [DispId(0x3f)]
        extern string IAQWAObjectCommonHelper.LinkedItemName { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3f)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// Read/write through the helper interface, matching the public NameSuffix at DispId 5.
        /// </summary>
        [DispId(5)]
        extern string IAQWAObjectCommonHelper.NameSuffix { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// Read/write through the helper interface, matching the public Hash at DispId 6.
        /// </summary>
        [DispId(6)]
        extern string IAQWAObjectCommonHelper.Hash { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// Getter only. Through IAQWAObjectCommonHelper, Image can be read at 0x35 but not
        /// assigned.
        /// </summary>
        [DispId(0x35)]
        extern string IAQWAObjectCommonHelper.Image { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x35)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        [DispId(0x36)]
        extern string IAQWAObjectCommonHelper.SelectedImage { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x36)] [return: MarshalAs(UnmanagedType.BStr)] get; }

        /// <summary>
        /// Read-only count that matches the public ChildrenCount at 0x37.
        /// </summary>
        [DispId(0x37)]
        extern int IAQWAObjectCommonHelper.ChildrenCount { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x37)] get; }

        [DispId(0x38)]
        extern int IAQWAObjectCommonHelper.PropertiesCount { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x38)] get; }

        /// <summary>
        /// Has the same signature and DispId 0x3b as the public ButtonPress. A call through the
        /// helper interface takes this slot.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3b)]
        extern void IAQWAObjectCommonHelper.ButtonPress([In] int dispid, [In, MarshalAs(UnmanagedType.IDispatch)] object pDisp);
        /// <summary>
        /// Read/write through the helper interface, at the same DispId 4 as the public UpdateType.
        /// </summary>
        [DispId(4)]
        extern KAQWAUpdateType IAQWAObjectCommonHelper.UpdateType { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)] [param: In] set; }

        [DispId(7)]
        extern bool IAQWAObjectCommonHelper.ShowIfBetaOnly { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(7)] [param: In] set; }

        /// <summary>
        /// Uses the same decimal DispId 60, which is 0x3c, as the public UptoDateState.
        /// </summary>
        [DispId(60)]
        extern KAQWAIconState IAQWAObjectCommonHelper.UptoDateState { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(60)] get; }

        /// <summary>
        /// Read-only through the helper interface, matching the public member at 0x3d.
        /// </summary>
        [DispId(0x3d)]
        extern bool IAQWAObjectCommonHelper.IsAnalysisSpecific { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3d)] get; }

        /// <summary>
        /// Read-only through the helper interface at 0x3e. This is the last member of the class.
        /// </summary>
        [DispId(0x3e)]
        extern bool IAQWAObjectCommonHelper.IsHiddenFromTree { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3e)] get; }
    }
}

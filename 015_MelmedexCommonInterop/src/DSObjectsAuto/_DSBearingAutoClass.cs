/*
 * Exposes a native COM object through managed members that have no managed bodies, so every
 * property get or set and every method call is passed by the runtime to the native object. The
 * members fall into a few groups. Paired Reference and Mobile settings cover location, behavior,
 * size, geometry, selection, material and radius. There are stiffness and damping values, a tag
 * list, and collections such as Comments, Figures and Images with matching Add methods. The class
 * holds no managed state, so calls can come in any order. Each value is converted to and from its
 * COM form (BSTR, IDispatch, VARIANT) on the way through.
 */
namespace Melmedex.Common.Interop.DSObjectsAuto
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// The Guid is the class id used for activation, so `new _DSBearingAutoClass()` asks COM to
    /// create the native object. ClassInterfaceType.None means no extra class interface is
    /// generated, and callers reach the members through IDSBearingAuto. A failing HRESULT from any
    /// native call surfaces as an exception.
    /// </summary>
    [ComImport, Guid("fdfbafee-02c6-49e0-9450-19c894448be8"), TypeLibType(TypeLibTypeFlags.FCanCreate), ClassInterface(ClassInterfaceType.None)]
    public class _DSBearingAutoClass : IDSBearingAuto
    {
        /// <summary>
        /// Getter and setter share DispId 1, so a late-bound caller sees one property. The string
        /// goes across as a BSTR in both directions, and a null string is passed as a null BSTR.
        /// </summary>
        [DispId(1)]
        public virtual extern string Name { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(1)] get; [param: MarshalAs(UnmanagedType.BStr), In] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(1)] set; }

        /// <summary>
        /// This is the Mobile counterpart of ReferencePinballSize (DispId 27). The two have
        /// separate DispIds, so each side is read and written on its own. The double passes by
        /// value with no range check here.
        /// </summary>
        [DispId(46)]
        public virtual extern double MobilePinballSize { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(46)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(46)] [param: In] set; }

        /// <summary>
        /// The enum crosses as its underlying integer, so a cast value outside the named members
        /// still reaches the native side unchanged.
        /// </summary>
        [DispId(45)]
        public virtual extern DSObjectTypes.DSLoadBehavior MobileBehavior { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(45)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(45)] [param: In] set; }

        /// <summary>
        /// Read-only: no setter is declared, so assigning to it does not compile.
        /// </summary>
        [DispId(44)]
        public virtual extern string MobileBodyName { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(44)] get; }

        /// <summary>
        /// This is an unsigned selection value with no managed range check, so any uint, including
        /// 0, is handed to the native object as is.
        /// </summary>
        [DispId(43)]
        public virtual extern uint MobileRemotePointSelection { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(43)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(43)] [param: In] set; }

        [DispId(42)]
        public virtual extern int MobileComponent { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(42)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(42)] [param: In] set; }

        /// <summary>
        /// Write-only: the value must expose IDispatch to marshal. With no getter, it cannot be
        /// read back through this class.
        /// </summary>
        [DispId(41)]
        public virtual extern object MobileSet { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(41)] [param: In, MarshalAs(UnmanagedType.IDispatch)] set; }

        /// <summary>
        /// This is the Mobile twin of ReferenceGeometryDefineBy (DispId 20); both carry the same
        /// enum type.
        /// </summary>
        [DispId(40)]
        public virtual extern DSObjectTypes.DSGeometryDefineByType MobileGeometryDefineBy { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(40)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(40)] [param: In] set; }

        /// <summary>
        /// An indexed property exposed as a method. The int argument passes through untouched, and
        /// the native object decides which values it answers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(48)]
        public virtual extern int get_UnitTypeByDispid([In] int dispid);

        /// <summary>
        /// A bool on a COM member marshals by default as a VARIANT_BOOL.
        /// </summary>
        [DispId(62)]
        public virtual extern bool Hidden { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(62)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(62)] [param: In] set; }

        /// <summary>
        /// Read-only state as an enum; like the other enums here, an unnamed native value still
        /// comes back as a cast integer.
        /// </summary>
        [DispId(7)]
        public virtual extern DSObjectTypes.eObjectState State { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(7)] get; }

        [DispId(20)]
        public virtual extern DSObjectTypes.DSGeometryDefineByType ReferenceGeometryDefineBy { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(20)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(20)] [param: In] set; }

        /// <summary>
        /// The IDispatch result is wrapped in a runtime callable wrapper. Callers must cast it or
        /// use late binding to reach its members.
        /// </summary>
        [DispId(4)]
        public virtual extern object Parent { [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(4)] get; }

        [DispId(24)]
        public virtual extern string ReferenceBodyName { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(24)] get; }

        /// <summary>
        /// Comments, Figures and Images (DispIds 70–72) are read-only IDispatch results. New
        /// entries are requested through AddComment, AddFigure and AddImage (DispIds 80–82).
        /// </summary>
        [DispId(70)]
        public virtual extern object Comments { [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(70)] get; }

        /// <summary>
        /// This int selection mirrors RefCoordinateSystemSelection (DispId 25) for the Mobile side.
        /// </summary>
        [DispId(47)]
        public virtual extern int MobCoordinateSystemSelection { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(47)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(47)] [param: In] set; }

        [DispId(25)]
        public virtual extern int RefCoordinateSystemSelection { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(25)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(25)] [param: In] set; }

        /// <summary>
        /// Unlike most Reference members, this rotation plane has no Mobile-prefixed twin declared
        /// in this class.
        /// </summary>
        [DispId(84)]
        public virtual extern DSObjectTypes.DSRotationPlane ReferenceRotationPlane { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(84)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(84)] [param: In] set; }

        /// <summary>
        /// The tag members use a separate DispId block: TagCount 10002, AddTag 10003, RemoveTag
        /// 10004, IsTagInUse 10005 and Tag 10006.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(10004)]
        public virtual extern void RemoveTag([In, MarshalAs(UnmanagedType.BStr)] string tagToRemove);

        /// <summary>
        /// Returns whatever IDispatch object the native call produces, wrapped for managed use.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(80)]
        public virtual extern object AddComment();

        /// <summary>
        /// Read-only integer identity with no setter, so it cannot be changed through this class.
        /// </summary>
        [DispId(2)]
        public virtual extern int ID { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(2)] get; }

        /// <summary>
        /// get_Tag and set_Tag both carry DispId 10006, so together they form one indexed Tag
        /// property for a late-bound caller. The index is a uint, so negative values cannot be
        /// passed. TagCount gives a count to bound it, and the native side handles any index
        /// outside that count.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(10006)]
        public virtual extern string get_Tag([In] uint index);

        /// <summary>
        /// This is the setter half of the indexed Tag property. newVal goes across as a BSTR, with
        /// null sent as a null BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(10006)]
        public virtual extern void set_Tag([In] uint index, [In, MarshalAs(UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// Reference location uses DispIds 28, 29 and 30 for X, Y and Z, while the Mobile location
        /// uses 51, 52 and 53. Members are declared out of DispId order, because the DispId
        /// attribute, not the position in the class, identifies each member.
        /// </summary>
        [DispId(28)]
        public virtual extern double ReferenceLocationX { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(28)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(28)] [param: In] set; }

        /// <summary>
        /// Second of the Add methods; it returns an IDispatch object with no typed managed view.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(81)]
        public virtual extern object AddFigure();

        /// <summary>
        /// The Mobile location members are declared Z, Y, X here, but their DispIds still run X=51,
        /// Y=52, Z=53.
        /// </summary>
        [DispId(53)]
        public virtual extern double MobileLocationZ { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(53)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(53)] [param: In] set; }

        [DispId(52)]
        public virtual extern double MobileLocationY { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(52)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(52)] [param: In] set; }

        [DispId(51)]
        public virtual extern double MobileLocationX { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(51)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(51)] [param: In] set; }

        [DispId(30)]
        public virtual extern double ReferenceLocationZ { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(30)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(30)] [param: In] set; }

        [DispId(29)]
        public virtual extern double ReferenceLocationY { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(29)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(29)] [param: In] set; }

        /// <summary>
        /// The new tag is passed as a BSTR. Whether a repeated tag is refused is up to the native
        /// side, and get_IsTagInUse can check first.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(10003)]
        public virtual extern void AddTag([In, MarshalAs(UnmanagedType.BStr)] string newVal);

        /// <summary>
        /// Returns a bool for the given tag, letting a caller test before AddTag or RemoveTag.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(10005)]
        public virtual extern bool get_IsTagInUse([In, MarshalAs(UnmanagedType.BStr)] string tagToCheck);

        /// <summary>
        /// Returns the IDispatch result of adding an image, wrapped as object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(82)]
        public virtual extern object AddImage();

        /// <summary>
        /// This is the Reference side of the pinball size pair; MobilePinballSize uses DispId 46.
        /// </summary>
        [DispId(27)]
        public virtual extern double ReferencePinballSize { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(27)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(27)] [param: In] set; }

        /// <summary>
        /// This is the Reference counterpart of MobileBehavior (DispId 45), using the same enum
        /// type.
        /// </summary>
        [DispId(26)]
        public virtual extern DSObjectTypes.DSLoadBehavior ReferenceBehavior { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(26)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(26)] [param: In] set; }

        /// <summary>
        /// Returns an IDispatch object. There is no matching collection property for it in this
        /// class.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(83)]
        public virtual extern object AddCommandEditor();

        /// <summary>
        /// Same int-keyed lookup shape as get_UnitTypeByDispid and get_ParamNameByDispid, but it
        /// returns a BSTR string.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(49)]
        public virtual extern string get_UnitStringByDispid([In] int dispid);

        /// <summary>
        /// Read-only int computed by the native object. No setter exists.
        /// </summary>
        [DispId(87)]
        public virtual extern int AnsBCType { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(87)] get; }

        /// <summary>
        /// The int position is passed unchanged, and the result is a wrapped IDispatch object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.IDispatch)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(88)]
        public virtual extern object get_LoadVariation([In] int ComponentPosition);

        /// <summary>
        /// An int goes in and an int comes out; the mapping is done entirely on the native side.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(89)]
        public virtual extern int get_DataViewType([In] int iAnsBCLVType);

        /// <summary>
        /// Struct marshaling means the result is a VARIANT. The object can hold whatever the native
        /// side puts in it, and an empty VARIANT comes back as null.
        /// </summary>
        [DispId(60)]
        public virtual extern object Prototypes { [return: MarshalAs(UnmanagedType.Struct)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(60)] get; }

        /// <summary>
        /// Takes the same kind of int key as the other ByDispid lookups and returns a name as a
        /// BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(50)]
        public virtual extern string get_ParamNameByDispid([In] int dispid);

        /// <summary>
        /// This is the Reference material name; MobileBeamMaterialName (DispId 92) is its Mobile
        /// twin.
        /// </summary>
        [DispId(90)]
        public virtual extern string ReferenceBeamMaterialName { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(90)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(90)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// A read-only collection object reached only through late binding or a cast.
        /// </summary>
        [DispId(71)]
        public virtual extern object Figures { [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(71)] get; }

        /// <summary>
        /// An enum-valued scoping setting that can be read and written.
        /// </summary>
        [DispId(10)]
        public virtual extern DSObjectTypes.DSConnectionScopingType ScopingType { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(10)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(10)] [param: In] set; }

        /// <summary>
        /// A BSTR both ways; a null string is sent as a null BSTR.
        /// </summary>
        [DispId(92)]
        public virtual extern string MobileBeamMaterialName { [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(92)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(92)] [param: In, MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// Takes no arguments and returns nothing. Any effect appears only through later reads of
        /// other members.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(94)]
        public virtual extern void UncheckRemotePointRelatedParameters();

        /// <summary>
        /// Damping values are VARIANTs in both directions, so a caller may pass a double or any
        /// other VARIANT-compatible value. Which types are accepted is decided by the native
        /// object.
        /// </summary>
        [DispId(18)]
        public virtual extern object DampingC21 { [return: MarshalAs(UnmanagedType.Struct)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(18)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(18)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }

        /// <summary>
        /// Another VARIANT_BOOL flag, separate from Hidden (DispId 62).
        /// </summary>
        [DispId(19)]
        public virtual extern bool Suppressed { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(19)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(19)] [param: In] set; }

        /// <summary>
        /// A read-only IDispatch object; assigning to it does not compile.
        /// </summary>
        [DispId(6)]
        public virtual extern object Parameters { [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(6)] get; }

        /// <summary>
        /// A read-only int; the name is used as declared.
        /// </summary>
        [DispId(3)]
        public virtual extern int Class { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(3)] get; }

        /// <summary>
        /// The stiffness DispIds do not follow row order: K11=11, K22=12, K12=13, K21=14. Damping
        /// follows the same pattern with C11=15, C22=16, C12=17 and C21=18.
        /// </summary>
        [DispId(14)]
        public virtual extern object StiffnessK21 { [return: MarshalAs(UnmanagedType.Struct)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(14)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(14)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }

        /// <summary>
        /// A read-only IDispatch result, as with Parent, returned wrapped for managed use.
        /// </summary>
        [DispId(5)]
        public virtual extern object Children { [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(5)] get; }

        /// <summary>
        /// This off-diagonal stiffness uses DispId 13, after K22's 12. Like the other stiffness
        /// values, it is a VARIANT both ways.
        /// </summary>
        [DispId(13)]
        public virtual extern object StiffnessK12 { [return: MarshalAs(UnmanagedType.Struct)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(13)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(13)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(12)]
        public virtual extern object StiffnessK22 { [return: MarshalAs(UnmanagedType.Struct)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(12)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(12)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(11)]
        public virtual extern object StiffnessK11 { [return: MarshalAs(UnmanagedType.Struct)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(11)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(11)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }

        /// <summary>
        /// Write-only, like MobileSet: the value must expose IDispatch, and it cannot be read back
        /// here.
        /// </summary>
        [DispId(21)]
        public virtual extern object ReferenceSet { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(21)] [param: MarshalAs(UnmanagedType.IDispatch), In] set; }

        /// <summary>
        /// An unsigned selection with no managed range check; MobileRemotePointSelection (DispId
        /// 43) is the Mobile side.
        /// </summary>
        [DispId(23)]
        public virtual extern uint ReferenceRemotePointSelection { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(23)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(23)] [param: In] set; }

        [DispId(17)]
        public virtual extern object DampingC12 { [return: MarshalAs(UnmanagedType.Struct)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(17)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(17)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }

        /// <summary>
        /// This is the Reference counterpart of MobileComponent (DispId 42).
        /// </summary>
        [DispId(22)]
        public virtual extern int ReferenceComponent { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(22)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(22)] [param: In] set; }

        [DispId(16)]
        public virtual extern object DampingC22 { [return: MarshalAs(UnmanagedType.Struct)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(16)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(16)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }

        [DispId(15)]
        public virtual extern object DampingC11 { [return: MarshalAs(UnmanagedType.Struct)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(15)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(15)] [param: In, MarshalAs(UnmanagedType.Struct)] set; }

        /// <summary>
        /// Read-only uint count for the indexed Tag property.
        /// </summary>
        [DispId(10002)]
        public virtual extern uint TagCount { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(10002)] get; }

        /// <summary>
        /// A read-only collection wrapped as object; AddImage is the matching Add method.
        /// </summary>
        [DispId(72)]
        public virtual extern object Images { [return: MarshalAs(UnmanagedType.IDispatch)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(72)] get; }

        /// <summary>
        /// A double radius for the Mobile side, passed by value with no range check here.
        /// </summary>
        [DispId(93)]
        public virtual extern double MobileBeamRadius { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(93)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(93)] [param: In] set; }

        /// <summary>
        /// This is the Reference radius; it pairs with MobileBeamRadius (DispId 93).
        /// </summary>
        [DispId(91)]
        public virtual extern double ReferenceBeamRadius { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(91)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Native), DispId(91)] [param: In] set; }
    }
}

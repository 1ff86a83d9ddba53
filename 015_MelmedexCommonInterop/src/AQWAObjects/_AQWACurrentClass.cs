/*
 * Declares a managed wrapper for a COM class identified by the GUID below. It holds no managed
 * state: every member is an extern InternalCall stub, so each property read or write and each
 * method call is handed by the runtime to the underlying COM object, and the result is marshalled
 * back. The DispIds are the identifiers used for late-bound IDispatch calls. The shared members
 * use 1 to 25 and the rest use 101 and up, written in a mix of hex and decimal. A second block
 * re-declares the IAQWAObjectCommonHelper members as explicit interface implementations that carry
 * the same DispIds as their public twins.
 */
namespace Melmedex.Common.Interop.AQWAObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Because of ComImport, `new _AQWACurrentClass()` activates the COM class with this GUID as
    /// its CLSID, so that class must be registered or construction throws. ClassInterfaceType.None
    /// means no class interface is generated, so late-bound callers reach members only through the
    /// implemented interfaces. FCanCreate marks the type as creatable.
    /// </summary>
    [Guid("9677d2b6-cd37-42c0-82e3-95efb345816e"), ClassInterface(ClassInterfaceType.None), ComImport, TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _AQWACurrentClass : IAQWACurrent, IAQWAObjectCommonHelper
    {
        /// <summary>
        /// Read-only, so assigning ID does not compile. Each read crosses the COM boundary rather
        /// than returning a cached value.
        /// </summary>
        [DispId(11)]
        public virtual extern uint ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] get; }
        [DispId(12)]
        public virtual extern KAQWAClassID Class { [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] get; }
        /// <summary>
        /// The string is converted to and from a BSTR on every get and set. Code that reads Name in
        /// a loop pays that cost each time.
        /// </summary>
        [DispId(1)]
        public virtual extern string Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(24)]
        public virtual extern bool IsPropagated { [MethodImpl(MethodImplOptions.InternalCall), DispId(24)] get; }
        [DispId(25)]
        public virtual extern bool IsLinked { [MethodImpl(MethodImplOptions.InternalCall), DispId(25)] get; }
        [DispId(23)]
        public virtual extern string LinkedItemName { [MethodImpl(MethodImplOptions.InternalCall), DispId(23)][return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// NameSuffix and Hash keep the same BSTR marshalling in both directions as Name.
        /// </summary>
        [DispId(5)]
        public virtual extern string NameSuffix { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(5)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(6)]
        public virtual extern string Hash { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(6)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// Image has a setter here but not on the explicit IAQWAObjectCommonHelper version further
        /// down.
        /// </summary>
        [DispId(13)]
        public virtual extern string Image { [MethodImpl(MethodImplOptions.InternalCall), DispId(13)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(13)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(14)]
        public virtual extern string SelectedImage { [MethodImpl(MethodImplOptions.InternalCall), DispId(14)][return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(15)]
        public virtual extern int ChildrenCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] get; }
        [DispId(2)]
        public virtual extern string Visibility { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(2)][param: In] set; }
        /// <summary>
        /// The int is forwarded unchanged. pDisp is marshalled as IDispatch, so the object passed
        /// must expose IDispatch to be accepted. DispId 19 appears here in decimal and below as
        /// 0x13, which is the same value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(19)]
        public virtual extern void ButtonPress([In] int dispid, [In, MarshalAs(UnmanagedType.IDispatch)] object pDisp);
        [DispId(4)]
        public virtual extern KAQWAUpdateType UpdateType { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4)][param: In] set; }
        [DispId(7)]
        public virtual extern bool ShowIfBetaOnly { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(7)][param: In] set; }
        [DispId(20)]
        public virtual extern KAQWAIconState UptoDateState { [MethodImpl(MethodImplOptions.InternalCall), DispId(20)] get; }
        [DispId(21)]
        public virtual extern bool IsAnalysisSpecific { [MethodImpl(MethodImplOptions.InternalCall), DispId(21)] get; }
        [DispId(22)]
        public virtual extern bool IsHiddenFromTree { [MethodImpl(MethodImplOptions.InternalCall), DispId(22)] get; }
        /// <summary>
        /// This is the accessor of an indexed property, exposed as a method, so C# calls it as
        /// get_ParamNameByDispid(n). The int goes straight to the COM object, which decides the
        /// returned name.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)][return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ParamNameByDispid([In] int dispid);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        public virtual extern KAQWAType get_UnitType([In] int dispid);
        /// <summary>
        /// Returns a VARIANT converted to object, since UnmanagedType.Struct on an object return
        /// means VARIANT, so callers must cast the result themselves. 0x11 is 17. Which values of i
        /// are accepted is decided by the COM object, and a failure HRESULT surfaces as an
        /// exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x11)][return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_Children([In] int i);
        /// <summary>
        /// Both arguments cross as IUnknown, so any COM-visible object can be passed. The table
        /// handlers use 0x65 (101) and 0x6d to 0x72 (109 to 114), which are not contiguous.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x65)]
        public virtual extern void OnAfterTableEdit([In, MarshalAs(UnmanagedType.IUnknown)] object pSender, [In, MarshalAs(UnmanagedType.IUnknown)] object pArgs);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x70)]
        public virtual extern void OnBeforeTablePaste([In, MarshalAs(UnmanagedType.IUnknown)] object pSender, [In, MarshalAs(UnmanagedType.IUnknown)] object pArgs);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6d)]
        public virtual extern void OnAfterTablePaste([In, MarshalAs(UnmanagedType.IUnknown)] object pSender, [In, MarshalAs(UnmanagedType.IUnknown)] object pArgs);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(110)]
        public virtual extern void OnTableGotFocus([In, MarshalAs(UnmanagedType.IUnknown)] object pSender, [In, MarshalAs(UnmanagedType.IUnknown)] object pArgs);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6f)]
        public virtual extern void OnTableLostFocus([In, MarshalAs(UnmanagedType.IUnknown)] object pSender, [In, MarshalAs(UnmanagedType.IUnknown)] object pArgs);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x71)]
        public virtual extern void OnBeforeTableDelete([In, MarshalAs(UnmanagedType.IUnknown)] object pSender, [In, MarshalAs(UnmanagedType.IUnknown)] object pArgs);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x72)]
        public virtual extern void OnAfterTableDelete([In, MarshalAs(UnmanagedType.IUnknown)] object pSender, [In, MarshalAs(UnmanagedType.IUnknown)] object pArgs);
        /// <summary>
        /// SetupTable is 0x66 (102) and CloseTable is 0x67 (103). Both take no arguments and return
        /// nothing, so any failure reaches the caller only as an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x66)]
        public virtual extern void SetupTable();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x67)]
        public virtual extern void CloseTable();
        /// <summary>
        /// The enum value crosses as its underlying integer. ImportCSVLengthUnit is 0x74 (116) and
        /// ImportCSVRotationUnit is 0x75 (117).
        /// </summary>
        [DispId(0x74)]
        public virtual extern KAQWALengthUnit ImportCSVLengthUnit { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x74)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x74)][param: In] set; }
        [DispId(0x75)]
        public virtual extern KAQWARotationUnit ImportCSVRotationUnit { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x75)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x75)][param: In] set; }
        [DispId(0x76)]
        public virtual extern bool IsDIMImported { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x76)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x76)][param: In] set; }
        [DispId(0x77)]
        public virtual extern bool IsNDMImported { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x77)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x77)][param: In] set; }
        /// <summary>
        /// The import file name is 0x73 (115) and the export file name below is 0x80 (128). Both
        /// are marshalled as BSTR.
        /// </summary>
        [DispId(0x73)]
        public virtual extern string ImportCSVFileName { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x73)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x73)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x80)]
        public virtual extern string ExportCSVFileName { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x80)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x80)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// WaterDepthDef is 0x81 (129) and WaterDepth is 130, written in decimal, so the two are
        /// adjacent identifiers despite the different notation.
        /// </summary>
        [DispId(0x81)]
        public virtual extern KAQWACurrentWaterDepthDef WaterDepthDef { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x81)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x81)][param: In] set; }
        [DispId(130)]
        public virtual extern double WaterDepth { [MethodImpl(MethodImplOptions.InternalCall), DispId(130)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(130)][param: In] set; }
        /// <summary>
        /// Type, Speed and Direction take 0x68 to 0x6a (104 to 106). They are plain doubles and an
        /// enum passed by value, with no range checks on the managed side.
        /// </summary>
        [DispId(0x68)]
        public virtual extern KAQWACurrentType Type { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68)][param: In] set; }
        [DispId(0x69)]
        public virtual extern double Speed { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x69)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x69)][param: In] set; }
        [DispId(0x6a)]
        public virtual extern double Direction { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6a)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6a)][param: In] set; }
        /// <summary>
        /// The tidal and wind values occupy 0x79 to 0x7f (121 to 127). Any validation of these
        /// doubles happens inside the COM object.
        /// </summary>
        [DispId(0x79)]
        public virtual extern double TidalSpeed { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x79)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x79)][param: In] set; }
        [DispId(0x7a)]
        public virtual extern double WindSpeed { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7a)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7a)][param: In] set; }
        [DispId(0x7b)]
        public virtual extern double WindRefHt { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7b)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7b)][param: In] set; }
        [DispId(0x7c)]
        public virtual extern double WindKFactor { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7c)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7c)][param: In] set; }
        [DispId(0x7d)]
        public virtual extern double TidalDirection { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7d)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7d)][param: In] set; }
        [DispId(0x7e)]
        public virtual extern double WindDirection { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7e)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7e)][param: In] set; }
        [DispId(0x7f)]
        public virtual extern double TidalExponent { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7f)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7f)][param: In] set; }
        /// <summary>
        /// StateCheck is 0x6b (107) and StateCheckOnce is 0x6c (108). Neither takes arguments, so
        /// whatever they act on is the COM object's own state.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6b)]
        public virtual extern void StateCheck();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6c)]
        public virtual extern void StateCheckOnce();
        /// <summary>
        /// Calls made through an IAQWAObjectCommonHelper reference land in this block. Each DispId
        /// matches the public member of the same name, for example 0x18 is 24 for IsPropagated.
        /// Changing one side without the other lets the two views of the object drift apart.
        /// </summary>
        [DispId(11)]
        extern uint IAQWAObjectCommonHelper.ID { [MethodImpl(MethodImplOptions.InternalCall), DispId(11)] get; }
        [DispId(12)]
        extern KAQWAClassID IAQWAObjectCommonHelper.Class { [MethodImpl(MethodImplOptions.InternalCall), DispId(12)] get; }
        [DispId(1)]
        extern string IAQWAObjectCommonHelper.Name { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(0x18)]
        extern bool IAQWAObjectCommonHelper.IsPropagated { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x18)] get; }
        [DispId(0x19)]
        extern bool IAQWAObjectCommonHelper.IsLinked { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x19)] get; }
        [DispId(0x17)]
        extern string IAQWAObjectCommonHelper.LinkedItemName { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x17)][return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(5)]
        extern string IAQWAObjectCommonHelper.NameSuffix { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(5)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(6)]
        extern string IAQWAObjectCommonHelper.Hash { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(6)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// Through this interface Image is read-only. Writes need a reference typed as the class,
        /// which uses the public Image and its setter.
        /// </summary>
        [DispId(13)]
        extern string IAQWAObjectCommonHelper.Image { [MethodImpl(MethodImplOptions.InternalCall), DispId(13)][return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(14)]
        extern string IAQWAObjectCommonHelper.SelectedImage { [MethodImpl(MethodImplOptions.InternalCall), DispId(14)][return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(15)]
        extern int IAQWAObjectCommonHelper.ChildrenCount { [MethodImpl(MethodImplOptions.InternalCall), DispId(15)] get; }
        [DispId(2)]
        extern string IAQWAObjectCommonHelper.Visibility { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(2)][param: In] set; }
        /// <summary>
        /// 0x13 is 19, the same DispId as the public ButtonPress, with the same IDispatch
        /// marshalling of pDisp.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x13)]
        extern void IAQWAObjectCommonHelper.ButtonPress([In] int dispid, [In, MarshalAs(UnmanagedType.IDispatch)] object pDisp);
        [DispId(4)]
        extern KAQWAUpdateType IAQWAObjectCommonHelper.UpdateType { [MethodImpl(MethodImplOptions.InternalCall), DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(4)][param: In] set; }
        [DispId(7)]
        extern bool IAQWAObjectCommonHelper.ShowIfBetaOnly { [MethodImpl(MethodImplOptions.InternalCall), DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(7)][param: In] set; }
        [DispId(20)]
        extern KAQWAIconState IAQWAObjectCommonHelper.UptoDateState { [MethodImpl(MethodImplOptions.InternalCall), DispId(20)] get; }
        /// <summary>
        /// 0x15 is 21 and 0x16 is 22, matching the public IsAnalysisSpecific and IsHiddenFromTree.
        /// </summary>
        [DispId(0x15)]
        extern bool IAQWAObjectCommonHelper.IsAnalysisSpecific { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x15)] get; }
        [DispId(0x16)]
        extern bool IAQWAObjectCommonHelper.IsHiddenFromTree { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x16)] get; }
        /// <summary>
        /// Read-only and forwarded to the COM object like the other members. Unlike them, it
        /// carries no DispId attribute.
        /// </summary>
        public virtual extern uint ParentID { [MethodImpl(MethodImplOptions.InternalCall)] get; }
    }
}

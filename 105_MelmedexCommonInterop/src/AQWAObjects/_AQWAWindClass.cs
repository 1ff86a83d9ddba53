/*
 * Wraps a COM object as a managed class so callers can read and set a wind definition's values,
 * pass button and table events to it, and request table setup, close and state checks. Every
 * member is extern and marked InternalCall with MethodCodeType.Runtime, so there is no managed
 * body: the runtime forwards each call to the COM object and marshals strings as BSTR and object
 * arguments as IUnknown, IDispatch or VARIANT. Most common properties are declared twice. One copy
 * is public virtual; the other is an explicit IAQWAObjectCommonHelper member carrying the same
 * DispId, so both views name the same dispatch ids. The class declares no fields; all state lives
 * in the COM object.
 */
namespace Melmedex.Common.Interop.AQWAObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport with this Guid makes `new _AQWAWindClass()` create the COM object registered under
    /// that CLSID, not a managed instance. ClassInterfaceType.None means no class interface is
    /// generated, so COM clients see only the listed interfaces. FCanCreate marks the type as
    /// creatable in its type library. Changing the Guid points construction at a different
    /// registered class.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), ComImport, Guid("5dfa29c3-cf93-4169-833e-2327ae2d475c"), TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class _AQWAWindClass : IAQWAWind, IAQWAObjectCommonHelper
    {
        /// <summary>
        /// Read-only; the explicit IAQWAObjectCommonHelper.ID below carries the same DispId 0x33,
        /// so both getters ask the COM object for one value.
        /// </summary>
        [DispId(0x33)]
        public virtual extern uint ID { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x33)] get; }
        /// <summary>
        /// Returns the KAQWAClassID enum value as the COM object reports it; no managed code maps
        /// or checks it.
        /// </summary>
        [DispId(0x34)]
        public virtual extern KAQWAClassID Class { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x34)] get; }
        /// <summary>
        /// The BSTR returned by the getter is turned into a managed string by the interop layer,
        /// and the setter passes the string back as a BSTR under the same DispId 1.
        /// </summary>
        [DispId(1)]
        public virtual extern string Name { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] set; }
        /// <summary>
        /// IsPropagated, IsLinked and LinkedItemName have getters only, here and in the helper
        /// view, so managed code can read link state but has no way to change it through this
        /// class.
        /// </summary>
        [DispId(0x40)]
        public virtual extern bool IsPropagated { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x40)] get; }
        [DispId(0x41)]
        public virtual extern bool IsLinked { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x41)] get; }
        [DispId(0x3f)]
        public virtual extern string LinkedItemName { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3f)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// Writable here, but the explicit IAQWAObjectCommonHelper.Image declares only a getter, so
        /// code holding the object as that interface can read DispId 0x35 but not assign it.
        /// </summary>
        [DispId(0x35)]
        public virtual extern string Image { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x35)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x35)] set; }
        [DispId(5)]
        public virtual extern string NameSuffix { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)] set; }
        [DispId(6)]
        public virtual extern string Hash { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)] set; }
        /// <summary>
        /// Read-only counterpart to Image under its own DispId 0x36.
        /// </summary>
        [DispId(0x36)]
        public virtual extern string SelectedImage { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x36)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        /// <summary>
        /// ChildrenCount and PropertiesCount come straight from the COM object as ints; nothing on
        /// the managed side caches them, so each read makes a fresh call.
        /// </summary>
        [DispId(0x37)]
        public virtual extern int ChildrenCount { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x37)] get; }
        [DispId(0x38)]
        public virtual extern int PropertiesCount { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x38)] get; }
        [DispId(2)]
        public virtual extern string Visibility { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)] set; }
        /// <summary>
        /// pDisp is marshalled as an IDispatch pointer and dispid as a plain int; the call returns
        /// nothing, so any effect shows only in later reads of the object's properties.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3b)]
        public virtual extern void ButtonPress([In] int dispid, [In, MarshalAs(UnmanagedType.IDispatch)] object pDisp);
        /// <summary>
        /// Both accessors pass the KAQWAUpdateType enum by value under DispId 4.
        /// </summary>
        [DispId(4)]
        public virtual extern KAQWAUpdateType UpdateType { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)] set; }
        [DispId(7)]
        public virtual extern bool ShowIfBetaOnly { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(7)] set; }
        /// <summary>
        /// UptoDateState, IsAnalysisSpecific and IsHiddenFromTree are getter-only in both views.
        /// </summary>
        [DispId(0x3c)]
        public virtual extern KAQWAIconState UptoDateState { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3c)] get; }
        [DispId(0x3d)]
        public virtual extern bool IsAnalysisSpecific { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3d)] get; }
        [DispId(0x3e)]
        public virtual extern bool IsHiddenFromTree { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3e)] get; }
        /// <summary>
        /// Declared as a method instead of an indexed property because it takes an argument; the
        /// int goes in unchanged and the name comes back as a BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(8)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string get_ParamNameByDispid([In] int dispid);
        /// <summary>
        /// Same argument shape as get_ParamNameByDispid, but the result is a KAQWAType enum value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(9)]
        public virtual extern KAQWAType get_UnitType([In] int dispid);
        /// <summary>
        /// MarshalAs(UnmanagedType.Struct) on an object return means a VARIANT, so the caller gets
        /// whatever managed type the interop layer converts it to and must check or cast it; the
        /// index i is passed on unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x39)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object get_Children([In] int i);
        /// <summary>
        /// Spectra and SteadyStateDefinition are enum-valued settings with both getter and setter,
        /// passed by value.
        /// </summary>
        [DispId(0x65)]
        public virtual extern KAQWAWindSpectra Spectra { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x65)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x65)] set; }
        [DispId(0x76)]
        public virtual extern KAQWAWindSteadyState SteadyStateDefinition { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x76)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x76)] set; }
        /// <summary>
        /// RefHt, Speed, Direction, FreqCoeff, SpeedCoeff and Iz are plain doubles with no
        /// managed-side validation; any range checking happens inside the COM object.
        /// </summary>
        [DispId(0x66)]
        public virtual extern double RefHt { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x66)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x66)] set; }
        [DispId(0x67)]
        public virtual extern double Speed { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x67)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x67)] set; }
        [DispId(0x68)]
        public virtual extern double Direction { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x68)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x68)] set; }
        [DispId(0x69)]
        public virtual extern double FreqCoeff { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x69)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x69)] set; }
        [DispId(0x6a)]
        public virtual extern double SpeedCoeff { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6a)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6a)] set; }
        [DispId(0x6b)]
        public virtual extern double Iz { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6b)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6b)] set; }
        /// <summary>
        /// The table handlers are methods to call, not .NET events to subscribe to. Each one passes
        /// its sender and argument as bare IUnknown pointers, so the signature carries no type
        /// information about either.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6c)]
        public virtual extern void OnAfterTableEdit([In, MarshalAs(UnmanagedType.IUnknown)] object pSender, [In, MarshalAs(UnmanagedType.IUnknown)] object pArgs);
        /// <summary>
        /// DispIds need not follow declaration order; this 0x7c sits between handlers using 0x6c
        /// and 0x79, and dispatch matches by id, not position.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x7c)]
        public virtual extern void OnBeforeTablePaste([In, MarshalAs(UnmanagedType.IUnknown)] object pSender, [In, MarshalAs(UnmanagedType.IUnknown)] object pArgs);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x79)]
        public virtual extern void OnAfterTablePaste([In, MarshalAs(UnmanagedType.IUnknown)] object pSender, [In, MarshalAs(UnmanagedType.IUnknown)] object pArgs);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x7a)]
        public virtual extern void OnTableGotFocus([In, MarshalAs(UnmanagedType.IUnknown)] object pSender, [In, MarshalAs(UnmanagedType.IUnknown)] object pArgs);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x7b)]
        public virtual extern void OnTableLostFocus([In, MarshalAs(UnmanagedType.IUnknown)] object pSender, [In, MarshalAs(UnmanagedType.IUnknown)] object pArgs);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x7d)]
        public virtual extern void OnBeforeTableDelete([In, MarshalAs(UnmanagedType.IUnknown)] object pSender, [In, MarshalAs(UnmanagedType.IUnknown)] object pArgs);
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x7e)]
        public virtual extern void OnAfterTableDelete([In, MarshalAs(UnmanagedType.IUnknown)] object pSender, [In, MarshalAs(UnmanagedType.IUnknown)] object pArgs);
        /// <summary>
        /// SetupTable and CloseTable take no arguments and return nothing, so their effect can only
        /// be observed through the object's later state.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6d)]
        public virtual extern void SetupTable();
        /// <summary>
        /// DispId 110 is written in decimal; it equals 0x6e, which falls between SetupTable's 0x6d
        /// and StateCheck's 0x6f.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(110)]
        public virtual extern void CloseTable();
        /// <summary>
        /// StateCheck and StateCheckOnce are separate dispatch members, 0x6f and 0x72; neither
        /// returns a value to the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x6f)]
        public virtual extern void StateCheck();
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x72)]
        public virtual extern void StateCheckOnce();
        /// <summary>
        /// A read/write BSTR property. Setting it only passes the string to the COM object; no
        /// managed code opens or reads a file here.
        /// </summary>
        [DispId(0x70)]
        public virtual extern string ReadWVTFile { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x70)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x70)] set; }
        /// <summary>
        /// The WVT length and rotation unit enums are settable independently of the CSV ones
        /// further down, so the two import paths keep separate unit settings.
        /// </summary>
        [DispId(0x73)]
        public virtual extern KAQWALengthUnit ImportWVTLengthUnit { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x73)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x73)] set; }
        [DispId(0x74)]
        public virtual extern KAQWARotationUnit ImportWVTRotationUnit { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x74)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x74)] set; }
        /// <summary>
        /// IsWVTImported has a setter as well as a getter, so managed code can change the flag
        /// directly.
        /// </summary>
        [DispId(0x75)]
        public virtual extern bool IsWVTImported { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x75)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x75)] set; }
        /// <summary>
        /// ImportCSVFileName, ImportCSVLengthUnit and ImportCSVRotationUnit follow the same pattern
        /// as the WVT trio above under DispIds 0x7f to 0x81.
        /// </summary>
        [DispId(0x7f)]
        public virtual extern string ImportCSVFileName { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x7f)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x7f)] set; }
        [DispId(0x80)]
        public virtual extern KAQWALengthUnit ImportCSVLengthUnit { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x80)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x80)] set; }
        [DispId(0x81)]
        public virtual extern KAQWARotationUnit ImportCSVRotationUnit { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x81)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x81)] set; }
        /// <summary>
        /// DispId 130 is decimal for 0x82, continuing the run from ImportCSVRotationUnit's 0x81 to
        /// IsWTHImported's 0x83.
        /// </summary>
        [DispId(130)]
        public virtual extern bool IsWUDImported { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(130)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(130)] set; }
        [DispId(0x83)]
        public virtual extern bool IsWTHImported { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x83)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x83)] set; }
        /// <summary>
        /// SeedControl is a KAQWAAutoOrManual enum, and Seed is a uint read and written separately;
        /// nothing in this class links the two values.
        /// </summary>
        [DispId(0x84)]
        public virtual extern KAQWAAutoOrManual SeedControl { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x84)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x84)] set; }
        [DispId(0x85)]
        public virtual extern uint Seed { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x85)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x85)] set; }
        /// <summary>
        /// From here on the helper interface is implemented explicitly with the same DispIds as the
        /// public members above, so a call through IAQWAObjectCommonHelper and a call on the class
        /// name the same dispatch member. When editing, keep each pair's DispId and accessor set in
        /// step.
        /// </summary>
        [DispId(0x33)]
        extern uint IAQWAObjectCommonHelper.ID { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x33)] get; }
        [DispId(0x34)]
        extern KAQWAClassID IAQWAObjectCommonHelper.Class { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x34)] get; }
        [DispId(1)]
        extern string IAQWAObjectCommonHelper.Name { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(1)] set; }
        [DispId(0x40)]
        extern bool IAQWAObjectCommonHelper.IsPropagated { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x40)] get; }
        [DispId(0x41)]
        extern bool IAQWAObjectCommonHelper.IsLinked { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x41)] get; }
        [DispId(0x3f)]
        extern string IAQWAObjectCommonHelper.LinkedItemName { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3f)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(5)]
        extern string IAQWAObjectCommonHelper.NameSuffix { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(5)] set; }
        [DispId(6)]
        extern string IAQWAObjectCommonHelper.Hash { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(6)] set; }
        /// <summary>
        /// This helper copy has only a getter, unlike the public Image, so assignment is
        /// unavailable through the interface.
        /// </summary>
        [DispId(0x35)]
        extern string IAQWAObjectCommonHelper.Image { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x35)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(0x36)]
        extern string IAQWAObjectCommonHelper.SelectedImage { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x36)] [return: MarshalAs(UnmanagedType.BStr)] get; }
        [DispId(0x37)]
        extern int IAQWAObjectCommonHelper.ChildrenCount { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x37)] get; }
        [DispId(0x38)]
        extern int IAQWAObjectCommonHelper.PropertiesCount { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x38)] get; }
        [DispId(2)]
        extern string IAQWAObjectCommonHelper.Visibility { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(2)] set; }
        /// <summary>
        /// Mirrors the public ButtonPress with the same DispId 0x3b and the same IDispatch
        /// marshalling for pDisp.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3b)]
        extern void IAQWAObjectCommonHelper.ButtonPress([In] int dispid, [In, MarshalAs(UnmanagedType.IDispatch)] object pDisp);
        [DispId(4)]
        extern KAQWAUpdateType IAQWAObjectCommonHelper.UpdateType { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(4)] set; }
        [DispId(7)]
        extern bool IAQWAObjectCommonHelper.ShowIfBetaOnly { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(7)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(7)] set; }
        [DispId(0x3c)]
        extern KAQWAIconState IAQWAObjectCommonHelper.UptoDateState { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3c)] get; }
        [DispId(0x3d)]
        extern bool IAQWAObjectCommonHelper.IsAnalysisSpecific { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3d)] get; }
        [DispId(0x3e)]
        extern bool IAQWAObjectCommonHelper.IsHiddenFromTree { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x3e)] get; }
        /// <summary>
        /// ParentID is the only member here without a DispId attribute, and no explicit
        /// IAQWAObjectCommonHelper counterpart for it is declared in this class.
        /// </summary>
        public virtual extern uint ParentID { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
    }
}

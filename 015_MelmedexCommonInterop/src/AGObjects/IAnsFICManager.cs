/*
 * Declares the managed view of a native COM object reached through a dual interface, so calls can
 * go either through the vtable or through IDispatch by DispId. The runtime supplies every body;
 * each property or method forwards to the wrapped native object, and nothing is computed in
 * managed code. Scalar settings travel as doubles, BSTR strings and agmTypes enums. Geometry is
 * exchanged through IDispatch or interface pointers, or through caller-allocated 1024-element
 * sbyte buffers. Count properties such as NumInValves sit beside indexed getters such as
 * getInValves, and nothing here checks an index against its count, so that check falls to the
 * caller or the native side.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melmedex.Common.Interop;
using Melmedex.Common.Interop.agmTypes;

namespace Melmedex.Common.Interop.AGObjects
{
    /// <summary>
    /// ComImport with this Guid makes the GUID the interface ID that the runtime asks the COM
    /// object for when a wrapper is cast to this type; changing it makes such casts throw
    /// InvalidCastException. Because the interface is dual, the order of members below must match
    /// the native vtable. Reordering, inserting or removing a member shifts every later slot and
    /// breaks early-bound calls, even though DispId-based late binding would still resolve by
    /// number.
    /// </summary>
    [ComImport]
    [Guid("55A7EFB5-DC3A-41f2-A8ED-39ADB1F65E21")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsFICManager
    {
        /// <summary>
        /// Getter and setter share one DispId, as a COM property's get and put do, and InternalCall
        /// marks the accessors as runtime-provided stubs. The value crosses as a BSTR in both
        /// directions, so a null string reaches the native side as a null BSTR pointer.
        /// </summary>
        [DispId(1)]
        string Name { [DispId(1)] [return: MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(1)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// Read-only: only a get accessor is declared, so no put call is possible from managed
        /// code. The enum crosses as its underlying integer, so agmTypes.ansFeatureState must keep
        /// the native numbering.
        /// </summary>
        [DispId(2)]
        agmTypes.ansFeatureState State { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(2)] get; }

        [DispId(3)]
        int NumChildren { [DispId(3)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(4)]
        int NumInValves { [DispId(4)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// A writable double passed by value; the setter's [In] means nothing flows back from the
        /// put call.
        /// </summary>
        [DispId(5)]
        double MinLift { [DispId(5)] [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(5)] [param: In] set; }

        [DispId(6)]
        int NumPortBody { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(6)] get; }

        [DispId(7)]
        int NumExValves { [DispId(7)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(8)]
        int NumValveSeats { [DispId(8)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// Unlike the numeric settings, this value is carried as a BSTR string, so any parsing or
        /// unit handling happens on the native side.
        /// </summary>
        [DispId(9)]
        string LiftCurve { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(9)] [return: MarshalAs(UnmanagedType.BStr)] get; [DispId(9)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

        [DispId(10)]
        double StartCrankAngle { [DispId(10)] [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(10)] [param: In] set; }

        [DispId(11)]
        double Radius { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(11)] get; [DispId(11)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(12)]
        double ConRodLen { [DispId(12)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(12)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(13)]
        int NumTopPlaneFace { [DispId(13)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(14)]
        int NumBottomPlaneFace { [DispId(14)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(15)]
        int NumCylFace { [DispId(15)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(16)]
        int NumSymFace { [DispId(16)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(17)]
        int NumInletFace { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(17)] get; }

        [DispId(18)]
        int NumOutletFace { [DispId(18)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        /// <summary>
        /// ansYN is an enum rather than a bool, so the value written is whatever integer the enum
        /// member holds, not a COM VARIANT_BOOL.
        /// </summary>
        [DispId(19)]
        agmTypes.ansYN AllowSymmetryFace { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(19)] get; [DispId(19)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(20)]
        agmTypes.ansICPistonType PistonType { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(20)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(20)] [param: In] set; }

        [DispId(21)]
        agmTypes.ansYN PistonProfileOption { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(21)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(21)] [param: In] set; }

        [DispId(22)]
        agmTypes.ansICValveProfileType PistonProfile { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(22)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(22)] [param: In] set; }

        /// <summary>
        /// Despite its name this returns a plain int, not a collection; individual groups are
        /// obtained through GetICGroup by index.
        /// </summary>
        [DispId(23)]
        int ICGroups { [DispId(23)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(24)]
        int NumICGroups { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(24)] get; }

        [DispId(25)]
        double PistonPinOffset { [DispId(25)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(25)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(26)]
        double RPM { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(26)] get; [DispId(26)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(27)]
        int SolutionType { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(27)] get; }

        /// <summary>
        /// Read-only int property; no setter exists, so it can only be observed.
        /// </summary>
        [DispId(28)]
        int newGroupIndex { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(28)] get; }

        [DispId(29)]
        string PostPlaneRefDist { [DispId(29)] [MethodImpl(MethodImplOptions.InternalCall)] [return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(29)] [param: In] [param: MarshalAs(UnmanagedType.BStr)] set; }

        /// <summary>
        /// Each enum-typed property here relies on the agmTypes declaration matching the native
        /// numbering, because only the integer value is marshaled.
        /// </summary>
        [DispId(30)]
        agmTypes.SelectionMethod IcePlaneInsertionOption { [DispId(30)] [MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(30)] [param: In] set; }

        [DispId(31)]
        agmTypes.ansICCombustionSimulation IceCombustionType { [DispId(31)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(31)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(32)]
        double IceSectorAngle { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(32)] get; [DispId(32)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        [DispId(33)]
        agmTypes.ansICSectorDecompType IceSectorDecompType { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(33)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(33)] [param: In] set; }

        [DispId(34)]
        agmTypes.ansICNumberOfInjectionOpt IceNumberOfInjectionOpt { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(34)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(34)] [param: In] set; }

        /// <summary>
        /// Kept separate from SolutionType with its own DispId, so the two are distinct native
        /// properties even though both are read-only ints.
        /// </summary>
        [DispId(35)]
        int SolutionTypeActual { [DispId(35)] [MethodImpl(MethodImplOptions.InternalCall)] get; }

        [DispId(36)]
        double DecompCrankAngle { [MethodImpl(MethodImplOptions.InternalCall)] [DispId(36)] get; [MethodImpl(MethodImplOptions.InternalCall)] [DispId(36)] [param: In] set; }

        [DispId(37)]
        agmTypes.ansICDecompositionPositionType ICDecompositionPosition { [DispId(37)] [MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(37)] [MethodImpl(MethodImplOptions.InternalCall)] [param: In] set; }

        /// <summary>
        /// These predicates return int rather than bool, so callers compare against the native
        /// codes instead of relying on a managed boolean conversion.
        /// </summary>
        [DispId(101)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int IsGenerated();

        [DispId(102)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int FeatureType();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(103)]
        int ModelState();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(104)]
        int isDeleteable();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(105)]
        int isSuppressible();

        [DispId(106)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int isSuppressed();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(107)]
        int getChange();

        /// <summary>
        /// The int is passed by value, and the method returns nothing; any result must be read back
        /// through getChange.
        /// </summary>
        [DispId(108)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setChange([In] int change);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(109)]
        int IsActive();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(110)]
        int isEditable();

        /// <summary>
        /// [In] on a by-ref BSTR limits marshaling to the caller-to-callee direction, so a change
        /// the native side makes to the string is not expected back in the variable. The caller
        /// still has to pass an assigned variable, as C# requires for ref.
        /// </summary>
        [DispId(111)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int isApplyCancel([In] [MarshalAs(UnmanagedType.BStr)] ref string propname);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(112)]
        int isCheckable([In] [MarshalAs(UnmanagedType.BStr)] ref string propname);

        [DispId(113)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int probGeomPresent();

        [DispId(114)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetIcon();

        /// <summary>
        /// The child comes back as an IDispatch pointer typed object; casting it to a specific
        /// interface makes the runtime query the COM object for that interface, and the cast fails
        /// if the object does not support it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(115)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object Child([In] int index);

        [DispId(116)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ProcessSelection(int flag);

        /// <summary>
        /// The string result arrives through the ref BSTR, so the caller must pass an assigned
        /// string variable and read it after the call.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(117)]
        void getInValves(int index, [MarshalAs(UnmanagedType.BStr)] ref string oInValves);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(118)]
        void getPortBody(int index, [MarshalAs(UnmanagedType.BStr)] ref string oPortBody);

        [DispId(119)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getExValves(int index, [MarshalAs(UnmanagedType.BStr)] ref string oExValveBody);

        /// <summary>
        /// The face is returned through a by-ref IDispatch pointer and surfaces as object, which
        /// the caller casts as with Child.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(120)]
        void getValveSeats(int index, [MarshalAs(UnmanagedType.IDispatch)] ref object oFace);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(121)]
        void getPistonMotion(ref double distance);

        /// <summary>
        /// The caller allocates the buffer; SizeConst sets the marshaled length to 1024 elements,
        /// so the array should hold at least that many. sbyte is blittable, so the interop
        /// marshaler pins the array instead of copying it, which is why bytes written by a get call
        /// reach the caller without an [Out] attribute.
        /// </summary>
        [DispId(122)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getValveIbBody(int index, [MarshalAs(UnmanagedType.LPArray, SizeConst = 1024)] sbyte[] oValveIb);

        /// <summary>
        /// The set counterpart uses the same 1024-element buffer shape, so a buffer filled by the
        /// matching get call can be passed straight back.
        /// </summary>
        [DispId(123)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setValveIbBody(int index, [MarshalAs(UnmanagedType.LPArray, SizeConst = 1024)] sbyte[] iValveIb);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(124)]
        void getValveObBody(int index, [MarshalAs(UnmanagedType.LPArray, SizeConst = 1024)] sbyte[] oValveOb);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(125)]
        void setValveObBody(int index, [MarshalAs(UnmanagedType.LPArray, SizeConst = 1024)] sbyte[] iValveOb);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(126)]
        void getValvePortBody(int index, [MarshalAs(UnmanagedType.LPArray, SizeConst = 1024)] sbyte[] oValvePort);

        [DispId(127)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setValvePortBody(int index, [MarshalAs(UnmanagedType.LPArray, SizeConst = 1024)] sbyte[] iValvePort);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(128)]
        void getValveObBody2(int index, [MarshalAs(UnmanagedType.LPArray, SizeConst = 1024)] sbyte[] oValveOb);

        [DispId(129)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setValveObBody2(int index, [MarshalAs(UnmanagedType.LPArray, SizeConst = 1024)] sbyte[] iValveOb);

        /// <summary>
        /// Chamber, dome and bowl bodies follow the same buffer pattern but take no index, so each
        /// exists once per object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(130)]
        void getChamberBody([MarshalAs(UnmanagedType.LPArray, SizeConst = 1024)] sbyte[] oChamberBody);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(131)]
        void setChamberBody([MarshalAs(UnmanagedType.LPArray, SizeConst = 1024)] sbyte[] iChamberBody);

        [DispId(132)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getDomeBody([MarshalAs(UnmanagedType.LPArray, SizeConst = 1024)] sbyte[] oDomeBody);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(133)]
        void setDomeBody([MarshalAs(UnmanagedType.LPArray, SizeConst = 1024)] sbyte[] iDomeBody);

        /// <summary>
        /// The slice is passed as an interface pointer; if the managed object is a wrapper for a
        /// different interface, the runtime queries it for IAnsFSlice first.
        /// </summary>
        [DispId(134)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setTopSliceFeature([In] [MarshalAs(UnmanagedType.Interface)] IAnsFSlice iTopSliceFeature);

        [DispId(135)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setBottomSliceFeature([MarshalAs(UnmanagedType.Interface)] [In] IAnsFSlice iBottomSliceFeature);

        /// <summary>
        /// Returned as a typed interface, so no cast is needed, unlike the IDispatch results of
        /// Child and the face getters.
        /// </summary>
        [DispId(136)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsFSlice getTopSliceFeature();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(137)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsFSlice getBottomSliceFeature();

        [DispId(138)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getBowlBody([MarshalAs(UnmanagedType.LPArray, SizeConst = 1024)] sbyte[] oBowlBody);

        [DispId(139)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void setBowlBody([MarshalAs(UnmanagedType.LPArray, SizeConst = 1024)] sbyte[] iBowlBody);

        /// <summary>
        /// Top and bottom plane faces pair with NumTopPlaneFace and NumBottomPlaneFace and return
        /// faces through a by-ref IDispatch pointer.
        /// </summary>
        [DispId(140)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getTopPlaneFace(int index, [MarshalAs(UnmanagedType.IDispatch)] ref object oFace);

        [DispId(141)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getBottomPlaneFace(int index, [MarshalAs(UnmanagedType.IDispatch)] ref object oFace);

        /// <summary>
        /// The axis is marshaled as exactly three doubles per SizeConst, together with an IAnsPlane
        /// interface pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(142)]
        void SetCylinderAxis([MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] iAxis, [MarshalAs(UnmanagedType.Interface)] IAnsPlane plane);

        /// <summary>
        /// Unlike the setter's array, the getter receives its result through a pointer to a single
        /// caller-owned double variable.
        /// </summary>
        [DispId(143)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetCylinderAxis(ref double iAxis);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(144)]
        void SetValveMarginImprintFeature(int index, [MarshalAs(UnmanagedType.Interface)] IAnsFBoolean imprint);

        /// <summary>
        /// The imprint feature comes back through a by-ref interface pointer, so the caller passes
        /// an IAnsFBoolean variable, which may start as null, and reads it after the call.
        /// </summary>
        [DispId(145)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetValveMarginImprintFeature(int index, [MarshalAs(UnmanagedType.Interface)] ref IAnsFBoolean imprint);

        /// <summary>
        /// Bottom margin slice bodies reuse the indexed 1024-element buffer convention of the valve
        /// body methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(146)]
        void SetValveBottomMarginSliceBodies(int index, [MarshalAs(UnmanagedType.LPArray, SizeConst = 1024)] sbyte[] BottomSliceBody);

        [DispId(147)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void GetValveBottomMarginSliceBodies(int index, [MarshalAs(UnmanagedType.LPArray, SizeConst = 1024)] sbyte[] BottomSliceBody);

        /// <summary>
        /// Indexed access to the groups that the ICGroups and NumICGroups properties report as
        /// integers.
        /// </summary>
        [DispId(148)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsFICManagerGroup GetICGroup([In] int index);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(149)]
        int GetGroupIndex();

        [DispId(150)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        int isEdit();

        /// <summary>
        /// MarshalAs Struct sends groupName as a VARIANT, so any object the marshaler can convert
        /// works. A string, for example, becomes a VT_BSTR variant.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(151)]
        int ActivateGroup([In] [MarshalAs(UnmanagedType.Struct)] object groupName, [In] int display);

        [DispId(152)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void ProcessContextMenuSelection([In] int numSelected);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(153)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDimensionReference([In] [MarshalAs(UnmanagedType.BStr)] string propname);

        /// <summary>
        /// All nine arguments are positional and eight share the string type, so the compiler
        /// cannot catch swapped minimum and maximum arguments; the order must match the native
        /// signature. The last parameter is named _checked because checked is a C# keyword.
        /// </summary>
        [DispId(154)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void SetParameter([In] [MarshalAs(UnmanagedType.BStr)] string propName, [In] [MarshalAs(UnmanagedType.BStr)] string dimName, [In] [MarshalAs(UnmanagedType.BStr)] string typeName, [In] [MarshalAs(UnmanagedType.BStr)] string minDef, [In] [MarshalAs(UnmanagedType.BStr)] string minVal, [In] [MarshalAs(UnmanagedType.BStr)] string maxDef, [In] [MarshalAs(UnmanagedType.BStr)] string maxVal, [In] [MarshalAs(UnmanagedType.BStr)] string paramName, [In] int _checked);

        /// <summary>
        /// Takes the same property name as GetDimensionReference but has its own DispId, so the two
        /// are separate native calls.
        /// </summary>
        [DispId(155)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDimensionReferenceType([In] [MarshalAs(UnmanagedType.BStr)] string propname);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(156)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetCustomFDString();

        [DispId(157)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void RegenerateFeature();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(158)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string StatusBarStringForStates([In] int sel);

        /// <summary>
        /// These IUO accessors have their own DispIds apart from the StartCrankAngle and
        /// PostPlaneRefDist properties, so they are distinct native entry points rather than
        /// aliases. Here the value travels through a pointer to the caller's double.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(160)]
        void getStartCrankAngleIUO([In] ref double crankangle);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(161)]
        void putStartCrankAngleIUO([In] double crankangle);

        /// <summary>
        /// The string comes back through a by-ref BSTR, so the caller passes an assigned string
        /// variable.
        /// </summary>
        [DispId(162)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void getPostPlaneRefDistIUO([MarshalAs(UnmanagedType.BStr)] ref string v);

        [DispId(163)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void putPostPlaneRefDistIUO([In] [MarshalAs(UnmanagedType.BStr)] string v);

        /// <summary>
        /// Unlike its siblings, this getter returns the double directly instead of writing through
        /// a ref parameter.
        /// </summary>
        [DispId(164)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        double getIceSectorAngleIUO();

        /// <summary>
        /// Passed by value with [In], mirroring putStartCrankAngleIUO.
        /// </summary>
        [DispId(165)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void putIceSectorAngleIUO([In] double v);
    }
}

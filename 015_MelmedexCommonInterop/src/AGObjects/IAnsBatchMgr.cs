/*
 * Declares a managed view of an unmanaged COM dual interface so .NET code can call an object that
 * manages planes, selections, point, plane and solid features, cross-section sketches, part
 * grouping, file import and attach, and session unit and tolerance settings. Every call goes
 * through a runtime-callable wrapper that marshals arguments and return values as the attributes
 * on each member specify. Many methods return further interop interfaces such as IAnsPlane,
 * IAnsSketch or IAnsBodyGroup. Callers hand these back in as arguments, for example an IAnsPlane
 * from one getter passed to SetActivePlane or PlaneFromPlane.
 */
using Melmedex.Common.Interop.agmTypes;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AGObjects
{
    /// <summary>
    /// The Guid is the interface ID the runtime asks for through QueryInterface when a COM object
    /// is cast to this interface, so it must match the unmanaged interface or the cast fails with
    /// InvalidCastException. Because the interface is dual, managed calls go through vtable slots
    /// laid out after IDispatch in declaration order, so reordering, inserting or removing members
    /// misaligns every later call.
    /// </summary>
    [Guid("996E45E9-302C-4F8D-AB56-8E0C398C69A6")]
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsBatchMgr
    {
        /// <summary>
        /// InternalCall on a ComImport interface means the runtime supplies the body and forwards
        /// the call to the COM object. Since PreserveSig is not set, a failing HRESULT surfaces as
        /// a COMException instead of a return value. DispId 6 is the member's identifier for
        /// late-bound IDispatch callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(6)]
        IAnsPlane GetXYPlane();

        /// <summary>
        /// Marshalled as Interface, so the caller receives a wrapper over the returned COM pointer
        /// typed as IAnsPlane.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(7)]
        IAnsPlane GetZXPlane();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(8)]
        IAnsPlane GetYZPlane();

        /// <summary>
        /// Returns the plane currently held as active by the unmanaged object, which SetActivePlane
        /// below changes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(9)]
        IAnsPlane GetActivePlane();

        /// <summary>
        /// The plane is passed as a COM interface pointer, so it should be an IAnsPlane obtained
        /// from this object, such as from one of the getters above or a PlaneFrom method.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        void SetActivePlane([In, MarshalAs(UnmanagedType.Interface)] IAnsPlane piPlane);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        void ClearSelections();

        /// <summary>
        /// The item is marshalled as IDispatch, so the argument must be a COM object or a
        /// COM-visible managed object that can expose IDispatch. The type value crosses as a plain
        /// 32-bit integer with no managed range check.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        void AddSelect([In] int type, [In, MarshalAs(UnmanagedType.IDispatch)] object item);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.I4)]
        [DispId(13)]
        int GetNumIDEdges([In] int userID);

        /// <summary>
        /// UnmanagedType.Struct on an object parameter marshals it as a VARIANT, so a boxed int or
        /// double is converted to the matching VARIANT type.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        void AddSelectEdgeID([In] int userID, [In, MarshalAs(UnmanagedType.Struct)] object n);

        /// <summary>
        /// The point crosses as a raw IUnknown pointer and the coordinate comes back as an 8-byte
        /// double. GetPointY and GetPointZ below follow the same pattern.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.R8)]
        [DispId(15)]
        double GetPointX([In, MarshalAs(UnmanagedType.IUnknown)] object point1);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.R8)]
        [DispId(16)]
        double GetPointY([In, MarshalAs(UnmanagedType.IUnknown)] object point1);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.R8)]
        [DispId(17)]
        double GetPointZ([In, MarshalAs(UnmanagedType.IUnknown)] object point1);

        /// <summary>
        /// The melvirenYN enum crosses as its underlying integer value.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(20)]
        void AutoConstraintGlobal([In] melvirenYN flag);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(100)]
        void Regen();

        /// <summary>
        /// Both enum arguments cross as integers, and the returned IAnsFSpot is a new wrapper the
        /// caller can hold.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(101)]
        IAnsFSpot FPoint(
            [In] ansFPointType FPointType,
            [In] ansFPointDefType FPointDefType);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(102)]
        IAnsFLinePt LinePt();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(110)]
        IAnsFWireTool SurfFromLines();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(120)]
        IAnsPlane PlaneFromPlane([In, MarshalAs(UnmanagedType.Interface)] IAnsPlane piPlane);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(122)]
        IAnsPlane PlaneFromPointEdge(
            [In, MarshalAs(UnmanagedType.IUnknown)] object point,
            [In, MarshalAs(UnmanagedType.IUnknown)] object edge);

        /// <summary>
        /// The first two arguments cross as IUnknown pointers and the last two as VARIANTs, so the
        /// latter accept boxed values or COM objects wrapped in a VARIANT.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(123)]
        IAnsPlane PlaneFromPointNormal(
            [In, MarshalAs(UnmanagedType.IUnknown)] object point,
            [In, MarshalAs(UnmanagedType.IUnknown)] object edge,
            [In, MarshalAs(UnmanagedType.Struct)] object edge2,
            [In, MarshalAs(UnmanagedType.Struct)] object edge3);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(124)]
        IAnsPlane PlaneFrom3Points(
            [In, MarshalAs(UnmanagedType.IUnknown)] object point1,
            [In, MarshalAs(UnmanagedType.IUnknown)] object point2,
            [In, MarshalAs(UnmanagedType.IUnknown)] object point3);

        /// <summary>
        /// Six doubles are forwarded unchanged. Nothing on the managed side checks the values
        /// before they reach the COM object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(125)]
        IAnsPlane PlaneFromCoord(
            [In] double x,
            [In] double y,
            [In] double z,
            [In] double i,
            [In] double j,
            [In] double k);

        /// <summary>
        /// COM parameters are positional, so these ten arguments must stay in this order with these
        /// types. Swapping two doubles, such as depth1 and depth2, still compiles but changes the
        /// result. The base object is marshalled as IDispatch, like AddSelect's item.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(140)]
        IAnsExtrusion Extrude(
            [In] valteFenType mType,
            [In, MarshalAs(UnmanagedType.IDispatch)] object baseObject,
            [In] ansExDirType exDir,
            [In] ansExType extent1,
            [In] double depth1,
            [In] ansExType extent2,
            [In] double depth2,
            [In] melvirenYN walled,
            [In] double thickIn,
            [In] double thickOut);

        /// <summary>
        /// The base object and the axis are both passed as IDispatch, and the two angles and two
        /// thicknesses are forwarded as doubles.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(141)]
        IAnsRevolution Revolve(
            [In] valteFenType mType,
            [In, MarshalAs(UnmanagedType.IDispatch)] object baseObject,
            [In, MarshalAs(UnmanagedType.IDispatch)] object axis,
            [In] ansExDirType exDir,
            [In] double angle1,
            [In] double angle2,
            [In] melvirenYN walled,
            [In] double thickIn,
            [In] double thickOut);

        /// <summary>
        /// The profile and the path are IDispatch objects. The align enum crosses as an integer,
        /// while scale and turns cross as doubles.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(142)]
        IAnsSweep Sweep(
            [In] valteFenType mType,
            [In, MarshalAs(UnmanagedType.IDispatch)] object profile,
            [In, MarshalAs(UnmanagedType.IDispatch)] object path,
            [In] ansSweepAlignment align,
            [In] double scale,
            [In] double turns,
            [In] melvirenYN walled,
            [In] double thickIn,
            [In] double thickOut);

        /// <summary>
        /// Takes no geometry argument, only the operation type, the walled flag and the wall
        /// thicknesses.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(143)]
        IAnsSkin Skin(
            [In] valteFenType mType,
            [In] melvirenYN walled,
            [In] double thickIn,
            [In] double thickOut);

        /// <summary>
        /// Returns an IAnsSketch built from the two dimensions. The other CS methods up to
        /// CSUserInt follow the same pattern with more dimension arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(201)]
        IAnsSketch CSRect(
            [In] double B,
            [In] double H);

        /// <summary>
        /// Eight doubles are read as four (y, z) pairs in the order I, J, K, L, so they must be
        /// supplied in that pairing.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(202)]
        IAnsSketch CSQuad(
            [In] double yI,
            [In] double zI,
            [In] double yJ,
            [In] double zJ,
            [In] double yK,
            [In] double zK,
            [In] double yL,
            [In] double zL);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(203)]
        IAnsSketch CSCirc(
            [In] double R);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(204)]
        IAnsSketch CSCircTube(
            [In] double Ri,
            [In] double Ro);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(205)]
        IAnsSketch CSCSection(
            [In] double W1,
            [In] double W2,
            [In] double W3,
            [In] double t1,
            [In] double t2,
            [In] double t3);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(206)]
        IAnsSketch CSISection(
            [In] double W1,
            [In] double W2,
            [In] double W3,
            [In] double t1,
            [In] double t2,
            [In] double t3);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(207)]
        IAnsSketch CSZSection(
            [In] double W1,
            [In] double W2,
            [In] double W3,
            [In] double t1,
            [In] double t2,
            [In] double t3);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(208)]
        IAnsSketch CSLSection(
            [In] double W1,
            [In] double W2,
            [In] double t1,
            [In] double t2);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(209)]
        IAnsSketch CSTSection(
            [In] double W1,
            [In] double W2,
            [In] double t1,
            [In] double t2);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(210)]
        IAnsSketch CSHatSection(
            [In] double W1,
            [In] double W2,
            [In] double W3,
            [In] double W4,
            [In] double t1,
            [In] double t2,
            [In] double t3,
            [In] double t4,
            [In] double t5);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(211)]
        IAnsSketch CSRectTube(
            [In] double W1,
            [In] double W2,
            [In] double t1,
            [In] double t2,
            [In] double t3,
            [In] double t4);

        /// <summary>
        /// Ten doubles with no dimension arguments, all forwarded positionally.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(212)]
        IAnsSketch CSUserInt(
            [In] double A,
            [In] double Ixx,
            [In] double Ixy,
            [In] double Iyy,
            [In] double Iw,
            [In] double J,
            [In] double CGx,
            [In] double CGy,
            [In] double SHx,
            [In] double SHy);

        /// <summary>
        /// Takes no arguments and returns an IAnsSketch, unlike the other CS methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(213)]
        IAnsSketch CSUserSketch();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(300)]
        IAnsBodyGroup FormNewPartFromAllBodies();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(301)]
        IAnsBodyGroup FormNewPartFromSelectedBodies();

        /// <summary>
        /// The managed string is marshalled to a BSTR for the call, and a null string crosses as a
        /// null BSTR.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(302)]
        IAnsImport Import([In, MarshalAs(UnmanagedType.BStr)] string fileName);

        /// <summary>
        /// Both strings are converted to BSTRs independently.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(303)]
        IAnsAttach Attach(
            [In, MarshalAs(UnmanagedType.BStr)] string fileName,
            [In, MarshalAs(UnmanagedType.BStr)] string plugIn);

        /// <summary>
        /// The base object crosses as IDispatch, with the two enums as integers.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(304)]
        IAnsShaft Shaft(
            [In] valteFenType mType,
            [In, MarshalAs(UnmanagedType.IDispatch)] object baseObject,
            [In] ansExDirType exDir);

        /// <summary>
        /// LPArray passes a C-style pointer to an array of interface pointers with no length
        /// attached, so the callee depends on nBody for the count. Keep nBody equal to
        /// bodies.Length, for example 3 for a three-element array.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [DispId(305)]
        IAnsBodyGroup FormNewPartFromBodyList(
            [In] int nBody,
            [In, MarshalAs(UnmanagedType.LPArray)] IAnsBody[] bodies);

        /// <summary>
        /// This return is marshalled as I4, so the value arrives as a 32-bit integer that maps onto
        /// melvirenYN.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.I4)]
        [DispId(401)]
        melvirenYN GetLMS();

        /// <summary>
        /// The returned unit enum arrives as a 32-bit integer mapped onto ansUnitType, as with
        /// GetLMS above.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.I4)]
        [DispId(403)]
        ansUnitType GetSessionLengthUnit();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.I4)]
        [DispId(404)]
        ansUnitType GetSessionAngleUnit();

        /// <summary>
        /// Returns the current tolerance setting, which SetModelTolerance below changes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.I4)]
        [DispId(405)]
        ansModelToleranceType GetModelTolerance();

        /// <summary>
        /// The int result is the COM retval, and a failing HRESULT is raised as a COMException. The
        /// meaning of the returned value is defined by the unmanaged object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.I4)]
        [DispId(406)]
        int SetSessionUnits(
            [In] ansUnitType lengthUnit,
            [In] ansUnitType angleUnit,
            [In] melvirenYN lms);

        /// <summary>
        /// Works like SetSessionUnits: the enum crosses as an integer and the int result comes back
        /// as the COM retval.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.I4)]
        [DispId(407)]
        int SetModelTolerance([In] ansModelToleranceType tolType);
    }
}

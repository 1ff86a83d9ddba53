/*
 * Declares the managed view of a dual COM interface and one struct it passes by reference, so .NET
 * code can call an unmanaged object through a runtime-callable wrapper. No member has a managed
 * body. Early-bound calls go through the vtable in declaration order, and late-bound calls go
 * through IDispatch using each member's DispId. Arguments cross the boundary as the MarshalAs
 * attributes say: BSTR strings, fixed three-element arrays, raw IUnknown pointers and typed
 * interface pointers. The struct at the end is laid out in declaration order, as the unmanaged
 * side expects.
 */
namespace Melmedex.Common.Interop.DSSelect
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ComImport with this Guid tells the runtime that the interface already exists in COM under
    /// that IID, so casting a COM object to it triggers QueryInterface for the IID. InterfaceIsDual
    /// exposes the members through the vtable as well as IDispatch, so they must keep this exact
    /// order and signature. Inserting, removing or reordering one shifts every later slot and sends
    /// early-bound calls to the wrong native method.
    /// </summary>
    [ComImport, Guid("6405c949-c1aa-4582-a39e-b4aee40705b1"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IDSSelect
    {
        /// <summary>
        /// The getter and setter share one DispId, as a COM propget/propput pair does, and the
        /// value travels as a 32-bit int.
        /// </summary>
        [DispId(1)]
        int SelectSetDirty { [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(1)] set; }

        [DispId(2)]
        int TransientSetDirty { [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(2)] set; }

        [DispId(3)]
        int TransientSetFrozen { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] set; }

        /// <summary>
        /// This property is get-only, so it takes a single vtable slot; adding a setter here would
        /// shift every member that follows.
        /// </summary>
        [DispId(5)]
        int NumTransientSelections { [MethodImpl(MethodImplOptions.InternalCall), DispId(5)] get; }

        /// <summary>
        /// The enum type comes from another interop namespace and crosses the boundary as its
        /// underlying integer value.
        /// </summary>
        [DispId(6)]
        Melmedex.Common.Interop.DSGfxControl.DSGfxPickMode PickMode { [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(6)] set; }

        /// <summary>
        /// The tip text comes back as a BSTR, which the marshaler converts to a managed string and
        /// frees; bRedraw is an int written by the native side. EditorBrowsable Never only hides
        /// the member from IntelliSense, and it stays callable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(7)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        void HitDetect(int x, int y, [MarshalAs(UnmanagedType.BStr)] out string bsTip, int accumulate, out int bRedraw);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(8)]
        void PickNext();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(9)]
        void Pick(int lFlags, out int nSelected);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(10)]
        void ClearTransientSet();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(11)]
        void ClearSelection();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(12)]
        void GetCursor(out int pCursor);
        /// <summary>
        /// The argument crosses as a raw IUnknown pointer. A COM object passes its underlying
        /// pointer, while a plain managed object is exposed through a COM-callable wrapper.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(13)]
        void SetGStream3d([MarshalAs(UnmanagedType.IUnknown), In] object pGStream);
        [EditorBrowsable(EditorBrowsableState.Never), DispId(14), MethodImpl(MethodImplOptions.InternalCall)]
        void DrawTransientSet();
        [EditorBrowsable(EditorBrowsableState.Never), DispId(15), MethodImpl(MethodImplOptions.InternalCall)]
        void DrawSelectSet();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(16)]
        void SetBrowser([MarshalAs(UnmanagedType.IUnknown), In] object pBrowser);

        [DispId(17)]
        Melmedex.Common.Interop.DSGfxControl.PickingFilter PickFilter { [MethodImpl(MethodImplOptions.InternalCall), DispId(17)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(17)] set; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(18)]
        void ResetDrawable();

        [MethodImpl(MethodImplOptions.InternalCall), DispId(19)]
        void SetWindowSize(int width, int height, int iHorzRes, int iVertRes);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(20)]
        void ViewOrientationChanged();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(21)]
        void GetTransientList([MarshalAs(UnmanagedType.IUnknown)] object pList);
        /// <summary>
        /// The caller must supply an array of at least three floats. With Out only, the caller's
        /// values are not meant as input, and SizeConst=3 fixes the marshaled length at three
        /// elements.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(22)]
        void HitPoint(int x, int y, [Out, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] float[] pPoint);
        /// <summary>
        /// The get_ prefix is part of this method's name, not a property accessor, so C# calls it
        /// by that full name. The returned interface pointer comes back wrapped in a
        /// runtime-callable wrapper.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(23)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsXYZ get_VectorFromSelectSet(int bTransform);
        /// <summary>
        /// The DispIds switch to hex here: 0x18 is 24, which follows straight after 23 above.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x18)]
        void HighlightTransient([MarshalAs(UnmanagedType.Interface), In] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pFullTopoIdList, int flag);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x19)]
        void HighlightTransientPoints([MarshalAs(UnmanagedType.Interface), In] Melmedex.Common.Interop.idlDSLibrary.IDSListWrapper pPointDSList, int drawflag, int clearflag);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1a)]
        void SetMultiPickSelection([MarshalAs(UnmanagedType.IUnknown), In] object pList, int icntrl, out int isel);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1b)]
        void SetMultiPickTransientSelection([MarshalAs(UnmanagedType.IUnknown), In] object pList);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1c)]
        void AddToSelectionList([MarshalAs(UnmanagedType.IUnknown), In] object pList);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x1d)]
        void SelectAll();

        /// <summary>
        /// The In on the setter only restates the default direction for a by-value uint, and the
        /// getter and setter again share DispId 30.
        /// </summary>
        [DispId(30), EditorBrowsable(EditorBrowsableState.Never)]
        uint ActiveAssemblyID
        {
            [MethodImpl(MethodImplOptions.InternalCall), DispId(30)]
            get;
            [MethodImpl(MethodImplOptions.InternalCall), DispId(30)]
            [param: In]
            set;
        }

        /// <summary>
        /// 0x20 is 32, and no member of this interface uses DispId 31.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x20)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsXYZ get_VectorPlacementFromSelectSet(int bTransform);

        [DispId(0x21)]
        short VectorOrientation { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x21)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x21)] set; }

        /// <summary>
        /// With In and Out on a three-double array, the array's current contents reach the native
        /// side, and its results are visible in the same array afterwards. Pass an array of at
        /// least three elements.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x22)]
        void get_VertexLocation(int currentUnits, int partUnits, [In, Out, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] pVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x23)]
        void HitDetectBox(int flag, int x1, int y1, int x2, int y2);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x24)]
        void get_CentroidOfCylinder(int currentUnits, int partUnits, [In, Out, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] pVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x25)]
        void get_AverageVertexLocation(int currentUnits, int partUnits, [In, Out, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] pVal);
        /// <summary>
        /// The native side receives a pointer to one float owned by the caller.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x26)]
        void HitPoints(int x, int y, out float pPoints);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x27)]
        void get_CentroidOfFace(int currentUnits, int partUnits, [In, Out, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] pVal);
        /// <summary>
        /// DispId 40 is written in decimal and equals 0x28, so 0x27, 40 and 0x29 form a continuous
        /// run.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(40)]
        void get_CentroidOfEdge(int currentUnits, int partUnits, [In, Out, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] double[] pVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x29)]
        void SetPickedTopoOrientation([MarshalAs(UnmanagedType.IUnknown), In] object pFullTopoIdList, [MarshalAs(UnmanagedType.IUnknown), In] object porientList);
        /// <summary>
        /// [In] ref double passes the address of the caller's double variable, so the native side
        /// gets a double* to that one location.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2a)]
        void GetTopoOrientation([MarshalAs(UnmanagedType.IUnknown), In] object pFullTopoIdList, [In] ref double orientList);

        /// <summary>
        /// PickedPoint is set-only here. Reading goes through get_PickedPoint below, whose DispId
        /// 0x273b (10043) differs from this setter's 0x2b (43).
        /// </summary>
        [DispId(0x2b)]
        float[] PickedPoint { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2b)] [param: In, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] set; }

        /// <summary>
        /// The caller supplies the three-float array for the native side to fill, rather than
        /// receiving a new array.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x273b)]
        void get_PickedPoint([In, Out, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] float[] xyz);

        /// <summary>
        /// 0x2c is 44, and the matching getter method below uses 0x273c (10044), the same pairing
        /// as PickedPoint.
        /// </summary>
        [DispId(0x2c)]
        float[] PickedNormal { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x2c)] [param: In, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] set; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x273c)]
        void get_PickedNormal([In, Out, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] float[] normal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x39)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl get_CentroidofAllSelectedEdges(int currentUnits, int partUnits);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x3d)]
        [return: MarshalAs(UnmanagedType.Interface)]
        Melmedex.Common.Interop.AnsCoreObjects.IAnsDoubleColl get_CentroidofAllSelectedFaces(int currentUnits, int partUnits);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x62)]
        void DrawTransientSetForManagedCode(int hdc);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x63)]
        void DrawSelectSetForManagedCode(int hdc);
        /// <summary>
        /// In COM interop a bool parameter marshals as VARIANT_BOOL by default: two bytes, with
        /// true sent as -1.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(100)]
        void set_Selectable(uint partId, bool bSelectable);

        /// <summary>
        /// AllSelectable is set-only, so there is no getter slot, and the value marshals as
        /// VARIANT_BOOL like other bool parameters here.
        /// </summary>
        [DispId(0x65)]
        bool AllSelectable { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x65)] [param: In] set; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x66)]
        void ExtendInstancedSelection();
        /// <summary>
        /// DispId 4 sits here, far from 3 and 5. A member's vtable position comes from its place in
        /// the source, not from its DispId, so DispIds need not follow member order.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(4)]
        void SetActiveContext([MarshalAs(UnmanagedType.IUnknown), In] object partManager, [In] Melmedex.Common.Interop.idlDSLibrary.DSRefData assembly);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x68), EditorBrowsable(EditorBrowsableState.Never)]
        void DrawTransientSet2();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x69)]
        void SetMultiPickTransientSelection2([MarshalAs(UnmanagedType.IUnknown), In] object pList);
        /// <summary>
        /// The native side receives nCount and an int* pointing at the caller's int variable.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6a)]
        void set_NonSelectableEntities(int nCount, [In] ref int pEntities);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6b)]
        void ClearNonSelectableEntities();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6c)]
        void SetPickedPoint(float x, float y, float z);
        /// <summary>
        /// xyz is In only, so the native side reads three floats from the caller's array, and
        /// iNodeID is passed along as a plain int.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6d)]
        void set_SnappedToNode([In, MarshalAs(UnmanagedType.LPArray, SizeConst=3)] float[] xyz, int iNodeID);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(110)]
        void DrawSnapPoint();
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6f)]
        void ReleaseDrawableSnapPoint();
        /// <summary>
        /// The struct is passed by ref, so the native side gets a pointer to the caller's copy, and
        /// the struct's field layout has to match the unmanaged record.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x70)]
        void AddToSelectionMeshNodes([In] ref Melmedex.Common.Interop.DSSelect.MeshNodeInfo_ pInfo);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x72)]
        void ForceFireSelectionChanged();

        [DispId(0x73)]
        bool IgnorePickedPoint { [MethodImpl(MethodImplOptions.InternalCall), DispId(0x73)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0x73)] set; }

        /// <summary>
        /// partId and topoId are written by the native side, while hitPnt and hitVec each cross as
        /// a pointer to one of the caller's doubles.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x74)]
        void HitDetectPickPoint(int x, int y, out uint partId, out uint topoId, [In] ref double hitPnt, [In] ref double hitVec);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x75)]
        void SetPickedPointNormal(double x, double y, double z);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x76)]
        void GetPickedPointNormal(out double x, out double y, out double z);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x77)]
        void SetPickedPointNormalLoc(double x, double y, double z);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(120)]
        void GetPickedPointNormalLoc(out double x, out double y, out double z);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x79)]
        void HitDetectPointByCoordinates([In] ref double hitPnt, [In] ref double hitVec, out uint partId, out uint topoId, out double pPoint);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7a)]
        void AddToSelectionMeshElements([In] ref Melmedex.Common.Interop.DSSelect.MeshElementInfo_ pInfo);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7c)]
        void ClearSelectionTopology();
        /// <summary>
        /// put_Info and get_Info take the same eSelectInfo key. put_Info sends an int, and get_Info
        /// returns an int directly as the method result rather than through an out parameter.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7d)]
        void put_Info(Melmedex.Common.Interop.DSSelect.eSelectInfo esinf, int piVal);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7e)]
        int get_Info(Melmedex.Common.Interop.DSSelect.eSelectInfo esinf);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x7f)]
        void AddToSelectionMeshElementFaces([In] ref Melmedex.Common.Interop.DSSelect.MeshElementFaceInfo_ pInfo);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x80)]
        void ClearSelectionMeshFE(Melmedex.Common.Interop.GfxStructs.DSSelFEType feType);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x81)]
        void ReplaceSelectionList([MarshalAs(UnmanagedType.IUnknown), In] object pList);

        /// <summary>
        /// SmartEntityPickFilter is get-only, and its enum crosses as the enum's underlying integer
        /// value.
        /// </summary>
        [DispId(130)]
        Melmedex.Common.Interop.DSGfxControl.SmartSelectEntityPickType SmartEntityPickFilter { [MethodImpl(MethodImplOptions.InternalCall), DispId(130)] get; }

        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x83)]
        void SetMiddleMouseButtonPressState(bool pVarBool);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x84)]
        void AddToSelectionMeshElementEdges([In] ref Melmedex.Common.Interop.DSSelect.MeshElementEdgeInfo_ pInfo);
        /// <summary>
        /// The native side writes an interface pointer into ppPoints, which reaches the caller
        /// wrapped in a runtime-callable wrapper.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x85)]
        void HitPoints2(int x, int y, [MarshalAs(UnmanagedType.Interface)] out Melmedex.Common.Interop.AnsSharedArrays.ISharedFloatArray ppPoints);
    }

    /// <summary>
    /// C# structs default to sequential layout, so the three uints sit in declaration order, 12
    /// bytes in all with no padding. The struct is passed by ref to AddToSelectionMeshElementEdges,
    /// so reordering or adding fields changes what the native side reads.
    /// </summary>
    public struct MeshElementEdgeInfo_
    {
        public uint selFilter;
        public uint node1;
        public uint node2;
    }
}

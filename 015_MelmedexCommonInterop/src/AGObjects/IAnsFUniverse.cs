/*
 * Describes a native dual COM interface for an object that exposes bodies, a base plane, a table
 * of integer references, and the usual state queries. Bodies and children are fetched one at a
 * time by index. The base plane can be read as a BSTR, as a typed IAnsPlane, or as position and
 * axis numbers. Calls reach the object through the vtable in declaration order, or through
 * IDispatch by the IDs shown.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Melmedex.Common.Interop.AGObjects
{
    [ComImport, Guid("c382216c-717b-49c3-a1d2-0ef4a6d2d75d"), InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IAnsFUniverse
    {
        [DispId(1)]
        string Name { [MethodImpl(MethodImplOptions.InternalCall)][DispId(1)][return: MarshalAs(UnmanagedType.BStr)]get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(1)][param: In][param: MarshalAs(UnmanagedType.BStr)]set; }

        [DispId(2)]
        Melmedex.Common.Interop.agmTypes.ansFeatureState State { [MethodImpl(MethodImplOptions.InternalCall)][DispId(2)]get; }

        [DispId(3)]
        int UniverseID { [MethodImpl(MethodImplOptions.InternalCall)][DispId(3)]get; }

        [DispId(4)]
        int NumBodies { [MethodImpl(MethodImplOptions.InternalCall)][DispId(4)]get; }

        [DispId(5)]
        string BasePlane { [MethodImpl(MethodImplOptions.InternalCall)][DispId(5)][return: MarshalAs(UnmanagedType.BStr)]get; }

        /// <summary>
        /// get_Body, get_NbRefBy and get_Ref are declared as plain methods with their own dispatch
        /// IDs, not as indexed properties, so C# callers invoke them directly. bind is unsigned,
        /// unlike the int index that Child takes.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object get_Body([In] uint bind);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        int get_NbRefBy([In] int uid);

        [DispId(8)]
        int NbRef { [MethodImpl(MethodImplOptions.InternalCall)][DispId(8)]get; }

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        int get_Ref([In] int ri);

        [DispId(10)]
        int NumChildren { [MethodImpl(MethodImplOptions.InternalCall)][DispId(10)]get; }

        /// <summary>
        /// Method dispatch IDs start at 101, after IDs 1 to 10, which mix real properties with the
        /// get_ methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(101)]
        int IsGenerated();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(102)]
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

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(106)]
        int isSuppressed();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(107)]
        int getChange();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(108)]
        void setChange([In] int change);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(109)]
        int IsActive();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(110)]
        int isEditable();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(111)]
        int isApplyCancel([In][MarshalAs(UnmanagedType.BStr)] ref string propname);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(112)]
        int isCheckable([In][MarshalAs(UnmanagedType.BStr)] ref string propname);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(113)]
        int probGeomPresent();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(114)]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetIcon();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(115)]
        void PutBasePlane([In][MarshalAs(UnmanagedType.IDispatch)] object bObj);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(116)]
        void ProcessSelection();

        /// <summary>
        /// GetBasePlane returns the plane as a typed IAnsPlane interface pointer. The BasePlane
        /// property returns a BSTR instead, and PutBasePlane accepts any IDispatch object.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(117)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IAnsPlane GetBasePlane();

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(118)]
        void GetPlanePosition(out double pos);

        /// <summary>
        /// The axis components come back through three separate out doubles rather than an array or
        /// struct.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(119)]
        void GetPlaneAxes(out double vx, out double vy, out double vz);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(120)]
        void IncRef([In] int uid);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(121)]
        void DecRef([In] int uid);

        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(122)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object Child([In] int index);
    }
}

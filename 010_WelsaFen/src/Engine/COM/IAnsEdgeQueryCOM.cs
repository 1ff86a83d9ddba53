/*
 * Declares a COM interface for querying a single edge. It returns the edge's bodies, faces and
 * vertices as reference collections, gives point, vector and centroid values as three doubles
 * each, and returns the length as a double. The three-value methods fill an array the caller
 * supplies instead of returning a new one.
 */
using System;
using System.Runtime.InteropServices;

namespace WelsaFen.Engine.COM
{

    [Guid("7897168e-f2d5-440d-b90a-b53a0622980f")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public interface IAnsEdgeQueryCOM
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        ReferenceManager.COM.IMelvirenModelerReferenceCollCOM GetBodies([MarshalAs(UnmanagedType.Interface), In] ReferenceManager.COM.IMelvirenModelerReferenceCOM edge);

        [return: MarshalAs(UnmanagedType.Interface)]
        ReferenceManager.COM.IMelvirenModelerReferenceCollCOM GetFaces([MarshalAs(UnmanagedType.Interface), In] ReferenceManager.COM.IMelvirenModelerReferenceCOM edge);

        [return: MarshalAs(UnmanagedType.Interface)]
        ReferenceManager.COM.IMelvirenModelerReferenceCollCOM GetVertices([MarshalAs(UnmanagedType.Interface), In] ReferenceManager.COM.IMelvirenModelerReferenceCOM edge);

        /// <summary>
        /// The caller allocates the array, for example new double[3], and the native side writes
        /// three doubles into it; [Out] makes those values visible in the managed array after the
        /// call, so the array must hold at least three elements.
        /// </summary>
        void GetPointForEntity([MarshalAs(UnmanagedType.Interface), In] ReferenceManager.COM.IMelvirenModelerReferenceCOM edge,
                               [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] point);

        void GetVectorForEntity([MarshalAs(UnmanagedType.Interface), In] ReferenceManager.COM.IMelvirenModelerReferenceCOM edge,
                               [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] direction);

        void GetCentroid([MarshalAs(UnmanagedType.Interface), In] ReferenceManager.COM.IMelvirenModelerReferenceCOM edge,
                        [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] centroid);

        double GetLength([MarshalAs(UnmanagedType.Interface), In] ReferenceManager.COM.IMelvirenModelerReferenceCOM edge);
    }
}

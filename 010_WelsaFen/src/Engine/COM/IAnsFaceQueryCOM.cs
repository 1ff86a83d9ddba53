/*
 * Declares a COM interface for querying a face. It returns the face's bodies, edges and vertices
 * as reference collections and fills caller-supplied three-double arrays with point, vector and
 * centroid values. It also reports the surface area. The collection getters return their result
 * directly, while GetSurfaceArea delivers its value through an out parameter.
 */
using System;
using System.Runtime.InteropServices;

namespace WelsaFen.Engine.COM
{

    [Guid("0e70e99b-61a4-4f4f-a56f-b9cc6109f5c8")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public interface IAnsFaceQueryCOM
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        ReferenceManager.COM.IMelvirenModelerReferenceCollCOM GetBodies([MarshalAs(UnmanagedType.Interface), In] ReferenceManager.COM.IMelvirenModelerReferenceCOM face);

        [return: MarshalAs(UnmanagedType.Interface)]
        ReferenceManager.COM.IMelvirenModelerReferenceCollCOM GetEdges([MarshalAs(UnmanagedType.Interface), In] ReferenceManager.COM.IMelvirenModelerReferenceCOM face);

        [return: MarshalAs(UnmanagedType.Interface)]
        ReferenceManager.COM.IMelvirenModelerReferenceCollCOM GetVertices([MarshalAs(UnmanagedType.Interface), In] ReferenceManager.COM.IMelvirenModelerReferenceCOM face);

        /// <summary>
        /// As with the edge query, the caller passes an array of at least three doubles that the
        /// native side fills in place.
        /// </summary>
        void GetPointForEntity([MarshalAs(UnmanagedType.Interface), In] ReferenceManager.COM.IMelvirenModelerReferenceCOM face,
                               [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] point);

        void GetVectorForEntity([MarshalAs(UnmanagedType.Interface), In] ReferenceManager.COM.IMelvirenModelerReferenceCOM face,
                               [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] direction);

        /// <summary>
        /// The area arrives through an out double; a failing HRESULT throws before the caller can
        /// read it.
        /// </summary>
        void GetSurfaceArea([MarshalAs(UnmanagedType.Interface), In] ReferenceManager.COM.IMelvirenModelerReferenceCOM face,
                            out double surfaceArea);

        void GetCentroid([MarshalAs(UnmanagedType.Interface), In] ReferenceManager.COM.IMelvirenModelerReferenceCOM face,
                        [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] centroid);
    }

}

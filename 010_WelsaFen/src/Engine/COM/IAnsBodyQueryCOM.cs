/*
 * Declares a COM interface for querying a body given as an IMelvirenModelerReferenceCOM. It
 * returns the body's faces, edges and vertices as reference collections, and its length, surface
 * area, volume and centroid as doubles. Length comes back as a return value, area and volume
 * through out parameters, and the centroid into a caller-supplied array.
 */
#pragma warning disable 1591

namespace WelsaFen.Engine.COM {
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("4333385c-6cb1-4737-83f4-bbb866765340")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAnsBodyQueryCOM {
        
        /// <summary>
        /// Each collection getter returns an interface pointer wrapped for managed use. All three
        /// share one collection type, so one traversal routine fits all of them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCollCOM GetFaces([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCOM body);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCollCOM GetEdges([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCOM body);
        
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCollCOM GetVertices([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCOM body);
        
        /// <summary>
        /// The double return maps to the native method's retval parameter, so a failing HRESULT
        /// throws rather than yielding a value.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        double GetLength([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCOM body);
        
        /// <summary>
        /// The callee writes the out parameter, so the caller needs no initial value. If the call
        /// throws, the variable is not definitely assigned for the caller to read.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetSurfaceArea([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCOM body, out double surfaceArea);
        
        /// <summary>
        /// Volume follows the same out-parameter pattern as GetSurfaceArea.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetVolume([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCOM body, out double volume);
        
        /// <summary>
        /// SizeConst 3 makes the marshaler treat the array as three doubles. The caller allocates
        /// it, for example with new double[3], and reads the values after the call.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetCentroid([System.Runtime.InteropServices.InAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCOM body, 
                    [System.Runtime.InteropServices.OutAttribute()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst = 3)] double[] centroid);
    }
}
#pragma warning restore 1591

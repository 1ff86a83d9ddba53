/*
 * Declares the COM vtable that managed code uses to ask the native engine about a single vertex.
 * GetBodies, GetFaces and GetEdges each take a vertex reference and return the related entities as
 * an IMelvirenModelerReferenceCollCOM. GetLocation instead writes the vertex position into an
 * array the caller supplies. Because the interface derives only from IUnknown, the runtime maps
 * methods to vtable slots in declaration order, so reordering or inserting a member shifts every
 * later slot.
 */
namespace WelsaFen.Engine.COM {
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    ///WARNING: Please do not modify the contents of this file.  If this interface is modified, GeneratedCOM code needs to be regenerated.
    ///</summary>
    [System.Runtime.InteropServices.GuidAttribute("a75c230a-1844-416b-a1ce-44fb8ca6b992")]
    [System.Runtime.InteropServices.ComImport()]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMelvirenVertexQueryCOM {
        
        /// <summary>
        /// The vertex goes in as a raw interface pointer and the result comes back as another one,
        /// which is then read through its Count and get_Item.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCollCOM GetBodies([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCOM vertex);
        
        /// <summary>
        /// The marshalling is the same as GetBodies, so the two calls are told apart only by their
        /// slot position.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCollCOM GetFaces([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCOM vertex);
        
        /// <summary>
        /// The marshalling is the same again, and this call takes the third slot after the IUnknown
        /// methods.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCollCOM GetEdges([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCOM vertex);
        
        /// <summary>
        /// The array is passed by value, so the caller must allocate it before the call, and the
        /// native side writes into that same array instead of returning a new one; SizeConst=3
        /// declares three doubles as the expected length.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void GetLocation([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::WelsaFen.ReferenceManager.COM.IMelvirenModelerReferenceCOM vertex, 
                         [System.Runtime.InteropServices.Out()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, SizeConst=3)] double[] point);
    }
}

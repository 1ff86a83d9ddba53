/*
 * Declares a COM-imported dual interface for reading an unmanaged face object. It exposes the
 * owning body's name, an edge collection, counts, area, label and sequence number as read-only
 * properties, plus a writable thickness. Its methods return surface type, radii, centroid and part
 * data, either as return values or through out parameters. As with the other interfaces here, the
 * runtime forwards calls through the vtable in declaration order or by DispId through IDispatch,
 * so order and ids must match the server.
 */
namespace Melmedex.Common.Interop.AGObjects
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// IAnsFace Interface
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("4a4675e6-9406-4e9f-88f4-29a5cb6e66e1")]
    [ComImport()]
    public interface IAnsFace
    {
        
        /// <summary>
        /// ownerbody Property.
        /// </summary>
        [DispId(1)]
        string Ownerbody
        {
            // Read-only BSTR converted to a managed string and freed by the marshaler; a failing
            // HRESULT becomes an exception.
            [DispId(1)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// thickness Property.
        /// </summary>
        [DispId(2)]
        double Thickness
        {
            // Thickness is the only writable property on this interface; the getter returns the
            // server's current value.
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
            // Writes cross as a plain double; the server alone decides whether the value is valid.
            [DispId(2)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            [param: In()]
            set;
        }
        
        /// <summary>
        /// FThickMode Property.
        /// </summary>
        [DispId(3)]
        int FThickMode
        {
            // Read-only int under DispId 3; its value set is defined by the server, not by a
            // managed enum.
            [DispId(3)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// ClassString Property.
        /// </summary>
        [DispId(4)]
        string ClassString
        {
            // Read-only string fetched fresh on each access; each read allocates a new managed
            // string.
            [DispId(4)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// numEdges Property.
        /// </summary>
        [DispId(5)]
        int NumEdges
        {
            // A read-only count distinct from the Edges collection; both are separate server
            // calls.
            [DispId(5)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// numVerts Property.
        /// </summary>
        [DispId(6)]
        int NumVerts
        {
            // Read-only vertex count; no vertex collection is exposed on this interface.
            [DispId(6)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// surfaceArea Property.
        /// </summary>
        [DispId(7)]
        double SurfaceArea
        {
            // Read-only double. GetSurfaceAreaIUO is a separate call at DispId 24 that returns an
            // area through an out parameter.
            [DispId(7)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// Edges Property.
        /// </summary>
        [DispId(20)]
        IAnsEdges3d Edges
        {
            // Returns an IAnsEdges3d held by a runtime-callable wrapper. The COM reference is
            // released when the wrapper is collected or Marshal.ReleaseComObject is called on it.
            [DispId(20)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// label Property.
        /// </summary>
        [DispId(21)]
        string Label
        {
            // Read-only BSTR label marshaled to a managed string.
            [DispId(21)]
            [return: MarshalAs(UnmanagedType.BStr)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// seqNumber Property.
        /// </summary>
        [DispId(22)]
        uint SeqNumber
        {
            // Unsigned 32-bit. Casting to int in an unchecked context wraps large values: for
            // example, 3000000000 becomes -1294967296.
            [DispId(22)]
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
            get;
        }
        
        /// <summary>
        /// get_surfaceRadii Method.
        /// </summary>
        [DispId(23)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        double get_SurfaceRadii();
        
        /// <summary>
        /// getSurfaceAreaIUO Method.
        /// </summary>
        [DispId(24)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void GetSurfaceAreaIUO(out double area);
        
        /// <summary>
        /// getSurfaceType Method.
        /// </summary>
        [DispId(25)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void GetSurfaceType(out Melmedex.Common.Interop.agmTypes.ansSurfaceType surfType);
        
        /// <summary>
        /// GetFaceCentroid Method.
        /// </summary>
        [DispId(26)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void GetFaceCentroid(
                [Out()] [MarshalAs(UnmanagedType.LPArray, SizeConst=3)]
                double[] centroid);
        
        /// <summary>
        /// get_pmPart Method.
        /// </summary>
        [DispId(27)]
        [return: MarshalAs(UnmanagedType.Interface)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        Melmedex.Common.Interop.DSPartMgr.IPmPart GetPmPart();
        
        /// <summary>
        /// getFaceThicknessIUO Method.
        /// </summary>
        [DispId(28)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void GetFaceThicknessIUO(out double thickness);
        
        /// <summary>
        /// GetCentroid Method.
        /// </summary>
        [DispId(29)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        double GetCentroid(
                [In()] 
                int i);
    }
}

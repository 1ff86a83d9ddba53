using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Melmedex.Common.Interop;
using Melmedex.Common.Interop.DSPartMgrTypes;
using Melmedex.Common.Interop.AnsCoreObjects;
using WelsaFen.ReferenceManager.COM;

namespace WelsaFen.Engine.COM
{
    /// <summary>
    /// This API can typically be used for query operations pertaining to Ans.ModelManager Topologies
    /// in the context of a given Part.
    /// </summary>
    [Guid("905b7645-6b72-40ed-8883-40998e80d578"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComImport]
    public interface IAnsPartQueryCOM
    {
        /// <summary>
        /// Get an entity on part based on type, name and topology id.
        /// </summary>
        /// <param name="part">An Ans.ModelManager Part</param>
        /// <param name="attributeType">Ans.ModelManager type of the attribute to be fetched</param>
        /// <param name="name">Name of the attribute to be fetched</param>
        /// <returns>Attribute with given type and name which applies to given topId</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IMelvirenModelerReferenceCOM
        GetAttributeByNameAndTopoId([In, MarshalAs(UnmanagedType.Interface)]IMelvirenModelerReferenceCOM part,
                                    [In]ePMAttributeType attributeType, [In, MarshalAs(UnmanagedType.BStr)]string name,
                                    [In]uint topoId);

        /// <summary>
        /// Get a reference for a topology on part that matches the given unique topology ID.
        /// </summary>
        /// <param name="part">An Ans.ModelManager Part</param>
        /// <param name="topoId">Unique identifier assigned to each Ans.ModelManager Topology on a given Part</param>
        /// <returns>An entity with given unique ID</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IMelvirenModelerReferenceCOM
        GetTopologyReferenceByTopoId([In, MarshalAs(UnmanagedType.Interface)]IMelvirenModelerReferenceCOM part,
                                     [In] uint topoId);

        /// <summary>
        /// Returns all the bodies in a given part
        /// </summary>
        /// <param name="part">An Ans.ModelManager Part</param>
        /// <returns> Collection of bodies that make up the provided part</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IMelvirenModelerReferenceCollCOM 
        GetBodies([In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM part);

        /// <summary>
        /// Returns all the faces in a given part
        /// </summary>
        /// <param name="part">An Ans.ModelManager Part</param>
        /// <returns>Collection of faces that make up the provided part</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IMelvirenModelerReferenceCollCOM 
        GetFaces([In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM part);

        /// <summary>
        /// Returns all the edge in a given part
        /// </summary>
        /// <param name="part">An Ans.ModelManager Part</param>
        /// <returns>Collection of edges that make up the provided part</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IMelvirenModelerReferenceCollCOM 
        GetEdges([In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM part);

        /// <summary>
        /// Returns all the vertices in a given part
        /// </summary>
        /// <param name="part">An Ans.ModelManager Part</param>
        /// <returns>Collection of vertices that make up the provided part</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        IMelvirenModelerReferenceCollCOM 
        GetVertices([In, MarshalAs(UnmanagedType.Interface)]IMelvirenModelerReferenceCOM part);

        /// <summary>
        /// Provides access to a UUID used to uniquely identify this particular part.  
        /// This should be persistent across sessions; if a part is loaded, closed, and reloaded during the same or a later execution the ID should be the same.
        /// However, creating a new part may give it a new UUID.  
        /// </summary>
        /// <param name="part">An Ans.ModelManager Part</param>
        /// <returns>An Ans.ModelManager Part UUID</returns>
        [MethodImpl(MethodImplOptions.InternalCall)]
        ulong
        GetPartId([In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM part);

        /// <summary>
        /// Returns the bounding box of the given part.  
        /// Be sure that you do not modify the contents of the input array because it may affect the geometry.
        /// </summary>
        /// <param name="part">An Ans.ModelManager Part</param>
        /// <param name="transform">Apply given component to the bounding box of a part</param>
        /// <param name="onlyVisible">Must be true if hidden geometry is not to be used in BB calculations</param>
        /// <param name="boxLowerBound">Lower Bound of Bounding Box: pass-in a double array with at least 3 elements</param>
        /// <param name="boxUpperBound">Upper Bound of Bounding Box: pass-in a double array with at least 3 elements</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        void
          GetBoundingBox ([In, MarshalAs(UnmanagedType.Interface)] IMelvirenModelerReferenceCOM part,
                          [In, MarshalAs(UnmanagedType.I1)] bool transform,
                          [In, MarshalAs(UnmanagedType.I1)] bool onlyVisible,
                          [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] boxLowerBound,
                          [Out, MarshalAs(UnmanagedType.LPArray, SizeConst = 3)] double[] boxUpperBound);

    }
}

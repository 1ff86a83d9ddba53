/*
 * Wraps a Stride body key as a subdivision body: the class builds on StrideBodyWrapper and adds
 * the ISubDivBody members on top of the inherited state. Both constructors run the base
 * constructor first and then create an empty hybridInnerBodies list. If anything fails after the
 * base has been built, they release the base's resources and rethrow. Disposal uses two private
 * steps before handing off to the base class. Explicit disposal runs Dispose1, which itself calls
 * Dispose2, while finalization runs only Dispose2. In both cases base.Dispose is reached through a
 * finally block.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using OblaLio.Modeler;
using OblaLio.Geometry;
using OblaLio;

using System.Collections.Concurrent;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.IO;
using Stride;

public partial class StrideModeler
{
    /// <summary>
    /// Any bool argument or return value of its members is marked to marshal as a one-byte value
    /// (UnmanagedType.U1), so interop callers see a single byte rather than a four-byte Win32 BOOL.
    /// </summary>
    public class SubDStrideBodyWrapper : StrideBodyWrapper, ISubDivBody
    {
        /// <summary>
        /// Internal, so other code in the same assembly can read or change it. Both constructors
        /// assign a new empty list, so it is non-null once construction returns unless other code
        /// replaces it.
        /// </summary>
        internal List<ISolidBody> hybridInnerBodies;

        /// <summary>
        /// Creates a new instance of SubDStrideBodyWrapper to be used by
        /// deserialization
        /// </summary>
        /// <param name="info">Serialization information</param>
        /// <param name="context">Serialization context</param>
        public SubDStrideBodyWrapper(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // By this point the base constructor has already acquired its resources. If the
            // assignment below throws, the caller never receives the object and could not dispose
            // it, so the catch releases the base state itself.
            try
            {
                hybridInnerBodies = new List<ISolidBody>();
            }
            catch
            {
                // Calling base.Dispose directly skips this class's override, so Dispose1 and
                // Dispose2 never run on a half-built instance. The bare throw that follows keeps
                // the original exception and stack trace.
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SubDStrideBodyWrapper"/> class
        /// based on the key to an existing stride body
        /// </summary>
        /// <param name="blobKey">The key.</param>
        public SubDStrideBodyWrapper(System.UInt32 blobKey)
            : base(blobKey)
        {
            // Same guard as the deserialization constructor. The blobKey has already been passed
            // to the base unchanged, and the base is disposed if the list allocation fails.
            try
            {
                hybridInnerBodies = new List<ISolidBody>();
            }
            catch
            {
                base.Dispose(true);
                throw;
            }
        }

        /// <summary>
        /// On .NET Framework this attribute lets the method's handlers take part when a
        /// corrupted-state exception is raised during cleanup. The MarshalAs on the parameter keeps
        /// the one-byte bool convention used by the other members.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Explicit disposal runs this class's full cleanup, then the base's. The finally
            // guarantees base.Dispose(true) still runs if Dispose1 throws, and the exception then
            // propagates after base cleanup.
            if (disposing)
            {
                try
                {
                    Dispose1();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                // Finalizer path: only Dispose2 runs, so any step placed in Dispose1 alone is
                // limited to explicit disposal. The finally again makes sure base.Dispose(false)
                // is reached whatever Dispose2 does.
                try
                {
                    Dispose2();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }

        /// <summary>
        /// Covers the disposing path and calls Dispose2 first, so a step added to Dispose2 runs on
        /// both paths, while a step added here runs only when Dispose(true) is called.
        /// </summary>
        private void Dispose1()
        {
            Dispose2();
        }
        /// <summary>
        /// Shared by both dispose paths, including the finalizer thread, so a step added here runs
        /// whether or not the object was disposed explicitly.
        /// </summary>
        private void Dispose2()
        {

        }

        #region Implementation of ISubDivBody
        public virtual IBodyRendering GetControlCageRendering(ICollection<IFace> faces, TessellationInfo tessellationInfo)
        {
            throw new NotImplementedException();
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool TransformVertices(IDictionary<IVertex, Point3D> vertexToPosDic, ITracker tracker)
        {
            throw new NotImplementedException();
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool TransformVertices(ICollection<IVertex> vertices, double offsetDistance, ITracker tracker)
        {
            throw new NotImplementedException();
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool TransformVertices(ICollection<IVertex> vertices, Matrix trans, ITracker tracker)
        {
            throw new NotImplementedException();
        }
        public virtual void ShowControlCage(OblaLio.VisualBreakpoint vb)
        {
            throw new NotImplementedException();
        }
        public virtual Vector3f[] GetControlCage()
        {
            throw new NotImplementedException();
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool Bridge(IEdge ed1, IEdge ed2, ITracker tracker)
        {
            throw new NotImplementedException();
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool Bridge(List<IFace> faces, ITracker tracker)
        {
            throw new NotImplementedException();
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool Split(IEdge edge, ITracker tracker)
        {
            throw new NotImplementedException();
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool SubDivide(ITracker tracker)
        {
            throw new NotImplementedException();
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool Extrude(ICollection<IEdge> edges, double dist, ITracker tracker)
        {
            throw new NotImplementedException();
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool Extrude(List<IFace> faces, double dist, ITracker tracker)
        {
            throw new NotImplementedException();
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool CreaseEdges(ICollection<IEdge> edges, [MarshalAs(UnmanagedType.U1)] bool more, ITracker tracker)
        {
            throw new NotImplementedException();
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool CreaseEdges(ICollection<IEdge> edges, int creaseFactor, ITracker tracker)
        {
            throw new NotImplementedException();
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool CreaseEdgesInPlace(ICollection<IEdge> edges, int creaseFactor)
        {
            throw new NotImplementedException();
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool CreaseVerticesInPlace(ICollection<IVertex> vertices, int creaseFactor)
        {
            throw new NotImplementedException();
        }
        public virtual List<IFace> BridgeInPlace(ICollection<IFace> faces)
        {
            throw new NotImplementedException();
        }
        public virtual List<IFace> BridgeInPlace(ICollection<IEdge> edges)
        {
            throw new NotImplementedException();
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool CombineDisjointInPlace(ICollection<ISolidBody> otherBodies)
        {
            throw new NotImplementedException();
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool CreaseVertices(ICollection<IVertex> vertices, int creaseFactor, ITracker tracker)
        {
            throw new NotImplementedException();
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool CreaseVertices(ICollection<IVertex> vertices, [MarshalAs(UnmanagedType.U1)] bool more, ITracker tracker)
        {
            throw new NotImplementedException();
        }
        /// <summary>
        /// Returns the default value of SubDivDisplayStyle without reading any field, so the result
        /// is the same for every instance whatever its state.
        /// </summary>
        public virtual SubDivDisplayStyle GetDisplayStyle()
        {
            return default(SubDivDisplayStyle);
        }
        public virtual void SetDisplayStyle(SubDivDisplayStyle subDivDisplayStyle)
        {
            throw new NotImplementedException();
        }
        public virtual void CreateSubDivFromMeshAddSingularities(ICollection<int> triangleIndices, ITracker tracker)
        {
            throw new NotImplementedException();
        }
        public virtual void CreateSubDivFromMeshFinalize(ITracker tracker, [MarshalAs(UnmanagedType.U1)] bool preferTjunctions, double tol)
        {
            throw new NotImplementedException();
        }
        public virtual void SaveCageData(Stream stream)
        {
            throw new NotImplementedException();
        }
        public virtual void SaveCageData(string filename)
        {
            throw new NotImplementedException();
        }
        public virtual void SaveCageDataAsVTK(string filename)
        {
            throw new NotImplementedException();
        }
        public virtual HashSet<int> GetSingularityTriangleIndices()
        {
            throw new NotImplementedException();
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool FitToMesh(IFacetBody facetBody, double fitTolerance, ITracker tracker, IProgressTrackerTask progressTracker, string message)
        {
            throw new NotImplementedException();
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool SubDLaplace(IFacetBody facetBody, ITracker tracker)
        {
            throw new NotImplementedException();
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool SplitFace(IEdge ed0, double t0, IEdge ed1, double t1, ITracker tracker)
        {
            throw new NotImplementedException();
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool HasSymmetry(ref IPlane symmetryPlane)
        {
            throw new NotImplementedException();
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool SetSymmetry(IPlane symmetryPlane)
        {
            throw new NotImplementedException();
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool RemoveSymmetry(ITracker tracker)
        {
            throw new NotImplementedException();
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool CollapseEdges(ICollection<IEdge> edges, ITracker tracker)
        {
            throw new NotImplementedException();
        }
        public virtual int GetEdgeIndex(IEdge iEdge)
        {
            throw new NotImplementedException();
        }
        public virtual IEdge GetIEdgeFromTag(int key)
        {
            throw new NotImplementedException();
        }
        public virtual IEdge GetIEdgeFromIndex(int index)
        {
            throw new NotImplementedException();
        }
        public virtual int GetFaceIndex(IFace iFace)
        {
            throw new NotImplementedException();
        }
        public virtual IFace GetIFaceFromIndex(int index)
        {
            throw new NotImplementedException();
        }
        public virtual int GetVertexIndex(IVertex vertex)
        {
            throw new NotImplementedException();
        }
        public virtual IVertex GetIVertexFromIndex(int index)
        {
            throw new NotImplementedException();
        }
        public virtual Dictionary<IVertex, double> CalculateProportion(ICollection<IVertex> seedVertices, double distance)
        {
            throw new NotImplementedException();
        }
        public virtual ICollection<ISolidBody> ConvertToCAD(List<IFace> faces, ITracker tracker, IProgressTrackerTask progressTracker, [MarshalAs(UnmanagedType.U1)] bool stitch)
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}

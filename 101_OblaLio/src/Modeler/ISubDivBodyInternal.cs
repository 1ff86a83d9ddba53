namespace OblaLio.Modeler
{
using System.Collections.Generic;
using System.IO;
using OblaLio.Geometry;


	/// <summary>
	/// Extended SubD CAD interface used for the advanced features above what is needed for an interchange since this
	/// complex object does not read across modelers.</summary>
	public interface  ISubDivBodyInternal : ISolidBodyInternal
	{
		/// <summary>
		/// Get a wireframe transformation of the body.  This swaps vertices and faces to get the control cage.</summary>
		/// <param name="faces">Faces to limit rendering to, or null for all.</param>
		/// <param name="tessellationInfo">Setting for</param>
		/// <returns>Body rendering</returns>
		IBodyRendering GetControlCageRendering(ICollection<IFace> faces, TessellationInfo tessellationInfo);

		/// <summary>
		/// Move coarse mesh vertices to the control cage</summary>
		/// <param name="vertices">collection of vertices to move, may be empty but can not be null</param>
		/// <param name="trans">transformation matrix to apply to the control cage. Without an active tracker this
		/// will not preserve groups.</param>
		/// <param name="tracker">if non-null, creates animated topology for body groups</param>
		/// <returns>true for success</returns>
		bool TransformVertices(ICollection<IVertex> vertices, Matrix trans, ITracker tracker);

		/// <summary>
		/// Move all of the vertices specified by offsetDistance in the direction indicated by the normed sum
		/// of the active face normals as weighted by the active edges.</summary>
		/// <param name="vertices">Vertices to move</param>
		/// <param name="offsetDistance">Distance to move</param>
		/// <param name="tracker">if non-null, tracks group changes for animated topology</param>
		/// <returns>true for success</returns>
		bool TransformVertices(ICollection<IVertex> vertices, double offsetDistance, ITracker tracker);

		/// <summary>
		/// Direct control over a set of control cage points</summary>
		/// <remarks>This matches the modeler concepts used in advanced 3d operations and animated
		/// topology. In particular it allows moving a subdivision body in different ways as an
		/// animated topology. Additionally source objects may be updated through a tracker.</remarks>
		bool TransformVertices(IDictionary<IVertex, Point3D> vertexToPosDic, ITracker tracker);

		/// <summary>
		/// Set the visual breakpoint to render a TVertexControlCageCollection for the next body to be
		/// rendered.</summary>
		/// <param name="vb">VisualBreakpoint to trigger on</param>
        void ShowControlCage(VisualBreakpoint vb);

		/// <summary>
		/// Get all points on the control cage for debugging purposes</summary>
		Vector3f[] GetControlCage();

		/// <summary>
		/// Merge faces with no holes, may be Interactively called without a tracker</summary>
		/// <param name="faces">faces to bridge</param>
		/// <param name="tracker">allows groups to be maintained, may be null</param>
		bool Bridge(List<IFace> faces, ITracker tracker);

		/// <summary>
		/// Create a hole between faces sharing edges indicated by two selected parallel edges</summary>
		/// <param name="ed1">parallel edge in one face</param>
		/// <param name="ed2">parallel edge in another face</param>
		/// <param name="tracker">A tracker to preserve smooth triples.</param>
		bool Bridge(IEdge ed1, IEdge ed2, ITracker tracker);

		/// <summary>
		/// Split the faces that this edge shares [coarse mesh data corresponding to the edge]
		/// </summary>
		/// <param name="edge">SubDiv edge</param>
		/// <param name="tracker">A tracker to preserve smooth triples.</param>
		bool Split(IEdge edge, ITracker tracker);

		/// <summary>
		/// Subdivide the coarse edges, adding additional centers to faces and interpolating facets
		/// before applying tangent averaging smoothing between facets and faces</summary>
		/// <param name="tracker">A tracker to preserve smooth triples.</param>
		bool SubDivide(ITracker tracker);

		/// <summary>
		/// "Move each face along the normal direction computed as the average
		/// plane of the all incident coarse cage faces</summary>
		/// <param name="dist">in mils</param>
		/// <param name="tracker">A tracker to preserve smooth triples.</param>
		bool Extrude(List<IFace> faces, double dist, ITracker tracker);

		/// <summary>
		/// Extrude by a user specified distance the edges along the normal direction
		/// the direction is computed as the average cross product for all incident coarse cage faces
		/// </summary>
		/// <param name="dist">Distance to extrude the edges (in the same units as the body coordinates)</param>
		/// <param name="tracker">A tracker to preserve smooth triples</param>
		bool Extrude(ICollection<IEdge> edges, double dist, ITracker tracker);

		/// <summary>
		/// "Salient smoothing feature that is also selectively applied
		/// to either all faces or just the incident faces [coarse data + sub data]
		/// </summary>
		/// <param name="creaseFactor">on a scale from 0..1 slider amount</param>
		/// <param name="tracker">A tracker to preserve smooth triples.</param>
		bool CreaseEdges(ICollection<IEdge> edges, int creaseFactor, ITracker tracker);

		/// <summary>
		/// Crease an edge without attempting to do a "more" operation.  Less than the inputs from the more operation
		/// will not return true for EdgeGroup.HasFaceInternalCrease, so in this way a smooth smoother then a crease,
		/// can be performed</summary>
		/// <param name="edges">edges to crease</param>
		/// <param name="creaseFactor">from [0..1]</param>
		bool CreaseEdgesInPlace(ICollection<IEdge> edges, int creaseFactor);

		/// <summary>
		/// Crease an edge without attempting to do a "more" operation.  Less than the inputs from the more operation
		/// will not return true for EdgeGroup.HasFaceInternalCrease, so in this way a smooth smoother then a crease,
		/// can be performed</summary>
		/// <param name="vertices">edges to crease</param>
		/// <param name="creaseFactor">from [0..1]</param>
		bool CreaseVerticesInPlace(ICollection<IVertex> vertices, int creaseFactor);

		/// <summary>
		/// Similar to other interactive functions but working with animated topology</summary>
		/// <param name="edges">edges to bridge, typically from EdgeSelection</param>
		List<IFace> BridgeInPlace(ICollection<IEdge> edges);

		/// <summary>
		/// Create a bridge using a set of faces (such as the FaceSelection object) and
		/// return the set of newly created faces.
		/// </summary>
		List<IFace> BridgeInPlace(ICollection<IFace> faces);

		/// <summary>
		/// Combine two meshes if they are disjoint but do not create a connection.
		/// Suitable for connecting objects to others in an interactive fashion.
		/// </summary>
      bool CombineDisjointInPlace(ICollection<ISolidBody> otherBodies);

		/// <summary>
		/// Adjust the crease strength of the selected edges</summary>
		/// <param name="edges">edges to modify, can be null for all edges</param>
		/// <param name="more">if true increase crease strength by one level, else decrease</param>
		/// <param name="tracker">if non-null, records animated topology change</param>
		bool CreaseEdges(ICollection<IEdge> edges, bool more, ITracker tracker);

		/// <summary>
		/// Adjust the crease strength of the selected vertices</summary>
		/// <param name="vertices">edges to modify, can be null for all edges</param>
		/// <param name="more">if true increase crease strength by one level, else decrease</param>
		/// <param name="tracker">if non-null, records animated topology change</param>
		bool CreaseVertices(ICollection<IVertex> vertices, bool more, ITracker tracker);

		/// <summary>
		/// Adjust the crease strength of the specified vertices
		/// </summary>
		/// <param name="vertices">vertices to crease</param>
		/// <param name="creaseFactor">normalized crease strength [0..1]</param>
		/// <param name="tracker">NULL unless interactive and preserving animated topology</param>
		bool CreaseVertices(ICollection<IVertex> vertices, int creaseFactor, ITracker tracker);

		/// <summary>
		/// Get the visual breakpoint style</summary>
		/// <returns>Current SubDivDisplayStyle</returns>
		SubDivDisplayStyle GetDisplayStyle();

		/// <summary>
		/// Set the display style for the next ShowControlCage call
		/// </summary>
		void SetDisplayStyle(SubDivDisplayStyle subDivDisplayStyle);

        /// <summary>
        /// Intermediate function when creating a SubDiv body from a mesh.
        /// </summary>
        void CreateSubDivFromMeshAddSingularities(ICollection<int> triangleIndices, ITracker tracker);

        /// <summary>
        /// Intermediate function when creating a SubDiv body from a mesh.
        /// </summary>
        void CreateSubDivFromMeshFinalize(ITracker tracker, bool preferTjunctions, double tol);

        /// <summary>
        /// Writes the control cage data to a file; the Stream overload writes the same data to a
        /// stream.
        /// </summary>
        void SaveCageData(string filename);

        void SaveCageData(Stream stream);

        /// <summary>
        /// Writes the cage in the VTK file format.
        /// </summary>
        void SaveCageDataAsVTK(string filename);

        /// <summary>
        /// Returns the triangle indices marked as singular, presumably those added with
        /// CreateSubDivFromMeshAddSingularities.
        /// </summary>
        HashSet<int> GetSingularityTriangleIndices();

        /// <summary>
        /// Smooth a control cage to fit onto a facet body
        /// </summary>
      bool FitToMesh(IFacetBody facetBody, double fitTolerance, ITracker tracker, IProgressTrackerTask progressTracker, string message);

      /// <summary>
      /// Laplacian smoothing of the body against the facet body.
      /// </summary>
      bool SubDLaplace(IFacetBody facetBody, ITracker tracker);

      /// <summary>
      /// t0 and t1 give the positions on ed0 and ed1 where the new split edge starts and ends.
      /// </summary>
      bool SplitFace(IEdge ed0, double t0, IEdge ed1, double t1, ITracker tracker);

      /// <summary>
      /// symmetryPlane is passed by reference so the plane found can be returned.
      /// </summary>
      bool HasSymmetry(ref IPlane symmetryPlane);
      bool SetSymmetry(IPlane symmetryPlane);

      /// <summary>
      /// Results are reported through the tracker.
      /// </summary>
      bool RemoveSymmetry(ITracker tracker);

      /// <summary>
      /// Collapse selected edges
      /// </summary>
      /// <returns>
      /// true if at least one of the selected edge is collapsed
      /// </returns>
      bool CollapseEdges(System.Collections.Generic.ICollection<IEdge> edges, ITracker tracker);
	  }
}

/*
 * Static script helpers that remesh, displace and inspect meshes, each starting from an
 * IDesignMesh or IMesh and reading its triangle data through the MeshDisplay that
 * GraphicsSceneContext holds for it. Remesh and Offset copy that connected mesh into a temporary
 * modeler body, rework it there, and read the result back as a new scene mesh. The displacement
 * helpers create or draw vertex displacement aspects. The Find methods compute per-vertex or
 * per-edge measures and draw the flagged items with a VisualBreakpoint. The methods share no state
 * and need no call order; when a mesh has no display, most of them do nothing and return their
 * input.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using OblaLio.Api.V23.Scripting.Selection;
using OblaLio.UserInterface;
using OblaLio.Commands;
using OblaLio.Collections;
using OblaLio.Modeler;
using Vector = OblaLio.Api.V23.Geometry.Vector;

namespace OblaLio.Api.V23.Scripting.Internal
{
	/// <summary>
	/// Custom methods.  Place all your custom methods in the file to have them available via python.
	/// </summary>
	public static partial class CustomMethods
	{
		/// <summary>
		/// Remeshes.
		/// </summary>
		/// <param name="designMeshes">The meshes you plan to remesh.</param>
		public static void Remesh(IDesignMesh[] designMeshes) {
			// The tracker is sized to the number of meshes, and disposing it at the end of the
			// using block closes it even if a mesh throws.
			using (ProgressTrackerTask task = new ProgressTrackerTask("Remesh", designMeshes.Length, ProgressTrackerTask.Options.PopupNoDelay)) {
				for (int i = 0; i < designMeshes.Length; ++i) {
					// Unwrap turns the scripting wrapper into the modeler's IMesh, whose display
					// and parent the rest of the loop uses.
					IMesh theMesh = DesignMeshGeneral.Unwrap("mesh", designMeshes[i]);
					MeshDisplay md = GraphicsSceneContext.GetMeshDisplay(theMesh);
					double tol = 0.00001;
					// A mesh without a display, connected mesh or face ranges is skipped and left
					// visible, but its progress step still runs.
					if (md != null && md.ConnectedMesh != null && md.ConnectedMesh.FaceRanges != null) {
						int[] ranges = md.ConnectedMesh.FaceRanges;
						int facetCount = md.ConnectedMesh.FaceCount();
						ConnectedMesh originalCM = md.ConnectedMesh;
						// Each entry is the remeshed result of one face range, kept in range order
						// so they can be stitched back together afterwards.
						List<ConnectedMesh> partitionedFaceRanges = new List<ConnectedMesh>(ranges.Length);

						// The model exists only for this mesh; every temporary body is created in
						// it and released before the stitch.
						using (IMeshModel model = DefaultModeler.MeshModeler.CreateModel()) {
							for (int j = 0; j < ranges.Length; ++j) {
								// Each entry of FaceRanges is the first facet index of its range,
								// so a range ends where the next one starts and the last runs to
								// the facet count. For ranges {0, 4, 10} and 15 facets the sizes
								// are 4, 6 and 5.
								int rangeSize = (j == ranges.Length - 1) ? facetCount - ranges[j] : ranges[j + 1] - ranges[j];
								int[] rangedFaceIndices = new int[rangeSize];

								for (int k = 0; k < rangeSize; ++k)
									rangedFaceIndices[k] = ranges[j] + k;

								// An empty range gives no facets to copy, so it adds nothing to
								// the partition list.
								if (rangeSize == 0)
									continue;

								// CopyFacets gives a standalone mesh of just this range, so each
								// range is remeshed on its own and range boundaries survive the
								// remesh.
								ConnectedMesh cm = originalCM.CopyFacets(rangedFaceIndices);
								using (IMeshBody mb = MeshBodyHelper.CreateMeshBodyFromConnectedMesh(model, cm, OblaLio.Geometry.Matrix.Identity)) {
									// IncubatorOptions.UseNewRemesh picks between the two remesh
									// entry points; both get the same fixed tol of 0.00001 as
									// their second argument.
									if (IncubatorOptions.UseNewRemesh)
										mb.Remesh(-1, tol, -1, null, true, 0, false, false, true, null);
									else
										mb.RemeshOld(-1, tol, -1, false, true, 0, false, false, true, null);
									float[] positions;
									int[] indices;
									// The remeshed body is read back as flat arrays, vertex
									// positions and facet vertex indices, in the body's own
									// coordinates, because the body was built with the identity
									// matrix.
									mb.GetMesh(out positions, out indices, false);

									// A range that yields no mesh data is left out, so the list
									// can hold fewer entries than there are ranges.
									if (positions != null && indices != null)
										partitionedFaceRanges.Add(ConnectedMesh.Create(positions, indices, null));
								}
							}
						}

						// The first remeshed range acts as the base, and it is taken out of the
						// list so it is not stitched to itself.
						ConnectedMesh stitchedMesh = partitionedFaceRanges[0];
						partitionedFaceRanges.RemoveAt(0);
						// Stitch joins the remaining ranges onto the base along their shared
						// boundaries, giving one connected mesh again.
						stitchedMesh = stitchedMesh.Stitch(partitionedFaceRanges, null);
						// The stitched result becomes a new mesh beside the original, under the
						// same parent.
						GraphicsSceneContext.CreateMesh(theMesh.Parent, stitchedMesh, null);
						// The original is hidden, not deleted, so it stays in the document next to
						// its remeshed copy.
						AppearanceHelper.SetVisible(theMesh, false);
					}

					// The progress step runs once per mesh, so the tracker sized to
					// designMeshes.Length advances one step for each mesh.
					task.Step();
				}
			}
		}

		/// <summary>
		/// Creates a vertex displacement aspect for the list of vectors.  It appends it to the evaluation automatically.
		/// </summary>
		/// <param name="originalMesh">The original mesh is how we will find the vertex displacement aspect on it again.</param>
		/// <param name="displacements">The displacements will give you vectors to displace.</param>
		public static void SetupVertexDisplacement(this IEvaluation originalMesh, Vector[] displacements)
		{
			bool success = true;
			// The scripting vectors are unwrapped into an array of geometry vectors, which the
			// loop below then fills in place.
			OblaLio.Geometry.Vector[] geomDisplacements = CollectionHelper.ToArray(Vector.Unwrap("vectors", displacements));
			for (int i = 0; i < displacements.Length; ++i)
			{
				// Each entry is rebuilt from the scripting vector's X, Y and Z, so the array holds
				// fresh geometry vectors in the input order.
				geomDisplacements[i] = new OblaLio.Geometry.Vector(displacements[i].X, displacements[i].Y, displacements[i].Z);
			}
			if (success)
			{
				// Create attaches the aspect to originalMesh, where ShowVertexDisplacement later
				// finds it as a child.
				VertexDisplacementAspect.Create(originalMesh, geomDisplacements);
			}
		}

		/// <summary>
		/// Creates a vertex displacement aspect for the list of vectors.  It appends it to the evaluation automatically.
		/// </summary>
		/// <param name="originalMesh">The original mesh is how we will find the vertex displacement aspect on it again.</param>
		/// <param name="mdWarped">The final mesh that the original mesh will transform into.</param>
		public static void SetupVertexDisplacement(this IEvaluation originalMesh, MeshDisplay mdWarped)
		{
			bool success = true;
			// The as cast gives null for an evaluation that is not an IMesh.
			MeshDisplay md = GraphicsSceneContext.GetMeshDisplay(originalMesh as IMesh);

			// Displacements are taken vertex by vertex, so both meshes need the same vertex count;
			// if they differ, or either display is missing, no aspect is made.
			if (md != null && md.ConnectedMesh != null && mdWarped != null && mdWarped.ConnectedMesh != null &&
				md.ConnectedMesh.VertexCount() == mdWarped.ConnectedMesh.VertexCount())
			{
				ConnectedMesh cmOriginal = md.ConnectedMesh;
				ConnectedMesh cmWarped = mdWarped.ConnectedMesh;
				OblaLio.Geometry.Vector[] displacements = new OblaLio.Geometry.Vector[cmOriginal.VertexCount()];
				for (int i = 0; i < cmOriginal.VertexCount(); ++i)
				{
					// Each displacement is the warped position minus the original one, so the two
					// meshes must also list their vertices in the same order. Original (1,0,0) and
					// warped (1,2,0) give (0,2,0).
					displacements[i] = cmWarped.Vertices[i].Position - cmOriginal.Vertices[i].Position;
				}
				if (success)
				{
					VertexDisplacementAspect.Create(originalMesh, displacements);
				}
			}
		}

		/// <summary>
		/// Show the vertex displacement aspect attached to the design mesh and show the end
		/// location of the displacement.
		/// </summary>
		public static void ShowVertexDisplacement(IDesignMesh designMesh)
		{
			IMesh originalMesh = DesignMeshGeneral.Unwrap("designMesh", designMesh);
			// Only aspects that are direct children of the mesh are found, and only the first of
			// them is drawn.
			IList<IVertexDisplacementAspect> aspects = originalMesh.GetChildren<IVertexDisplacementAspect>();

			if (aspects != null && 0 < aspects.Count)
			{
				MeshDisplay md = GraphicsSceneContext.GetMeshDisplay(originalMesh);

				if (md != null && md.ConnectedMesh != null)
				{
					using (VisualBreakpoint breakpoint = new VisualBreakpoint(true))
					{
						// The breakpoint shows the segments added inside the using block;
						// disposing it at the end of the block ends the display.
						OblaLio.Geometry.Vector[] vectors = aspects.First().DisplacementArray;

						// A mesh-vertex aspect stores one vector per mesh vertex, so each vector
						// is drawn in red from its vertex. This relies on the array being at least
						// as long as the vertex count.
						if (aspects.First().IsMeshVertexDisplacement)
						{
							for (int i = 0; i < md.ConnectedMesh.VertexCount(); ++i)
							{
								breakpoint.Add(md.ConnectedMesh.Vertices[i].Position, md.ConnectedMesh.Vertices[i].Position + vectors[i], Color.Red);
							}
						}
						else
						{
							// Otherwise the aspect has its own start points, and the vectors are
							// drawn in blue from them only when the two arrays have the same
							// length.
							OblaLio.Geometry.Point3D[]
							originalPoints = aspects.First().DisplacementLocationArray;

							if (originalPoints.Length == vectors.Length)
							{
								for (int i = 0; i < originalPoints.Length; ++i)
								{
									breakpoint.Add(originalPoints[i], originalPoints[i] + vectors[i], Color.Blue);
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Breakup all intersecting parts into separate pieces
		/// </summary>
		public static void SeparateIntersectingComponents(IMesh masterMesh, IMesh originalMesh)
		{
			// The display and its connected mesh are used without null checks, so this method
			// needs a mesh that has a display.
			MeshDisplay md = GraphicsSceneContext.GetMeshDisplay(masterMesh);
			ConnectedMesh cm = md.ConnectedMesh;

			// Each collection is one group of facet indices returned by
			// SeparateNonManifoldForApollo, and each group becomes its own mesh.
			foreach (ICollection<int> collection in cm.SeparateNonManifoldForApollo())
			{
				ConnectedMesh cm2 = cm.CopyFacets(collection.ToArray());
				// The piece is placed under the master mesh's parent, with originalMesh passed as
				// the third argument.
				GraphicsSceneContext.CreateMesh(masterMesh.Parent, cm2, originalMesh);
			}
		}

		/// <summary>
		/// Remesh the mesh with the given selections and create a new mesh from the result
		/// </summary>
		/// <param name="inputMesh"></param>
		/// <param name="selections"></param>
		/// <param name="edgeLength"></param>
		public static IDesignMesh Offset(IDesignMesh inputMesh, IList<Scripting.Selection.ISelection> selections, double edgeLength)
		{
			IMesh translatedMesh = DocObjectGeneral.Unwrap("designMesh", inputMesh) as IMesh;
			IMesh translatedMaster = translatedMesh.GetMaster<IMesh>();
			// The body is built in world coordinates; for an occurrence, the transform from its
			// master is multiplied on the right of MasterTransform.
			OblaLio.Geometry.Matrix worldTransformation = translatedMesh.MasterTransform;
			int[][] newSelections;

			if (translatedMesh is Occurrence)
			{
				IMeshOcc mo = translatedMesh as IMeshOcc;
				worldTransformation = worldTransformation * mo.TransformFromMaster;
			}

			MeshDisplay md = GraphicsSceneContext.GetMeshDisplay(translatedMesh);

			if (md != null && md.ConnectedMesh != null)
			{
				ConnectedMesh cm = md.ConnectedMesh;
                float[] positions = null;
                int[] indices = null;

				using (IMeshModel model = DefaultModeler.MeshModeler.CreateModel())
				using (IMeshBody body = MeshBodyHelper.CreateMeshBodyFromConnectedMesh(model, cm, worldTransformation))
				{
					IList<IMeshSelection> meshSelections = new List<IMeshSelection>();

					// Each script selection becomes a facet selection on the body, in the order
					// the selections are given.
					for (int selectionIterator = 0; selectionIterator < selections.Count; ++selectionIterator)
					{
						IList<int> facetIds;
						// GetFacetIds gathers the facet indices that the selection's evaluations
						// refer to.
						MorphHelper.GetFacetIds(selections[selectionIterator].GetEvaluations(), out facetIds);
						IMeshSelection meshSelection = model.CreateSelection(body, CollectionHelper.ToArray(facetIds));
						meshSelections.Add(meshSelection);
					}

				    // The selections and edgeLength are passed to the body's Remesh. Unlike Remesh
				    // above, no tolerance is given here.
				    body.Remesh(-1, -1, edgeLength, meshSelections, false, -1, false, false, true, null);
					body.GetMesh(out positions, out indices, false);
					// MapSelections converts the selections to facet index arrays on the remeshed
					// body, stored in newSelections.
					body.MapSelections(meshSelections, out newSelections, false);
				}

				ConnectedMesh newCM = ConnectedMesh.Create(positions, indices, null);
				// The new mesh goes under the master's parent and takes the same world
				// transformation that was used to build the body.
				IMesh newDesignMesh = GraphicsSceneContext.CreateMesh(translatedMaster.Parent, newCM, worldTransformation);

				if (translatedMesh is Occurrence)
				{
					// For an occurrence, the caller gets the matching occurrence of the new mesh
					// rather than the new mesh itself.
					newDesignMesh = Occurrence.GetEquivalentOccurrence(translatedMesh, newDesignMesh);
				}
				
				return DesignMeshGeneral.Wrap(newDesignMesh);
			}

			// Without a display nothing is remeshed, and the input mesh is returned as it is.
			return inputMesh;
		}

        /// <summary>
        /// Computes the angle deficiency of a single vertex by index and stores it in the value
        /// parameter. The method returns designMesh unchanged and draws nothing.
        /// </summary>
        public static IDesignMesh FindInvalidVertices(IDesignMesh designMesh, double value, int vertexIndex)
        {
            IMesh translatedMesh = DocObjectGeneral.Unwrap("designMesh", designMesh) as IMesh;
            IMesh translatedMaster = translatedMesh.GetMaster<IMesh>();
            OblaLio.Geometry.Matrix worldTransformation = translatedMesh.MasterTransform;

            if (translatedMesh is Occurrence)
            {
                IMeshOcc mo = translatedMesh as IMeshOcc;
                worldTransformation = worldTransformation * mo.TransformFromMaster;
            }

            MeshDisplay md = GraphicsSceneContext.GetMeshDisplay(translatedMesh);

            if (md != null && md.ConnectedMesh != null)
            {
                ConnectedMesh cm = md.ConnectedMesh;
                // The true argument is passed through to ComputeVertexAngleDeficiencies; it is the
                // same flag that the all-vertex overload below uses.
                value = cm.ComputeVertexAngleDeficiencies(vertexIndex, true);
            }

            return designMesh;
        }
        /// <summary>
        /// Flags vertices whose angle deficiency exceeds tol in size and whose neighbours all share
        /// that, then draws them as points coloured by sign, red for positive and blue for
        /// negative. The mesh is returned unchanged.
        /// </summary>
        public static IDesignMesh FindInvalidVertices(IDesignMesh designMesh, double tol)
        {
            IMesh translatedMesh = DocObjectGeneral.Unwrap("designMesh", designMesh) as IMesh;
            IMesh translatedMaster = translatedMesh.GetMaster<IMesh>();
            OblaLio.Geometry.Matrix worldTransformation = translatedMesh.MasterTransform;

            if (translatedMesh is Occurrence)
            {
                IMeshOcc mo = translatedMesh as IMeshOcc;
                worldTransformation = worldTransformation * mo.TransformFromMaster;
            }

            MeshDisplay md = GraphicsSceneContext.GetMeshDisplay(translatedMesh);

            if (md != null && md.ConnectedMesh != null)
            {
                ConnectedMesh cm = md.ConnectedMesh;
                // There is one deficiency slot per vertex, indexed like cm.Vertices, so the
                // results can be read back by vertex index.
                double[] deficiencies = new double[cm.VertexCount()];
                cm.ComputeVertexAngleDeficiencies(deficiencies, null, true);

                List<int> indices = new List<int>();
                for (int iter = 0; iter < cm.VertexCount(); ++iter)
                {
                    int[] indexArray = cm.Vertices[iter].Edges;
                    // A vertex within tol of zero is never flagged, whatever its neighbours are.
                    if (Math.Abs(deficiencies[iter]) > tol)
                    {
                        bool isInvalid = true;
                        for (int edgeIter = 0; edgeIter < indexArray.Length; ++edgeIter)
                        {
                            // The neighbour is whichever end of the edge is not this vertex.
                            int otherEdgeIndex = cm.Edges[indexArray[edgeIter]].Start == iter ? cm.Edges[indexArray[edgeIter]].End : cm.Edges[indexArray[edgeIter]].Start;
                            // One neighbour that is near zero, or has the opposite sign, clears
                            // the vertex. With tol 0.05, a vertex at 0.2 with neighbours 0.1 and
                            // 0.3 is flagged, but a neighbour at -0.1 clears it.
                            if (Math.Abs(deficiencies[otherEdgeIndex]) < tol || (deficiencies[otherEdgeIndex] * deficiencies[iter] < 0))
                            {
                                isInvalid = false;
                                break;
                            }
                        }

                        if (isInvalid)
                            indices.Add(iter);
                    }
                }

                // A breakpoint is opened only when something was flagged, so nothing is drawn for
                // a clean mesh.
                if (indices.Count > 0)
                {
                    using (VisualBreakpoint breakpoint = new VisualBreakpoint(true))
                    {
                        List<Vector4f> positiveList = new List<Vector4f>();
                        List<Vector4f> negativeList = new List<Vector4f>();
                        for (int iter = 0; iter < indices.Count; ++iter)
                        {
                            OblaLio.Geometry.Point3D pt = cm.Vertices[indices[iter]].Position;
                            // Positive and negative deficiencies go into separate lists so each
                            // list can be drawn in a single call with its own colour.
                            if (deficiencies[indices[iter]] > 0)
                            {
                                positiveList.Add(new Vector4f(pt.X, pt.Y, pt.Z, -5.0));
                            }
                            else
                            {
                                negativeList.Add(new Vector4f(pt.X, pt.Y, pt.Z, -5.0));
                            }
                        }

                        if (positiveList.Count > 0)
                        {
                            breakpoint.AddPoints(positiveList.ToArray(), -5.0, Color.Red);
                        }

                        if (negativeList.Count > 0)
                        {
                            breakpoint.AddPoints(negativeList.ToArray(), -5.0, Color.Blue);
                        }
                    }
                }
            }

            return designMesh;
        }

        /// <summary>
        /// Flags vertices where one incident edge bends sharply while another incident edge is
        /// nearly flat. For each one it draws a cross centred on the vertex, in red shades for
        /// positive curvature and blue for negative.
        /// </summary>
        public static IMesh FindInvalidVerticesViaEdgeCurvature(IMesh original, double maxCurvatureRadius, double threshold)
        {
            MeshDisplay md = GraphicsSceneContext.GetMeshDisplay(original);

            if (md != null && md.ConnectedMesh != null)
            {
                ConnectedMesh cm = md.ConnectedMesh;
                double[] edgeCurvatures = new double[cm.EdgeCount()];
                cm.ComputeEdgeCurvatures(edgeCurvatures, null);

                // Now I need to flag the vertices that have this weird behavior.
                List<int> vertexIndices = new List<int>();
                List<int> controllingEdgeIndices = new List<int>();
                // A curvature above 1/maxCurvatureRadius means a bending radius below
                // maxCurvatureRadius; a radius of 5 gives a cutoff of 0.2.
                double curvatureHeuristic = 1.0 / maxCurvatureRadius;
                for (int iter = 0; iter < cm.VertexCount(); ++iter)
                {
                    int[] indexArray = cm.Vertices[iter].Edges;
                    // I need to go find the smallest absolute value curvature value.
                    double maxCurvature = 0.0;
                    double minCurvature = double.MaxValue;
                    int maxCurvatureIndex = -1;
                    int minCurvatureIndex = -1;
                    for (int edgeIter = 0; edgeIter < indexArray.Length; ++edgeIter)
                    {
                        // The minimum and maximum are both taken over absolute values, so the sign
                        // of an edge's curvature plays no part in flagging.
                        if (Math.Abs(edgeCurvatures[indexArray[edgeIter]]) < minCurvature)
                        {
                            minCurvature = Math.Abs(edgeCurvatures[indexArray[edgeIter]]);
                            minCurvatureIndex = indexArray[edgeIter];
                        }

                        if (Math.Abs(edgeCurvatures[indexArray[edgeIter]]) > maxCurvature)
                        {
                            maxCurvature = Math.Abs(edgeCurvatures[indexArray[edgeIter]]);
                            maxCurvatureIndex = indexArray[edgeIter];
                        }
                    }

                    // A vertex with no incident edges keeps a maximum of 0 and so does not pass
                    // this test for a positive cutoff.
                    if (maxCurvature > curvatureHeuristic)
                    {
                        // The ratio compares the flattest incident edge with the sharpest.
                        // Curvatures 0.5 and -0.05 give 0.05 / 0.5 = 0.1, which is flagged when
                        // threshold is 0.2.
                        if ((minCurvature / maxCurvature) < threshold)
                        {
                            vertexIndices.Add(iter);
                            // The drawn edge is the one with the larger absolute curvature, which
                            // is the maximum edge unless the two tie. The two lists are filled
                            // together, so entry i of one matches entry i of the other.
                            controllingEdgeIndices.Add((Math.Abs(edgeCurvatures[maxCurvatureIndex]) > Math.Abs(edgeCurvatures[minCurvatureIndex])) ? maxCurvatureIndex : minCurvatureIndex);
                        }
                    }
                }

                if (vertexIndices.Count > 0)
                {
                    using (VisualBreakpoint breakpoint = new VisualBreakpoint(true))
                    {
                        for (int iter = 0; iter < controllingEdgeIndices.Count; ++iter)
                        {
                            ConnectedMeshEdge theEdge = cm.Edges[controllingEdgeIndices[iter]];
                            // The edge is turned so that theStart is the flagged vertex and theEnd
                            // is its neighbour.
                            int theStart = (theEdge.Start == vertexIndices[iter]) ? theEdge.Start : theEdge.End;
                            int theEnd = (theEdge.Start == vertexIndices[iter]) ? theEdge.End : theEdge.Start;

                            // Find the normal at the current vertex.
                            // Then project the point onto the perpendicular bisector,
                            // and then cross the normal with the chord to get the vector to the other arc end points.

                            OblaLio.Geometry.Vector normal = cm.VertexNormal(vertexIndices[iter]);
                            OblaLio.Geometry.Point3D pt1 = cm.Vertices[theStart].Position;
                            OblaLio.Geometry.Point3D pt2 = cm.Vertices[theEnd].Position;
                            OblaLio.Geometry.Vector chord = pt2 - pt1;
                            // This subtracts the normal times its dot product with the chord, so
                            // the vector is the chord with its normal component removed.
                            OblaLio.Geometry.Vector midPoint = (pt2 - (normal * OblaLio.Geometry.Vector.Dot(normal, chord))) - pt1;
                            // Crossing the normal with the tangent chord gives a direction in the
                            // tangent plane at right angles to the chord.
                            OblaLio.Geometry.Vector middleOffset = OblaLio.Geometry.Vector.Cross(normal, midPoint);
                            middleOffset = middleOffset / middleOffset.Magnitude;
                            // Now I scale this middle offset by 1/2 the perpendicular projection.
                            middleOffset = middleOffset * midPoint.Magnitude / 2;

                            OblaLio.Geometry.Point3D pt3 = pt1 + middleOffset;
                            OblaLio.Geometry.Point3D pt4 = pt1 - middleOffset;

                            // Both chord points are taken from the original pt1, because pt2 is
                            // assigned before pt1 changes. A projected chord of length 2 thus
                            // gives a segment from one unit behind the vertex to one unit ahead of
                            // it.
                            pt2 = pt1 + midPoint / 2.0;
                            pt1 = pt1 - midPoint / 2.0;

                            // Colour follows the signed curvature of the controlling edge, not the
                            // absolute values used when flagging.
                            if(edgeCurvatures[ controllingEdgeIndices[iter]] > 0.0)
                            {
                                breakpoint.Add(pt1, pt2, Color.DarkRed, -3f);
                                breakpoint.Add(pt3, pt4, Color.Red, -3f);
                            }
                            else
                            {
                                breakpoint.Add(pt1, pt2, Color.DarkBlue, -3f);
                                breakpoint.Add(pt3, pt4, Color.Blue, -3f);
                            }
                            
                        }
                    }
                }
            }

            return original;
        }

        /// <summary>
        /// Draws in red every edge no longer than the fraction value of the longest feature edge.
        /// For value 0.1 and a longest feature edge of 20, edges of length 2 or less are drawn. The
        /// mesh is returned unchanged.
        /// </summary>
        public static IDesignMesh FindShortEdges(IDesignMesh inputMesh, double value)
        {
            IMesh translatedMesh = DocObjectGeneral.Unwrap("designMesh", inputMesh) as IMesh;
            IMesh translatedMaster = translatedMesh.GetMaster<IMesh>();
            OblaLio.Geometry.Matrix worldTransformation = translatedMesh.MasterTransform;

            if (translatedMesh is Occurrence)
            {
                IMeshOcc mo = translatedMesh as IMeshOcc;
                worldTransformation = worldTransformation * mo.TransformFromMaster;
            }

            MeshDisplay md = GraphicsSceneContext.GetMeshDisplay(translatedMesh);

            if (md != null && md.ConnectedMesh != null)
            {
                ConnectedMesh cm = md.ConnectedMesh;
                ConnectedMesh.VertexList verts = cm.Vertices;
                double[] edgeLengths = new double[cm.EdgeCount()];
                cm.ComputeEdgeLengths(edgeLengths, null);
                // Only feature edges can set maxLength; if none are found it stays 0, and only
                // zero-length edges then count as short.
                double maxLength = 0.0;
                for (int iter = 0; iter < edgeLengths.Length; ++iter)
                {
					if (edgeLengths[iter] > maxLength)
					{
						// An edge that does not have exactly two adjacent facets counts as a
						// feature edge by default.
						bool featureEdge = true;
						int[] edgeAdjacentFaces = cm.FacetsAdjacentToEdge(iter, true);
						if (2 == edgeAdjacentFaces.Length)
						{
							OblaLio.Geometry.Point3D edgeMidPoint = cm.EdgeMidPoint(iter);
							// An edge with two facets counts as a feature edge when its midpoint
							// differs from either facet's centroid within StandardizePositionTol.
							featureEdge = (!MathUtilities.PointsAreSameWithinTol(edgeMidPoint, cm.FacetCentroid(edgeAdjacentFaces[0]), MathUtilities.StandardizePositionTol) ||
							   !MathUtilities.PointsAreSameWithinTol(edgeMidPoint, cm.FacetCentroid(edgeAdjacentFaces[1]), MathUtilities.StandardizePositionTol));
						}
						
						if (featureEdge)
							maxLength = edgeLengths[iter];
					}
                }

                // The short-edge test runs over all edges, feature or not, against this single
                // cutoff.
                double lengthHeuristic = value * maxLength;

                List<int> shortEdges = new List<int>();
                // Now check all small edges with respect to percent relative to max edge.
                for (int iter = 0; iter < edgeLengths.Length; ++iter)
                {
                    // An edge exactly at the cutoff counts as short.
                    if (edgeLengths[iter] > lengthHeuristic)
                        continue;

                    shortEdges.Add(iter);
                }

                if (shortEdges.Count > 0)
                {
                    using (VisualBreakpoint breakpoint = new VisualBreakpoint(true))
                    {
                        foreach (int index in shortEdges)
                        {
                            ConnectedMeshEdge cme = cm.Edges[index];
                            breakpoint.Add(verts[cme.Start].Position, verts[cme.End].Position, Color.Red, -3f);
                        }
                    }
                }
            }

            return inputMesh;
        }
        /// <summary>
        /// Splits the mesh into regions using an angle given in degrees, and stores each region as
        /// a persistent mesh point on the mesh. The mesh is returned so calls can be chained.
        /// </summary>
        public static IMesh AutoSegment(this IMesh theMesh, double angle)
        {
            // Degrees are converted to radians for AutoSegment, so an angle of 30 becomes π/6,
            // about 0.524.
            double angleInRadians = Math.PI / 180.0 * angle;
            List<List<int>> regions = new List<List<int>>();
            MeshDisplay md = GraphicsSceneContext.GetMeshDisplay(theMesh);
            // AutoSegment fills regions with one list of facet indices per region. The display is
            // used without a null check, so the mesh must have one.
            md.ConnectedMesh.AutoSegment(angleInRadians, regions);
            foreach (List<int> faces in regions)
            {
                // Each region's facets are wrapped in a MeshPoint on theMesh and made persistent,
                // one for each region.
                PersistentMeshPoint.Create(MeshPoint.Create(theMesh, faces.ToArray()));
            }
            return theMesh;
        }
	}
}

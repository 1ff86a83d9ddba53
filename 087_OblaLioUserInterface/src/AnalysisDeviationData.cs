/*
 * Computes and holds the results of a deviation analysis between a source and a target evaluation,
 * together with the settings and drawing data used to show it. Create picks one of three
 * computations from the runtime types of its inputs: a nominal body against any target, a mesh
 * against a nominal body, or a mesh against a mesh or a null target. Each computation samples the
 * source display's vertices and gets a signed distance and closest point per sample. It then sorts
 * the samples into positive, negative and in-tolerance groups, builds wire arrays, and builds a
 * new BodyDisplay whose texture U carries the normalized distance. SetData stores these results,
 * derives AbsDistance and calls UpdateTolerance, which shares the color range vector with the
 * ColorTransition property. Reset and Dispose release the displays this object owns.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Drawing;
using OblaLio.Geometry;
using OblaLio.Modeler;
using Point = OblaLio.Geometry.Point3D;

#endregion

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Represents the data required for a deviation analysis
    /// </summary>
    public class AnalysisDeviationData : IDisposable
    {
        /// <summary>
        /// Specifies the target IEvaluation provider for the deviation analysis
        /// </summary>
        public IEvaluation Target;

        /// <summary>
        /// Specifies the source IEvaluation provider for the deviation analysis
        /// </summary>
        public IEvaluation Source;

        /// <summary>
        /// Indicates whether the order of the source and target in the deviation data has been reversed
        /// </summary>
        public bool Reverse;

        /// <summary>
        /// Specifies the update state of the source used for this deviation analysis
        /// </summary>
        public ObjectId SourceUpdateState;

        /// <summary>
        /// Specifies the update state of the target used for this deviation analysis
        /// </summary>
        public ObjectId TargetUpdateState;

        /// <summary>
        /// Specifies the temporary body display post mesh smoothing
        /// </summary>
        public BodyDisplay TmpBodyDisplay;

        /// <summary>
        /// Indicates whether the graphics generated for a deviation are still valid
        /// </summary>
        public bool IsGraphicsValid;

        /// <summary>
        /// Specifies what result to output in terms of graphics
        /// </summary>
        public AnalysisDeviationGraphicsMode GraphicsMode;

        /// <summary>
        /// Specifies the diameter of the source for the most recent deviation data generated
        /// </summary>
        public double SourceDiameter;

        /// <summary>
        /// Specifies the body display used for the most recent deviation data generated
        /// </summary>
        public IBodyDisplay SourceDisplay;

        /// <summary>
        /// Specifies the target body display used for the most recent deviation data generated
        /// </summary>
        public IBodyDisplay TargetDisplay;

        /// <summary>
        /// Specifies what to sample on the IEvaluation input(s) for a deviation analysis
        /// </summary>
        public AnalysisDeviationSamplingMode SamplingMode;

        /// <summary>
        /// Specifies the approximate length of the samples in mm when doing edge sampling
        /// </summary>
        public double SamplingLength;

        /// <summary>
        /// Specifies the approximate percentage of the input diameter to use as the sample
        /// length when doing edge sampling
        /// </summary>
        public double SamplingPercentage;

        /// <summary>
        /// Threshold that the Create paths use to sort each sample distance as positive (above it),
        /// negative (below its negation) or in tolerance. The constructor gives it the same value
        /// as Tolerance. Assigning Tolerance later does not change it, so later changes to
        /// Tolerance move only the color band built by UpdateTolerance and leave the sample
        /// grouping as it is.
        /// </summary>
        public double tolerance;

        /// <summary>
        /// The maximum distance outside the target.
        /// </summary>
        public double NegDistance;

        /// <summary>
        /// The maximum distance inside the target.
        /// </summary>
        public double PosDistance;

        /// <summary>
        /// The minimum distance over the source.
        /// </summary>
        public double MinDistance;
        /// <summary>
        /// The maximum distance over the source.
        /// </summary>
        public double MaxDistance;
        /// <summary>
        /// The absolute value of the maximum distance inside or outside the target.
        /// </summary>
        public double AbsDistance;

        /// <summary>
        /// Gets or sets the threshold for the minimum/maximum in-tolerance region.
        /// </summary>
        public double Tolerance;

        /// <summary>
        /// The clearance distance.
        /// </summary>
        public double? ClearanceDistance;

        /// <summary>
        /// The clearance location of the source.
        /// </summary>
        public Point? ClearanceLoc1;

        /// <summary>
        /// The clearance location on the target.
        /// </summary>
        public Point? ClearanceLoc2;

        /// <summary>
        /// Gets or sets the negative color.
        /// </summary>
        public System.Drawing.Color NegColor;

        /// <summary>
        /// Gets or sets the positive color.
        /// </summary>
        public System.Drawing.Color PosColor;

        /// <summary>
        /// Gets or sets the equal color.
        /// </summary>
        public System.Drawing.Color EqlColor;

        /// <summary>
        /// Gets or sets a value indicating whether the target body will be visible.
        /// </summary>
        public bool ShowTarget;

        /// <summary>
        /// Gets or sets a value indicating whether the target body will be transparent.
        /// </summary>
        public bool TransparentTarget;

        /// <summary>
        /// Gets or sets a value indicating whether the sampling points will be shown.
        /// </summary>
        public bool ShowSamplingPoints;

        /// <summary>
        /// Display built by the last successful Create, whose per-vertex texture U holds (distance
        /// - MinDistance) / range. This object owns it: Reset disposes it and DisposeGraphics
        /// releases its graphics.
        /// </summary>
        internal BodyDisplay deviationDisplay;

        /// <summary>
        /// One entry per sampled source vertex, in the source's own space, because each Create path
        /// maps the target-space positions back with the inverted transform before storing them.
        /// </summary>
        internal DxWrapper.Vector3[] points;
        /// <summary>
        /// Line-list wires: every sample above tolerance adds two entries, the sample position and
        /// its closest point, so the length is twice the positive sample count. negWire follows the
        /// same layout for negative samples.
        /// </summary>
        internal DxWrapper.Vector3[] posWire;
        internal DxWrapper.Vector3[] negWire;
        /// <summary>
        /// Holds only the sample positions of in-tolerance samples, one entry each, because no
        /// closest-point segment is drawn for them.
        /// </summary>
        internal DxWrapper.Vector3[] eqlWire;

        /// <summary>
        /// X is where the negative band starts, Y is where the positive band starts, and Z is 1 -
        /// Y. All three are in the same 0..1 scale as the display's texture U. W is the color
        /// transition intensity set through ColorTransition.
        /// </summary>
        internal DxWrapper.Vector4 tolearnceRange;

        /// <summary>
        /// Indicates whether the deviation data is empty or not.
        /// </summary>
        public bool IsEmpty
        {
            // Measures only whether both inputs are assigned, not whether Create has produced
            // results. After Dispose clears Source and Target it reports true.
            get
            {
                return Target is null || Source is null;
            }
        }

        /// <summary>
        /// Deviation data holding the tool's settings; the source, target and results are filled
        /// in by Create.
        /// </summary>
        public AnalysisDeviationData(AnalysisDeviationSamplingMode samplingMode, double samplingPercentage, double samplingLength, double tolerance,
            System.Drawing.Color negColor, System.Drawing.Color posColor, System.Drawing.Color eqlColor, bool showSamplingPoints, bool showTarget, bool transparentTarget)
        {
            // Stores settings only. Results, displays and inputs stay at their defaults until
            // Create fills them in through SetData.
            this.SamplingMode = samplingMode;
            this.SamplingPercentage = samplingPercentage;
            this.SamplingLength = samplingLength;
            // The lowercase classification threshold and the public Tolerance start out equal.
            // After construction the two can be changed independently.
            this.tolerance = tolerance;
            this.Tolerance = tolerance;
            this.NegColor = negColor;
            this.PosColor = posColor;
            this.EqlColor = eqlColor;
            this.ShowSamplingPoints = showSamplingPoints;
            this.ShowTarget = showTarget;
            this.TransparentTarget = transparentTarget;
        }

        /// <summary>
        /// A function to update the tolerance of the deviation color range.
        /// </summary>
        public void UpdateTolerance()
        {
            // calculate the color range
            double diff = this.MaxDistance - this.MinDistance;
            // A zero range, for example when every sample has the same distance, is replaced with
            // 1 so that the divisions below stay finite.
            if (diff == 0)
            {
                diff = 1;
            }

            // Maps ±Tolerance into the 0..1 range that the texture U uses. Example: Min -2, Max 3,
            // Tolerance 0.5 gives diff 5, startNeg (−0.5+2)/5 = 0.3 and startPos (0.5+2)/5 = 0.5.
            // A vertex at distance 0.5 then gets U 0.5, exactly on the positive boundary.
            float startNeg = (float)((-this.Tolerance - this.MinDistance) / diff);
            float startPos = (float)((this.Tolerance - this.MinDistance) / diff);
            // endPos is the mirror of startPos measured from the top of the range. In the example
            // above it is 1 - 0.5 = 0.5.
            float endPos = (1 - startPos);
            // Keeps the current W, so recomputing the tolerance band does not reset the transition
            // intensity that ColorTransition set.
            this.tolearnceRange = new DxWrapper.Vector4(startNeg, startPos, endPos, this.tolearnceRange.W);
        }

        /// <summary>
        /// Changes the color transition intensity for a deviation result
        /// </summary>
        public float ColorTransition
		{
			// Reads and writes only the W component of the shared range vector. X, Y and Z come
			// from UpdateTolerance.
			get { return this.tolearnceRange.W; }
			set
			{
                // calculate the color range
                double diff = this.MaxDistance - this.MinDistance;
                double lowerLimit = (-this.Tolerance - this.MinDistance) / diff;
                double upperLimit = (this.Tolerance - this.MinDistance) / diff;
                // Rebuilds the vector with the existing X, Y and Z, so setting the intensity
                // leaves the tolerance band untouched.
                this.tolearnceRange = new DxWrapper.Vector4(this.tolearnceRange.X, this.tolearnceRange.Y, this.tolearnceRange.Z, value);
            }
		}

        /// <summary>
        /// Create deviation data for a source and a target.
        /// </summary>
        /// <param name="source">The source body or facetted body.</param>
        /// <param name="target">The target body or facetted body.</param>
        /// <param name="edgeLength">The tessellation length.</param>
        /// <param name="graphics">The deviation graphics mode.</param>
        /// <returns>The source to target deviation data.</returns>
        public bool Create(
            IEvaluation source,
            BodyDisplay sourceBodyDisplay,
            IEvaluation target, double edgeLength,
            AnalysisDeviationGraphicsMode graphics,
            Direction? printdir = null,
            bool isMeshClearance = false)
        {
            // Returns false without touching any results when the source is neither a mesh nor a
            // nominal body, or when a mesh source is paired with a target of another kind.
            bool result = false;
            IMesh m1 = source as IMesh;
            if (m1 is not null)
            {
                // A null target also comes here. In the mesh-to-mesh path, a missing target
                // display means a thickness computation instead of a distance to another mesh.
                if (target is IMesh || target is null)
                {
                    // mesh to mesh/no target
                    result = this.CreateMeshToMeshDeviationData(m1, target as IMesh, graphics, printdir, isMeshClearance);
                }
                else if (target is INominalBody b1)
                {
                    // mesh to body
                    result = this.CreateMeshToBodyDeviationData(m1, target as INominalBody, graphics);
                }
            }
            else if (source is INominalBody b0)
            {
                // body to any
                result = this.CreateBodyToEvaluationDeviationData(b0, sourceBodyDisplay, edgeLength, target, graphics);
            }

            return result;
        }

        /// <summary>
        /// Samples the vertices of a body's tessellation. It moves them into the target's space and
        /// measures signed distances there, either against a nominal body with PointDistance or
        /// against a mesh with closest-point queries. It then builds the colored display face by
        /// face, keeping the source's own face structure.
        /// </summary>
        private bool CreateBodyToEvaluationDeviationData(INominalBody source, BodyDisplay sourceDisplay, double edgeLength, IEvaluation target, AnalysisDeviationGraphicsMode graphicsMode)
        {
            bool result = false;
            this.GraphicsMode = graphicsMode;
            // SourceDiameter is written before any distance work, so it is updated even when the
            // method later returns false.
            this.SourceDiameter = source.GetBoundingBox(Matrix.Identity).Diameter;

            IList<Point> points = null;
            IList<double> distances = null;
            DxWrapper.Vector3[] pointVectors = null;
            DxWrapper.Vector3[] posWire = null;
            DxWrapper.Vector3[] negWire = null;
            DxWrapper.Vector3[] eqlWire = null;
            Matrix toTargetSpace = Matrix.Identity;

            BodyDisplay nomDisplay;
            // If the source has no actual body display, nothing below runs and the method returns
            // false.
            if (GraphicsSceneContext.GetBodyDisplay((IDesignBody)source).TryGetActualBodyDisplay(out nomDisplay))
            {
                // The source can be any IEvaluation (body, mesh, or facets)
                // If the source is a mesh or facets, it will have no 3D representation, so we must use
                // the temp profile solid to represent the source display (non-interactive).
                if (sourceDisplay is null)
                {
                    // With no display supplied, the source's own nominal display is sampled as it
                    // stands, with no re-tessellation.
                    sourceDisplay = nomDisplay;
                }
                else
                {
                    // A negative edge length is read as a fraction of the display diameter.
                    // Example: -0.01 on a display of diameter 200 gives an edge length of 2.
                    if (edgeLength < 0)
                    {
                        edgeLength = -edgeLength * nomDisplay.BoundingBox.Diameter;
                    }

                    // The supplied display is re-tessellated at the chosen edge length and
                    // validated with the position/normal/texture stride. This must happen before
                    // VertexCount and WalkPositions are read below, so the sample count matches
                    // the new faceting.
                    sourceDisplay.BuildBodyFaceting(true, GraphicsSceneContext.TessellationQuality, edgeLength, null);
                    sourceDisplay.ValidateBodyMesh(DxWrapper.CustomVertex.PositionNormalTextured.StrideSize);
                }

                // Determine the transform from source-to-target, and the projected bounding box of the source into the target space
              
                if (source is ITransformOcc transformable1)
                {
                    // The transform is composed right to left: first the source occurrence's
                    // master-to-world transform, then the inverse of the target's. Applied to a
                    // source point, it yields coordinates in the target's object space.
                    toTargetSpace = transformable1.TransformFromMaster * toTargetSpace;
                }

                if (target is ITransformOcc transformable2)
                {
                    toTargetSpace = transformable2.TransformFromMaster.Inverse * toTargetSpace;
                }

                // A mesh target can also carry its own master transform. Its inverse is added last
                // so that the samples land in the mesh's local frame.
                if (target is IMesh m2 && !m2.MasterTransform.IsIdentity)
                {
                    toTargetSpace = m2.MasterTransform.Inverse * toTargetSpace;
                }
                int vertexCount = sourceDisplay.VertexCount;
                // positions is a lazy sequence and is walked twice, once by the distance query and
                // once when building the wires. Both walks have to yield the same points in the
                // same order, because distances[i] is matched to the i-th position.
                IEnumerable<Point> positions = sourceDisplay.WalkPositions(toTargetSpace, true);
                Box sourceBoundingBoxSourceGlobalSpace = toTargetSpace * sourceDisplay.BoundingBox;

                long start = GraphicsScene.Stopwatch.ElapsedMilliseconds;
                using (new OblaLio.SetInterruptibleCursor(Session.Current))
                {
                    // Note that all PointDistance calculations will be performed in the Target Object Space
                    if (target is INominalBody b)
                    {
                        sourceBoundingBoxSourceGlobalSpace += b.Form.Body.GetBoundingBox(Matrix.Identity);

                        using (OblaLio.ProgressTrackerTask task = new OblaLio.ProgressTrackerTask(OblaLio.Properties.Resources.PointDistanceBodyBody, 10, OblaLio.ProgressTrackerTask.Options.PopupWithDelay))
                        {
                            // Reports progress through the task and returns one signed distance
                            // and one closest point per position, both in target space.
                            result = b.Form.Body.PointDistance(positions, vertexCount, out distances, out points, task, null);
                        }
                    }
                    else if (target is IMesh m1)
                    {
                        BodyDisplay v = GraphicsSceneContext.GetMeshDisplay(m1);
                        ConnectedMesh mesh = v.ConnectedMesh;
                        sourceBoundingBoxSourceGlobalSpace += v.BoundingBox;
                        if (mesh != null)
                        {
                            // Makes sure the array is at least as large as the display's current
                            // vertex count before the positions are copied in.
                            if (vertexCount < sourceDisplay.VertexCount)
                            {
                                vertexCount = sourceDisplay.VertexCount;
                            }

                            Point[] pts = new Point[vertexCount];
                            int i = 0;
                            foreach (var pos in positions)
                            {
                                pts[i++] = pos;
                            }

                            var points2 = new Point[vertexCount];
                            double[] distances2 = new double[vertexCount];
                            // The mesh query fills points2 and distances2 in the same order as
                            // pts, so the flat lists match the position order that the later loops
                            // depend on.
                            mesh.ComputeClosestPointsWithSignedDistances(pts, ref points2, ref distances2);
                            points = new List<Point>(points2);
                            distances = new List<double>(distances2);
                            result = true;
                        }
                    }
                }

                // The elapsed milliseconds are stored back into start, and start is then used only
                // for the debug trace.
                start = (uint)(GraphicsScene.Stopwatch.ElapsedMilliseconds - start);
                if (Session.ShowDebugOptions)
                {
                    System.Diagnostics.Trace.WriteLine(string.Format("ash: PointDistance {0:F3} s.", start / 1000.0));
                }

                // When the distance query failed, or a mesh target has no connected mesh, result
                // stays false and the existing results are not replaced.
                if (result)
                {
                    int i = 0;
                    int negVertCount = 0;
                    int posVertCount = 0;
                    int eqlVertCount = 0;
                    double posDistance = Double.NaN;
                    double negDistance = Double.NaN;
                    double minDistance = double.MaxValue;
                    double maxDistance = double.MinValue;

                    // First pass: counts each group so the wire arrays can be sized exactly, and
                    // tracks the raw minimum and maximum distance.
                    for (i = 0; i < points.Count; i++)
                    {
                        if (distances[i] > this.tolerance)
                        {
                            posVertCount++;
                        }
                        else if (distances[i] < -this.tolerance)
                        {
                            negVertCount++;
                        }
                        else
                        {
                            eqlVertCount++;
                        }

                        if (minDistance > distances[i])
                        {
                            minDistance = distances[i];
                        }

                        if (maxDistance < distances[i])
                        {
                            maxDistance = distances[i];
                        }
                    }

                    pointVectors = new DxWrapper.Vector3[points.Count];
                    // When no sample is above tolerance, maxDistance is clamped to 0 and
                    // PosDistance stays NaN. For example, distances from -3 to -1 give a color
                    // range of -3..0, so zero stays inside the range. Only this body path clamps;
                    // the mesh paths keep the raw extremes.
                    if (posVertCount > 0)
                    {
                        posWire = new DxWrapper.Vector3[posVertCount * 2];
                        posDistance = maxDistance;
                    }
                    else
                    {
                        maxDistance = 0;
                    }

                    // In the same way, with no sample below tolerance, minDistance becomes 0 and
                    // NegDistance stays NaN.
                    if (negVertCount > 0)
                    {
                        negWire = new DxWrapper.Vector3[negVertCount * 2];
                        negDistance = minDistance;
                    }
                    else
                    {
                        minDistance = 0;
                    }

                    if (eqlVertCount > 0)
                    {
                        eqlWire = new DxWrapper.Vector3[eqlVertCount];
                    }

                    // The counters are reset so that they serve as write cursors into the arrays
                    // that were just sized. The second pass must use the same tolerance tests as
                    // the first, or the writes would go past the arrays.
                    posVertCount = 0;
                    i = 0;
                    eqlVertCount = 0;

                    negVertCount = 0;
                    BodyDisplay bodyDisplay;

                    // Inverted so that sample and closest points computed in target space are
                    // mapped back into the source's space, where the deviation display is drawn.
                    toTargetSpace = toTargetSpace.Inverse;
                    foreach (Point point in positions)
                    {
                        Point pos = toTargetSpace * point;
                        pointVectors[i] = new DxWrapper.Vector3(pos.X, pos.Y, pos.Z);

                        // i moves forward inside every branch, exactly once per position, which
                        // keeps distances[i] and points[i] matched to the current position.
                        if (distances[i] > this.tolerance)
                        {
                            Point closest = toTargetSpace * points[i++];
                            posWire[posVertCount++] = new DxWrapper.Vector3(pos.X, pos.Y, pos.Z);
                            posWire[posVertCount++] = new DxWrapper.Vector3(closest.X, closest.Y, closest.Z);
                        }
                        else if (distances[i] < -this.tolerance)
                        {
                            Point closest = toTargetSpace * points[i++];
                            negWire[negVertCount++] = new DxWrapper.Vector3(pos.X, pos.Y, pos.Z);
                            negWire[negVertCount++] = new DxWrapper.Vector3(closest.X, closest.Y, closest.Z);
                        }
                        else
                        {
                            eqlWire[eqlVertCount++] = new DxWrapper.Vector3(pos.X, pos.Y, pos.Z);
                            i++;
                        }
                    }

                    {
                        // convert the distances into texture coordinate for color mapping
                        double diff = maxDistance - minDistance;
                        // Same zero-range guard as in UpdateTolerance, so the texture U computed
                        // here uses the same scale as the tolerance band.
                        if (diff == 0)
                        {
                            diff = 1;
                        }

                        {
                            // convert the temp display into a deviation display
                            int faceIndex = 1;
                            // offset is the number of vertices in the faces already processed. It
                            // turns a face-local index j0 into an index in the flat distance list,
                            // which assumes that PerFaceInfo.Values enumerates faces in the same
                            // order WalkPositions produced them.
                            int offset = 0;
                            var scaledBox = Box.Empty;

                            Dictionary<ObjectId, IFaceInfo> deviationDisplayFaceInfo = new Dictionary<ObjectId, IFaceInfo>();
                            foreach (FaceInfo info in sourceDisplay.PerFaceInfo.Values)
                            {
                                FacetsVertices nomFacetsVertices = info.GetFacetsVertices();
                                // Faces with no vertices are skipped and do not use up a face
                                // index, so the new face ids run from 1 with no gaps.
                                if (nomFacetsVertices.Count > 0)
                                {
                                    FacetsIndices indices = info.GetFacetsIndices();
                                    FaceInfo faceInfo = new FaceInfo
                                    {
                                        updateState = ObjectId.Empty
                                    };
                                    faceInfo.CreateFacetsIndices(indices.Count, nomFacetsVertices.Count);

                                    FacetsIndices ii = faceInfo.GetFacetsIndices();
                                    for (int i0 = 0; i0 < indices.Count; i0++)
                                    {
                                        // The source face's triangle indices are copied unchanged,
                                        // because the new vertices keep the same count and order
                                        // as the source face's vertices.
                                        ii[i0] = indices[i0];
                                    }

                                    faceInfo.CreateFacetsVertices(nomFacetsVertices.Count);
                                    FacetsVertices verts = faceInfo.GetFacetsVertices();

                                    var thisBox = Box.Empty;
                                    for (int j0 = 0; j0 < nomFacetsVertices.Count; j0++)
                                    {
                                        // Normalizes the distance into 0..1 for the texture
                                        // lookup. Example: min -2, max 3, distance 0.5 gives U
                                        // 0.5. V is fixed at 0, so only U selects the color.
                                        var distance = (distances[j0 + offset] - minDistance) / diff;
                                        FaceVertex vertex = nomFacetsVertices[j0];
                                        vertex.T.U = (float)distance;
                                        vertex.T.V = 0;
                                        verts[j0] = vertex;

                                        thisBox += vertex.Position;
                                    }

                                    faceInfo.SetMeshBox(ref thisBox);
                                    // Face ids are new sequential ids with a first component of 0,
                                    // not the source face ids.
                                    ObjectId faceID = new ObjectId(0, faceIndex++);
                                    deviationDisplayFaceInfo[faceID] = faceInfo;

                                    scaledBox += thisBox;
                                    offset += nomFacetsVertices.Count;
                                }
                            }

                            // The new display gets its box, readiness flags and stride set by hand
                            // before validation, because its facets and UVs were built here and
                            // not through BuildBodyFaceting.
                            bodyDisplay = new BodyDisplay(deviationDisplayFaceInfo, false);
                            bodyDisplay.meshBox = scaledBox;
                            bodyDisplay.isFacetingReady = true;
                            bodyDisplay.isUVReady = true;
                            bodyDisplay.strideSize = DxWrapper.CustomVertex.PositionNormalTextured.StrideSize;
                            bodyDisplay.ValidateBodyMesh(DxWrapper.CustomVertex.PositionNormalTextured.StrideSize);

                            // Clearance values are passed as null because this path has no
                            // clearance computation. SetData will set the shown clearance back to
                            // empty.
                            this.SetData(minDistance, maxDistance, negDistance, posDistance, null, null, null, pointVectors, posWire, negWire, eqlWire, bodyDisplay, sourceDisplay);
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Create thickness data for a source mesh.
        /// </summary>
        /// <param name="source">The source mesh.</param>
        /// <param name="graphicsMode">The deviation graphics mode.</param>
        /// <returns>Whether the thickness data was created.</returns>
        private bool CreateMeshThicknessData(IMesh source, AnalysisDeviationGraphicsMode graphicsMode)
        {
            // A null target sends CreateMeshToBodyDeviationData to its thickness branch, so the
            // distances are the mesh's own thickness values.
            return this.CreateMeshToBodyDeviationData(source, null, graphicsMode);
        }

        /// <summary>
        /// Measures a mesh against a nominal body, or its thickness when the target is null. The
        /// resulting display has one face holding unshared triangle vertices, and each vertex is
        /// colored by its own distance.
        /// </summary>
        private bool CreateMeshToBodyDeviationData(IMesh source, INominalBody target, AnalysisDeviationGraphicsMode graphicsMode)
        {
            bool result = false;
            this.GraphicsMode = graphicsMode;
            
            IList<Point> points = null;
            IList<double> distances = null;
            DxWrapper.Vector3[] pointVectors = null;
            DxWrapper.Vector3[] posWire = null;
            DxWrapper.Vector3[] negWire = null;
            DxWrapper.Vector3[] eqlWire = null;

            Matrix toTarget = null;
            

            // Obtain the tessellation from the existing display.
            BodyDisplay sourceDisplay = null;

            sourceDisplay = GraphicsSceneContext.GetMeshDisplay(source);
            if (sourceDisplay is not null)
            {
                // The chain starts from the mesh's master transform, adds the source occurrence
                // transform, and then removes the target occurrence transform. The result maps
                // mesh vertices into the target's space.
                toTarget = (source as IMesh).MasterTransform;
                if (source is ITransformOcc transOcc1)
                {
                    toTarget = transOcc1.TransformFromMaster * toTarget;
                }

                if (target is ITransformOcc transOcc2)
                {
                    toTarget = transOcc2.TransformFromMaster.Inverse * toTarget;
                }

                int vertexCount = sourceDisplay.VertexCount;
                IEnumerable<Point> positions = sourceDisplay.WalkPositions(toTarget, true);

                long start = GraphicsScene.Stopwatch.ElapsedMilliseconds;
                using (new OblaLio.SetInterruptibleCursor(Session.Current))
                {
                    using (OblaLio.ProgressTrackerTask task = new OblaLio.ProgressTrackerTask(OblaLio.Properties.Resources.PointDistanceMeshBody, 10, OblaLio.ProgressTrackerTask.Options.PopupWithDelay))
                    {
                        if (target is not null)
                        {
                            var targetBox = GraphicsSceneContext.GetBodyDisplay((IDesignBody)target).BoundingBox;
                            // The tessellation tolerance follows the target's size: a target
                            // display 500 across gives 0.5. Multi-threading is turned on for the
                            // distance query.
                            var tolerance_0 = targetBox.Diameter / 1000;
                            var length = 5;
                            var ti = new Geometry.TessellationInfo(tolerance_0, length, 0, 0, false);
                            ti.UseMultipleThreads = true;
                            result = target.Form.Body.PointDistance(positions, vertexCount, out distances, out points, task, ti);
                        }
                        else
                        {
                            ConnectedMesh mesh = sourceDisplay.ConnectedMesh;
                            if (mesh != null)
                            {
                                Point[] pts = null;
                                double[] x = null;
                                // ComputeThickness fills per-mesh-vertex arrays, indexed by mesh
                                // vertex id and not in display order.
                                result = mesh.ComputeThickness(ref x, ref pts, task);
                                if (result)
                                {
                                    distances = new List<double>(vertexCount);
                                    points = new List<Point>(vertexCount);
                                    var faceList = mesh.Faces;
                                    int count = faceList.Count;
                                    // Expands the per-vertex results into three entries per
                                    // triangle (V0, V1, V2), matching the per-facet vertex stream
                                    // from WalkPositions and WalkVerticesPerFacet.
                                    for (int i = 0; i < count; i++)
                                    {
                                        var face = faceList[i];
                                        distances.Add(x[face.V0]);
                                        points.Add(pts[face.V0]);
                                        
                                        distances.Add(x[face.V1]);
                                        points.Add(pts[face.V1]);
                                        
                                        distances.Add(x[face.V2]);
                                        points.Add(pts[face.V2]);
                                    }
                                }
                            }
                        }
                    }
                }

                // Elapsed time is reused in start. Unlike the body path, it is traced only when
                // the computation succeeded.
                start = (uint)(GraphicsScene.Stopwatch.ElapsedMilliseconds - start);
                if (result)
                {
                    if (Session.ShowDebugOptions)
                    {
                        System.Diagnostics.Trace.WriteLine(string.Format("ash: PointDistance {0:F3} s.", start / 1000.0));
                    }

                    int i = 0;
                    int negVertCount = 0;
                    int posVertCount = 0;
                    int eqlVertCount = 0;
                    double negDistance = Double.NaN;
                    double posDistance = Double.NaN;
                    double minDistance = double.MaxValue;
                    double maxDistance = double.MinValue;

                    for (i = 0; i < points.Count; i++)
                    {
                        if (distances[i] > this.tolerance)
                        {
                            posVertCount++;
                        }
                        else if (distances[i] < -this.tolerance)
                        {
                            negVertCount++;
                        }
                        else
                        {
                            eqlVertCount++;
                        }

                        if (minDistance > distances[i])
                        {
                            minDistance = distances[i];
                        }

                        if (maxDistance < distances[i])
                        {
                            maxDistance = distances[i];
                        }
                    }

                    pointVectors = new DxWrapper.Vector3[points.Count];
                    // Unlike the body path, min and max are not clamped here when a group is
                    // empty. The color range spans only the actual extremes, and the empty group's
                    // distance stays NaN.
                    if (posVertCount > 0)
                    {
                        posWire = new DxWrapper.Vector3[posVertCount * 2];
                        posDistance = maxDistance;
                    }

                    if (negVertCount > 0)
                    {
                        negWire = new DxWrapper.Vector3[negVertCount * 2];
                        negDistance = minDistance;
                    }

                    if (eqlVertCount > 0)
                    {
                        eqlWire = new DxWrapper.Vector3[eqlVertCount];
                    }

                    posVertCount = 0;
                    i = 0;
                    eqlVertCount = 0;

                    negVertCount = 0;

                    // Inverted to bring the target-space points back into the mesh's space before
                    // they are stored for drawing.
                    toTarget = toTarget.Inverse;
                    foreach (Point point in positions)
                    {
                        Point pos = toTarget * point;
                        pointVectors[i] = new DxWrapper.Vector3(pos.X, pos.Y, pos.Z);

                        if (distances[i] > this.tolerance)
                        {
                            Point closest = toTarget * points[i++];
                            posWire[posVertCount++] = new DxWrapper.Vector3(pos.X, pos.Y, pos.Z);
                            posWire[posVertCount++] = new DxWrapper.Vector3(closest.X, closest.Y, closest.Z);
                        }
                        else if (distances[i] < -this.tolerance)
                        {
                            Point closest = toTarget * points[i++];
                            negWire[negVertCount++] = new DxWrapper.Vector3(pos.X, pos.Y, pos.Z);
                            negWire[negVertCount++] = new DxWrapper.Vector3(closest.X, closest.Y, closest.Z);
                        }
                        else
                        {
                            eqlWire[eqlVertCount++] = new DxWrapper.Vector3(pos.X, pos.Y, pos.Z);
                            i++;
                        }
                    }

                    // convert the distances into texture coordinate for color mapping
                    double diff = maxDistance - minDistance;
                    if (diff == 0)
                    {
                        diff = 1;
                    }

                    // Create a face info.
                    FaceInfo faceInfo = new FaceInfo
                    {
                        updateState = ObjectId.Empty
                    };
                    int count0 = vertexCount;
                    // Index and vertex counts are equal and the indices run 0..n-1 because every
                    // facet corner is its own vertex. This lets each corner carry a different
                    // distance color.
                    faceInfo.CreateFacetsIndices(count0, count0);
                    FacetsIndices indices = faceInfo.GetFacetsIndices();
                    for (i = 0; i < count0; i++)
                    {
                        indices[i] = i;
                    }

                    faceInfo.CreateFacetsVertices(vertexCount);
                    FacetsVertices verts = faceInfo.GetFacetsVertices();
                    i = 0;
                    Box scaledBox = Box.Empty;
                    // The vertices are walked in per-facet order, the same order in which the
                    // distances were expanded, so the i-th vertex receives the i-th distance.
                    foreach (var v in sourceDisplay.WalkVerticesPerFacet())
                    {
                        var distance = (distances[i] - minDistance) / diff;
                        verts[i++] = new FaceVertex(v.Position, v.Normal, new ParamUV(distance, 0));
                        scaledBox += v.Position;
                    }

                    faceInfo.SetMeshBox(ref scaledBox);
                    // The whole mesh becomes a single face with id (0, 1).
                    ObjectId faceId = new ObjectId(0, 1);

                    // Construct a new fake body display for the mesh with the correct (position, normal) varying
                    // facets, and update texture cooredinates for the color map.
                    BodyDisplay bodyDisplay = new BodyDisplay(
                        new Dictionary<ObjectId, IFaceInfo>()
                        {
                            [faceId] = faceInfo
                        }, false);

                    bodyDisplay.meshBox = scaledBox;
                    bodyDisplay.isFacetingReady = true;
                    bodyDisplay.isUVReady = true;
                    bodyDisplay.strideSize = DxWrapper.CustomVertex.PositionNormalTextured.StrideSize;
                    bodyDisplay.ValidateBodyMesh(DxWrapper.CustomVertex.PositionNormalTextured.StrideSize);

                    this.SetData(minDistance, maxDistance, negDistance, posDistance, null, null, null, pointVectors, posWire, negWire, eqlWire, bodyDisplay, sourceDisplay);
                }
            }

            return result;
        }

        /// <summary>
        /// Measures one mesh against another with DistanceCompute, which also fills clearance data.
        /// With no target display it calls ThicknessCompute along the optional print direction.
        /// Only the two-mesh case goes on to store results.
        /// </summary>
        private bool CreateMeshToMeshDeviationData(IMesh source, IMesh target, AnalysisDeviationGraphicsMode graphicsMode, Direction? printDirection = null, bool isMeshClearance = false)
        {
            bool result = false;

            double[] clearanceData = new double[7];
            double? clearanceDist = null;
            Point? clearanceLoc1 = null;
            Point? clearanceLoc2 = null;

            this.GraphicsMode = graphicsMode;
            IList<Point> points = null;
            IList<double> distances = null;
            DxWrapper.Vector3[] pointVectors = null;
            DxWrapper.Vector3[] posWire = null;
            DxWrapper.Vector3[] negWire = null;
            DxWrapper.Vector3[] eqlWire = null;
            Matrix toTarget = null;
            Matrix targetTransform = null;
            // Keeps the source's part-to-global transform separate from toTarget, because
            // DistanceCompute takes each mesh together with its own transform rather than
            // pre-mapped points.
            Matrix g_PartToGlobalTransform = null;
            ConnectedMesh cgTargetMesh = null;

            // Obtain the tessellation from the existing display
            BodyDisplay sourceDisplay = GraphicsSceneContext.GetMeshDisplay(source);
            BodyDisplay targetDisplay = target != null ? GraphicsSceneContext.GetMeshDisplay(target) : null;
            if (sourceDisplay is not null)
            {
                if (source is ITransformOcc transOcc1)
                {
                    toTarget = transOcc1.TransformFromMaster * source.MasterTransform;
                    g_PartToGlobalTransform = transOcc1.TransformFromMaster * source.MasterTransform;
                }
                else
                {
                    toTarget = source.MasterTransform;
                    g_PartToGlobalTransform = source.MasterTransform;
                }

                if(targetDisplay is not null)
                {
                    if (target is ITransformOcc transOcc3)
                    {
                        // The target occurrence's inverse is added to toTarget only when a target
                        // display exists. With no target, toTarget stays the source's own global
                        // transform.
                        toTarget = transOcc3.TransformFromMaster.Inverse * toTarget;
                        targetTransform = transOcc3.TransformFromMaster * target.MasterTransform;
                    }
                    else
                    {
                        targetTransform = target.MasterTransform;
                    }
                }

                int vertexCount = sourceDisplay.VertexCount;
                IEnumerable<Point> positions = sourceDisplay.WalkPositions(toTarget, true);
                long start = GraphicsScene.Stopwatch.ElapsedMilliseconds;

                using (new OblaLio.SetInterruptibleCursor(Session.Current))
                {
                    using (OblaLio.ProgressTrackerTask task = new OblaLio.ProgressTrackerTask(OblaLio.Properties.Resources.PointDistanceMeshBody, 10, OblaLio.ProgressTrackerTask.Options.PopupWithDelay))
                    {
                        cgTargetMesh = targetDisplay is not null ? targetDisplay.ConnectedMesh : null;
                        var cgMesh = sourceDisplay.ConnectedMesh;
                        int sourcePoints = cgMesh.GetVerticesPositions().Count;
                        // With no target mesh, the target buffers are sized from the source mesh.
                        int targetPoints = cgTargetMesh is not null ? cgTargetMesh.GetVerticesPositions().Count : cgMesh.GetVerticesPositions().Count;

                        // These buffers are indexed by mesh vertex, and are later expanded per
                        // triangle corner for display.
                        double[] distances_ = new double[sourcePoints];
                        Point[] points_ = new Point[sourcePoints];

                        double[] x2Distances = new double[targetPoints];
                        Point[] x2Points = new Point[targetPoints];

                        if (cgTargetMesh is not null)
                        {
                            result = cgMesh.DistanceCompute(g_PartToGlobalTransform, cgTargetMesh, targetTransform,
                                                            distances_, points_, x2Distances, x2Points, task, clearanceData, isMeshClearance);
                        }
                        else
                        {
                            // A missing print direction is passed as the zero vector.
                            double[] printdirArray = new double[3];
                            if (printDirection != null && printDirection.HasValue)
                            {
                                printdirArray[0] = printDirection.Value.X;
                                printdirArray[1] = printDirection.Value.Y;
                                printdirArray[2] = printDirection.Value.Z;
                            }
                            else
                            {
                                printdirArray[0] = printdirArray[1] = printdirArray[2] = 0;
                            }
                            result = cgMesh.ThicknessCompute(distances_, points_,  printdirArray, task);
                        }
                        // Results are expanded and stored only when a target mesh exists. With no
                        // target, the method returns ThicknessCompute's result and leaves the
                        // stored deviation data as it was.
                        if (result && cgTargetMesh != null)
                        {
                            distances = new List<double>(vertexCount);
                            points = new List<Point>(vertexCount);
                            var faceList = cgMesh.Faces;
                            int count = faceList.Count;
                            for (int i = 0; i < count; i++)
                            {
                                var face = faceList[i];
                                distances.Add(distances_[face.V0]);
                                points.Add(points_[face.V0]);

                                distances.Add(distances_[face.V1]);
                                points.Add(points_[face.V1]);

                                distances.Add(distances_[face.V2]);
                                points.Add(points_[face.V2]);
                            }
                        }
                    }
                }

                start = (uint)(GraphicsScene.Stopwatch.ElapsedMilliseconds - start);
                if (result && cgTargetMesh != null)
                {
                    if (Session.ShowDebugOptions)
                    {
                        System.Diagnostics.Trace.WriteLine(string.Format("ash: PointDistance {0:F3} s.", start / 1000.0));
                    }

                    int i = 0;
                    int negVertCount = 0;
                    int posVertCount = 0;
                    int eqlVertCount = 0;
                    double posDistance = double.NaN;
                    double negDistance = double.NaN;
                    double minDistance = double.MaxValue;
                    double maxDistance = double.MinValue;

                    for (i = 0; i < points.Count; i++)
                    {
                        if (distances[i] > this.tolerance)
                        {
                            posVertCount++;
                        }
                        else if (distances[i] < -this.tolerance)
                        {
                            negVertCount++;
                        }
                        else
                        {
                            eqlVertCount++;
                        }

                        if (minDistance > distances[i])
                        {
                            minDistance = distances[i];
                        }

                        if (maxDistance < distances[i])
                        {
                            maxDistance = distances[i];
                        }
                    }

                    pointVectors = new DxWrapper.Vector3[points.Count];
                    if (posVertCount > 0)
                    {
                        posWire = new DxWrapper.Vector3[posVertCount * 2];
                        posDistance = maxDistance;
                    }

                    if (negVertCount > 0)
                    {
                        negWire = new DxWrapper.Vector3[negVertCount * 2];
                        negDistance = minDistance;
                    }

                    if (eqlVertCount > 0)
                    {
                        eqlWire = new DxWrapper.Vector3[eqlVertCount];
                    }

                    posVertCount = 0;
                    i = 0;
                    eqlVertCount = 0;
                    negVertCount = 0;

                    toTarget = toTarget.Inverse;
                    foreach (Point point in positions)
                    {
                        Point pos = toTarget * point;
                        pointVectors[i] = new DxWrapper.Vector3(pos.X, pos.Y, pos.Z);

                        if (distances[i] > this.tolerance)
                        {
                            Point closest = toTarget * points[i++];
                            posWire[posVertCount++] = new DxWrapper.Vector3(pos.X, pos.Y, pos.Z);
                            posWire[posVertCount++] = new DxWrapper.Vector3(closest.X, closest.Y, closest.Z);
                        }
                        else if (distances[i] < -this.tolerance)
                        {
                            Point closest = toTarget * points[i++];
                            negWire[negVertCount++] = new DxWrapper.Vector3(pos.X, pos.Y, pos.Z);
                            negWire[negVertCount++] = new DxWrapper.Vector3(closest.X, closest.Y, closest.Z);
                        }
                        else
                        {
                            eqlWire[eqlVertCount++] = new DxWrapper.Vector3(pos.X, pos.Y, pos.Z);
                            i++;
                        }
                    }

                    if (clearanceData != null)
                    {
                        // Slot 0 holds the clearance distance. Both locations are built from the
                        // computation's output without any transform.
                        clearanceDist = clearanceData[0];
                        Point wcsLocSource = new Point(clearanceData[1], clearanceData[2], clearanceData[3]);
                        Point wcsLocTarget = new Point(clearanceData[4], clearanceData[5], clearanceData[6]);
                        // ClearanceLoc1 takes the source-side slots 1-3, and ClearanceLoc2 takes
                        // the target-side slots 4-6.
                        clearanceLoc1 = wcsLocSource;
                        clearanceLoc2 = wcsLocTarget;
                    }

                    // convert the distances into texture coordinate for color mapping
                    double diff = maxDistance - minDistance;
                    if (diff == 0)
                    {
                        diff = 1;
                    }

                    // Create a face info.
                    FaceInfo faceInfo = new FaceInfo
                    {
                        updateState = ObjectId.Empty
                    };
                    int count0 = vertexCount;
                    faceInfo.CreateFacetsIndices(count0, count0);
                    FacetsIndices indices = faceInfo.GetFacetsIndices();
                    for (i = 0; i < count0; i++)
                    {
                        indices[i] = i;
                    }

                    faceInfo.CreateFacetsVertices(vertexCount);
                    FacetsVertices verts = faceInfo.GetFacetsVertices();
                    i = 0;
                    Box scaledBox = Box.Empty;
                    foreach (var v in sourceDisplay.WalkVerticesPerFacet())
                    {
                        var distance = (distances[i] - minDistance) / diff;
                        verts[i++] = new FaceVertex(v.Position, v.Normal, new ParamUV(distance, 0));
                        scaledBox += v.Position;
                    }

                    faceInfo.SetMeshBox(ref scaledBox);
                    ObjectId faceId = new ObjectId(0, 1);

                    // Construct a new fake body display for the mesh with the correct (position, normal) varying
                    // facets, and update texture cooredinates for the color map.
                    BodyDisplay bodyDisplay = new BodyDisplay(new Dictionary<ObjectId, IFaceInfo>()
                    {
                        [faceId] = faceInfo
                    }, false);
                    bodyDisplay.meshBox = scaledBox;
                    bodyDisplay.isFacetingReady = true;
                    bodyDisplay.isUVReady = true;
                    bodyDisplay.strideSize = DxWrapper.CustomVertex.PositionNormalTextured.StrideSize;
                    bodyDisplay.ValidateBodyMesh(DxWrapper.CustomVertex.PositionNormalTextured.StrideSize);

                    // Unlike the other paths, this one passes the clearance distance and both
                    // locations on to SetData.
                    this.SetData(minDistance, maxDistance, negDistance, posDistance, (double)clearanceDist, clearanceLoc1, clearanceLoc2, pointVectors, posWire, negWire, eqlWire, bodyDisplay, sourceDisplay);
                }
            }

            return result;
        }

        /// <summary>
        /// Single point where a Create path publishes its results. It replaces the drawing arrays
        /// and displays, records the distance statistics, then updates the color band and marks the
        /// graphics valid. The previous deviationDisplay is replaced without being disposed here.
        /// </summary>
        private void SetData(
            double minDistance,
            double maxDistance,
            double negDistance,
            double posDistance,
            double? clearanceDist,
            Point? clearanceLoc1,
            Point? clearanceLoc2,
            DxWrapper.Vector3[] points,
            DxWrapper.Vector3[] posWire,
            DxWrapper.Vector3[] negWire,
            DxWrapper.Vector3[] eqlWire,
            BodyDisplay deviationDisplay,
            BodyDisplay sourceDisplay)
        {
            this.points = points;
            this.posWire = posWire;
            this.negWire = negWire;
            this.eqlWire = eqlWire;
            this.deviationDisplay = deviationDisplay;
            // SourceDisplay is only referenced here: Reset sets it to null without disposing it.
            this.SourceDisplay = sourceDisplay;

            this.MinDistance = minDistance;
            this.MaxDistance = maxDistance;
            this.NegDistance = negDistance;
            this.PosDistance = posDistance;
            this.ClearanceDistance = clearanceDist;
            this.ClearanceLoc1 = clearanceLoc1;
            this.ClearanceLoc2 = clearanceLoc2;

            double minDis = this.MinDistance;
            if (minDis < 0)
            {
                minDis = -minDis;
            }

            double maxDis = this.MaxDistance;
            if (maxDis < 0)
            {
                maxDis = -maxDis;
            }

            // AbsDistance is the larger magnitude of the two extremes. Example: Min -4 and Max 3
            // give 4.
            this.AbsDistance = maxDis;
            if (this.AbsDistance < minDis)
            {
                this.AbsDistance = minDis;
            }

            // Called after MinDistance and MaxDistance are assigned, because the band is computed
            // from them.
            this.UpdateTolerance();
            this.IsGraphicsValid = true;
        }

        /// <summary>
        /// A function to reset the deviation data.
        /// </summary>
        public void Reset()
        {
            // Min, Max and Abs go back to 0, while Neg and Pos go back to NaN, which the Create
            // paths also use for a side with no samples.
            this.MinDistance = 0;
            this.MaxDistance = 0;
            this.AbsDistance = 0;
            this.NegDistance = double.NaN;
            this.PosDistance = double.NaN;

            this.points = null;
            this.posWire = null;
            this.negWire = null;
            this.eqlWire = null;
            if (this.deviationDisplay is not null)
            {
                this.deviationDisplay.Dispose();
                this.deviationDisplay = null;
            }

            // The temporary display is owned and disposed here along with the deviation display.
            // Source and target displays are only released as references.
            if (this.TmpBodyDisplay != null)
            {
                this.TmpBodyDisplay.Dispose();
                this.TmpBodyDisplay = null;
            }

            this.SourceDisplay = null;
            this.TargetDisplay = null;

            this.SourceDiameter = 0;
            // Clearing this marks the graphics as needing a rebuild. Source and Target stay set,
            // so the data still is not IsEmpty.
            this.IsGraphicsValid = false;
        }

        /// <summary>
        /// A function to dispose the deviation graphics display.
        /// </summary>
        public void DisposeGraphics()
        {
            // Releases only the deviation display's graphics resources. Results and the display
            // object stay in place, unlike Reset.
            if (this.deviationDisplay != null)
            {
                this.deviationDisplay.DisposeGraphics();
            }
        }

        /// <summary>
        /// Dispose the deviation data.
        /// </summary>
        public void Dispose()
        {
            // Reset first releases the owned displays. Dropping both inputs afterwards makes
            // IsEmpty true.
            this.Reset();
            this.Source = null;
            this.Target = null;
        }
    }
}

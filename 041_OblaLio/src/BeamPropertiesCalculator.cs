/*
 * Computes cross-section properties of a planar face as a beam section: area, centroid, second
 * moments, torsional constant, warping constant and shear centre. The face is projected into plane
 * UV coordinates centred on its centre of mass, faceted, and cleaned into counterclockwise
 * triangles. GetBorders then finds the directed boundary loops. SolveHarmonicNeumann assembles a
 * linear-triangle Laplace stiffness matrix in a SparseMatrix, pins one node and solves for the
 * warping function with a Jacobi-preconditioned conjugate gradient. Exact per-triangle and
 * per-edge polynomial integrals of that solution give the reported constants. Vertex indices are
 * packed two per uint key, so every mesh must stay below 65536 vertices.
 */
#region Using directives
using System;    
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;
#endregion

namespace OblaLio
{
    /// <summary>
    /// Contains tools for calculating the beam properties for a given face.
    /// </summary>
    public static class BeamPropertiesCalculator
    {
        /// <summary>
        /// Works on a detached copy of the face so the faceting and projection never touch the
        /// original body. Returns null when the copy fails or does not hold exactly one face.
        /// Otherwise it returns whatever TryGetBeamPropertiesLoneFace returns.
        /// </summary>
        public static BeamProperties TryGetBeamProperties(IFace face, IFrame frame, ref BeamPropertiesSolutionInfo solutionInfo)
        {
            ISolidBody detachedFace = null;
            try
            {
                // The face's body is cast to ISolidBodyInternal to reach CopyFaces. The new body
                // holding only this face belongs to this method and is disposed in the finally
                // block.
                detachedFace = ((ISolidBodyInternal)face.Body).CopyFaces(CollectionHelper.Create<Modeler.IFace>(new Modeler.IFace[] { face }), null);
                if (detachedFace == null)
                {
                    return null;
                }

                Modeler.IFace loneFace;
                // TryGetSingleMember fails on zero faces and on more than one, so both cases end
                // with null.
                if (!detachedFace.Faces.TryGetSingleMember(out loneFace))
                {
                    return null;
                }

                return TryGetBeamPropertiesLoneFace(loneFace, frame, ref solutionInfo);
            }
            finally
            {
                // Runs on every exit path, including the early null returns and exceptions from
                // the calculation, so the temporary body is always released.
                if (detachedFace != null)
                {
                    detachedFace.Dispose();
                }
            }
        }

        /// <summary>
        /// Fails when the face's surface is not an IPlane. With no frame, the face's own plane and
        /// its parameterisation are returned unchanged. With a frame, the same geometric plane is
        /// rebuilt so that its UV axes follow the frame as closely as the plane allows.
        /// </summary>
        public static bool TryGetBeamPropertiesPlane(IFace face, IFrame frame, out IPlane plane)
        {
            // The out value is set before the planarity check, so a caller sees null here on
            // failure.
            plane = face.GetSurface<IPlane>();
            if (plane == null)
            {
                return false;
            }

            // Create a plane that represents the same plane as the given plane but with a frame as close to as the passed in frame as possible
            if (frame != null)
            {
                // x direction of the frame should project onto the plane
                Direction frameDirX = frame.DirX;
                Direction frameDirZ = frame.DirZ;
                // A frame X axis along the plane normal has no projection into the plane, so no
                // in-plane X direction exists and the method fails.
                if (frameDirX.IsParallelTo(plane.DirZ))
                {
                    return false;
                }

                // Projects frame X into the plane by removing its normal component. For example,
                // X=(1,0,1) against normal (0,0,1) becomes (1,0,0) as a Direction.
                Direction projectedFrameDirX = frameDirX.RemoveComponent(plane.DirZ);

                // The sign of frameZ·normal decides which way the new Y axis points. With X'
                // perpendicular to n, X' × (s·n × X') = s·n, so the rebuilt plane's normal falls
                // on the same side as the frame Z axis. For example, a normal opposite to frame Z
                // gives s=-1, which flips Y.
                double planeSign = Math.Sign(Vector.Dot(plane.DirZ, frameDirZ));
                if (planeSign == 0.0)
                {
                    // Note that this shouldn't happen (as it would imply that the frameDirX was parallel to plane.DirZ which has been accounted for above
                    planeSign = 1;
                }
                Direction projectedFrameDirY = (planeSign * Vector.Cross(plane.DirZ, projectedFrameDirX)).Direction;

                // The origin is the frame origin dropped onto the plane, so U and V are measured
                // from the frame's own position within the plane.
                plane = new Plane(plane.ProjectPoint(frame.Origin).Point /* origin */, projectedFrameDirX /* dirX */, projectedFrameDirY /* dirY */);
            }

            return true;
        }

        /// <summary>
        /// Expects a face that lives alone in its body, as TryGetBeamProperties arranges. Returns
        /// null only when no suitable plane exists. When no boundary loop is found, or the solve
        /// fails or yields NaN, it still returns a result, but only Area, CentroidX and CentroidY
        /// are filled.
        /// </summary>
        public static BeamProperties TryGetBeamPropertiesLoneFace(IFace face, IFrame frame, ref BeamPropertiesSolutionInfo solutionInfo)
        {
            // Get the desired surface and frame
            IPlane plane;
            if (!TryGetBeamPropertiesPlane(face, frame, out plane))
            {
                return null;
            }
            // Get plane area
            double planarArea = Math.Max(Accuracy.LengthAccuracy * Accuracy.LengthAccuracy, 0.0);

            // Get edge information
            double perimeter = 0.0;
            // Absolute longest edge
            double edge = double.MinValue;
            double shortestEdge = double.MaxValue;
            // Collects the longest edge length, the shortest edge length above tolerance and the
            // total perimeter. Only the perimeter feeds the edge-length target below.
            foreach (var currentEdge in face.Edges)
            {
                double currentLength = currentEdge.Length;
                if (currentLength > edge)
                {
                    edge = currentLength;
                }

                if (currentLength > Accuracy.LengthAccuracy && currentLength < shortestEdge)
                {
                    shortestEdge = currentLength;
                }

                perimeter += currentLength;
            }

            // Initialize beam properties now in case of error we want to fill the area information
            Point3D centerOfMass = face.GetCenterOfMass();
            // All later coordinates are taken relative to this UV point. That makes the second
            // moments centroidal and lets results be shifted back by adding centroidParam.
            ParamUV centroidParam = plane.ProjectPoint(centerOfMass).Param;

            // Target facet edge length is Area/(2·perimeter). For example, a 10 by 10 square gives
            // 100/80 = 1.25, and 2·100/1.25² = 128 passes the clamp untouched.
            double desiredTriangleEdgeLength = 1/2.0 * face.Area / perimeter;

            // Clamp the maximum edge length to be about > 45 edges on the longest edge
            if ((2.0 * face.Area / (desiredTriangleEdgeLength * desiredTriangleEdgeLength)) > 2025)
            {
                // Resets the length so that 2·Area/h² equals exactly 2025 = 45². For a 1000 by 1
                // strip, the raw length is 1000/4004 ≈ 0.25, which gives about 32000, so h becomes
                // √2000/45 ≈ 0.994.
                desiredTriangleEdgeLength = Math.Sqrt(2 * face.Area) / 45.0;
            }

            bool calculated = true;

            // Facet using UV params
            TessellationInfo tessellationInfo = new TessellationInfo(TessellationFlags.Normal, UserSettings.Default.MultiThreadedFaceting);
            tessellationInfo.MaximumEdgeLength = desiredTriangleEdgeLength;

            // Facet indices from this rendering index into its Vertices list. The coordinates list
            // is built in the same order so the same indices address it.
            IFaceRendering faceRendering = face.Body.GetFacetRendering(CollectionHelper.Create<Modeler.IFace>(new Modeler.IFace[] { face }), tessellationInfo).FaceRendering[face];
            IList<FacetVertex> vertices = faceRendering.Vertices;

            List<ParamUV> coordinates = new List<ParamUV>();
            foreach (FacetVertex vertex in vertices)
            {
                ParamUV param = plane.ProjectPoint(vertex.Position).Param;
                // Each vertex is projected to plane UV and shifted by the centroid, so index i
                // here matches vertex i of the rendering.
                coordinates.Add(new ParamUV(param.U - centroidParam.U, param.V - centroidParam.V));
            }

            List<Facet> facets = new List<Facet>();
            foreach (IFacetStrip strip in faceRendering.FacetStrips)
            {
                IEnumerable<Facet> stripFacets = strip.GetFacets(FacetStripType.Triangles);
                foreach (Facet fct in stripFacets)
                {
                    Facet newFacet = fct;
                    int v0 = newFacet.Vertex0;
                    int v1 = newFacet.Vertex1;
                    int v2 = newFacet.Vertex2;

                    double x0 = coordinates[v0].U;
                    double x1 = coordinates[v1].U;
                    double x2 = coordinates[v2].U;
                    double y0 = coordinates[v0].V;
                    double y1 = coordinates[v1].V;
                    double y2 = coordinates[v2].V;

                    // The expression is twice the signed UV area. Negative means clockwise, so the
                    // facet is stored reversed, which makes every kept facet counterclockwise.
                    // GetBorders relies on this for consistent edge directions and outward
                    // normals.
                    if (x0 * y1 - x1 * y0 + x1 * y2 - x2 * y1 + x2 * y0 - x0 * y2 < 0)
                    {
                        newFacet = new Facet(v2, v1, v0);
                    }

                    double a0 = coordinates[v1].U - coordinates[v0].U;
                    double b0 = coordinates[v2].U - coordinates[v1].U;
                    double c0 = coordinates[v0].U - coordinates[v2].U;
                    double a1 = coordinates[v0].V - coordinates[v1].V;
                    double b1 = coordinates[v1].V - coordinates[v2].V;
                    double c1 = coordinates[v2].V - coordinates[v0].V;

                    // Half the cross product of two edges, computed from the original vertex
                    // order. Because its absolute value is tested, a reversed facet is filtered
                    // the same way.
                    double J = (a0 * c1 - c0 * a1) / 2;
                    if (Math.Abs(J) < planarArea)
                    {
                        continue;
                    }

                    bool collinearA012 = Math.Abs(a0) < Accuracy.LengthAccuracy;
                    bool collinearB012 = Math.Abs(b0) < Accuracy.LengthAccuracy;
                    bool collinearC012 = Math.Abs(c0) < Accuracy.LengthAccuracy;
                    bool collinearA020 = Math.Abs(a1) < Accuracy.LengthAccuracy;
                    bool collinearB020 = Math.Abs(b1) < Accuracy.LengthAccuracy;
                    bool collinearC020 = Math.Abs(c1) < Accuracy.LengthAccuracy;
                    // Counts how many edge U-differences, and separately V-differences, are below
                    // tolerance. Two near-zero differences force the third near zero as well, so
                    // all three vertices share U or V and the sliver is dropped. HarmonicM applies
                    // the same filter, so both see the same elements.
                    int countedCollinear = (collinearA012 ? 1 : 0) + (collinearB012 ? 1 : 0) + (collinearC012 ? 1 : 0);
                    int countedCollinear2 = (collinearA020 ? 1 : 0) + (collinearB020 ? 1 : 0) + (collinearC020 ? 1 : 0);
                    if (countedCollinear > 1 || countedCollinear2 > 1)
                    {
                        continue;
                    }

                    facets.Add(newFacet);
                }
            }

            // Null comes back when a vertex index does not fit 16 bits. Empty comes back when no
            // closed loop forms. Either way the solve is skipped and only area and centroid are
            // reported.
            List<List<Pair<int, int>>> borders = GetBorders(facets);
            if (borders == null || borders.Count == 0)
            {
                calculated = false;
            }

            // Calculate all properties

            BeamProperties beamProperties = new BeamProperties();
            beamProperties.Area = face.Area;
            beamProperties.CentroidX = centroidParam.U;
            beamProperties.CentroidY = centroidParam.V;
            if (calculated)
            {
                // omega holds one warping value per rendering vertex. Vertices left unused by the
                // filtered facets still occupy slots in the system.
                double[] omega = SolveHarmonicNeumann(facets, borders, coordinates, coordinates.Count, BoundaryConditionPhiT1, BoundaryConditionPhiT2);
                
                // hasNan ends true only when omega is non-null and holds no NaN, and only then are
                // the integrals evaluated.
                bool hasNan = false;
                if (omega != null)
                {
                    hasNan = true;
                    foreach (double value in omega)
                    {
                        if (Double.IsNaN(value))
                        {
                            hasNan = false;
                            break;
                        }
                    }
                }
                
                if (hasNan)
                {
                    // Each AreaIntegral call sums an exact per-triangle polynomial integral over
                    // the kept facets, in centroid-relative coordinates. iuu and ivv are ∫u² and
                    // ∫v² dA, iuv is ∫uv dA, iOme1x and iOme2y are ∫ωu and ∫ωv dA, and qOme is ∫ω
                    // dA.
                    double iOme1x = AreaIntegral(facets, coordinates, omega, AreaIntegralIomegaU);
                    double iOme2y = AreaIntegral(facets, coordinates, omega, AreaIntegralIomegaV);
                    double iuu = AreaIntegral(facets, coordinates, omega, AreaIntegralIuu);
                    double ivv = AreaIntegral(facets, coordinates, omega, AreaIntegralIvv);
                    double iuv = AreaIntegral(facets, coordinates, omega, AreaIntegralIuv);
                    double iOme2 = AreaIntegral(facets, coordinates, omega, AreaIntegralIomegaSquared);
                    double qOme = AreaIntegral(facets, coordinates, omega, AreaIntegralQomega);
                    double areaIntegralOne = AreaIntegral(facets, coordinates, omega, AreaIntegralOne);
                    double rCrossGradOmega = AreaIntegral(facets, coordinates, omega, AreaIntegralRcrossGradOmega);
                    double integralPhidr = BorderIntegral(borders, coordinates, omega, PhiRdotDR);

                    // Shear centre offsets come from solving the 2×2 system with the second moment
                    // matrix. Its determinant ivv·iuu − iuv² is positive for any section of
                    // nonzero extent in both directions.
                    double xs = (iuv * iOme1x - iuu * iOme2y) / (ivv * iuu - iuv * iuv);
                    double ys = (ivv * iOme1x - iuv * iOme2y) / (ivv * iuu - iuv * iuv);
                    // The warping constant is ∫ω² minus the square of the mean part (∫ω)²/A,
                    // corrected by the shear-centre terms.
                    beamProperties.WarpingConstant = iOme2 - (qOme * qOme) / areaIntegralOne - ys * iOme1x + xs * iOme2y;
                    beamProperties.Ixx = ivv;
                    beamProperties.Ixy = iuv;
                    beamProperties.Iyy = iuu;
                    // The torsional constant is the boundary integral ∮ω (r·t) ds plus the polar
                    // moment ivv + iuu.
                    beamProperties.TorsionalConstant = integralPhidr + ivv + iuu;
                    // xs and ys are relative to the centroid, so they are negated and shifted back
                    // into the plane's UV frame.
                    beamProperties.ShearCenterX = -xs + centroidParam.U;
                    beamProperties.ShearCenterY = -ys + centroidParam.V;
                    if (solutionInfo != null)
                    {
                        // Diagnostic output is filled only when the caller passed a non-null info
                        // object. It holds the coloured warping triangles, the kept facets, the
                        // rendering vertices and the border loops.
                        solutionInfo.WarpingRendering = GetRenderingTriangles(facets, coordinates, plane, centroidParam, omega);

                        solutionInfo.Facets = new Collections.Set<Facet>();
                        foreach (Facet facet in facets)
                        {
                            solutionInfo.Facets.Add(facet);
                        }

                        solutionInfo.Vertices = vertices;
                        solutionInfo.Borders = borders;
                    }
                }
            }

            return beamProperties;
        }

        /// <summary>
        /// Builds one coloured closed triangle per facet, with points mapped back to 3D through the
        /// plane. Hue runs over the range of the values in c. When the sorted extremes are NaN,
        /// random colours are used instead. In .NET sorting, NaN orders first, so any NaN lands in
        /// cMin.
        /// </summary>
        private static List<Collections.Pair<System.Drawing.Color, Point3D[]>> GetRenderingTriangles(ICollection<Facet> facets, List<ParamUV> coordinates, IPlane plane, ParamUV centroid, double[] c)
        {
            System.Random hueRng = null;
            List<double> cSorted = new List<double>(c);
            cSorted.Sort();
            // Sorting a copy finds the minimum and maximum values while leaving c itself
            // untouched.
            double cMin = cSorted.GetFirstMember();
            double cMax = cSorted.GetLastMember();
            if (Double.IsNaN(cMin) || Double.IsNaN(cMax))
            {
                hueRng = new Random();
            }

            List<Collections.Pair<System.Drawing.Color, Point3D[]>> solution = new List<Collections.Pair<System.Drawing.Color, Point3D[]>>();
            foreach (Facet f in facets)
            {
                int v0 = f.Vertex0;
                int v1 = f.Vertex1;
                int v2 = f.Vertex2;
                double average = (c[v0] + c[v1] + c[v2]) / 3.0;

                // Four points, with the last repeating the first, close the triangle outline.
                // Adding the centroid back undoes the shift made when the coordinates were built.
                Point3D[] points = new Point3D[4];
                points[0] = plane.Evaluate(new ParamUV(coordinates[v0].U + centroid.U, coordinates[v0].V + centroid.V)).Point;
                points[1] = plane.Evaluate(new ParamUV(coordinates[v1].U + centroid.U, coordinates[v1].V + centroid.V)).Point;
                points[2] = plane.Evaluate(new ParamUV(coordinates[v2].U + centroid.U, coordinates[v2].V + centroid.V)).Point;
                points[3] = points[0];

                System.Drawing.Color color;
                if (hueRng != null)
                {
                    color = (System.Drawing.Color)new ColorHls((float)hueRng.Next(0, 359), hueRng.Next(0, 100) / 100.0f, hueRng.Next(0, 100) / 100.0f);
                }
                else
                {
                    // Hue scales linearly from 0 at cMin to 240 at cMax, using the facet's first
                    // vertex value. For example, a value halfway between the extremes gives hue
                    // 120.
                    color = new ColorHls((float)(240.0 * (c[v0] - cMin) / (cMax - cMin)), 0.5f, 0.99f).Color;
                }

                solution.Add(new Collections.Pair<System.Drawing.Color, Point3D[]>(color, points));
            }

            return solution;
        }

        /// <summary>
        /// Signed area of one border loop by the shoelace sum over its directed edges. The sum does
        /// not depend on edge order. A counterclockwise unit square gives edge terms 0, 1, 1, 0,
        /// and half their sum is 1.
        /// </summary>
        private static double GetArea(List<Pair<int, int>> border, List<ParamUV> coordinates)
        {
            double sum = 0.0f;
            foreach (Collections.Pair<int, int> boundary in border)
            {
                int p0 = boundary.First;
                int p1 = boundary.Second;
                double x0 = coordinates[p0].U;
                double x1 = coordinates[p1].U;
                double y0 = coordinates[p0].V;
                double y1 = coordinates[p1].V;

                sum += x0 * y1 - x1 * y0;
            }

            return 0.5 * sum;
        }

        /// <summary>
        /// Delegate shapes for the exact integral kernels. Edge terms take the endpoints, the unit
        /// outward normal and the edge length, with or without endpoint field values. Facet terms
        /// take three vertices, their values and J, which is twice the signed area.
        /// </summary>
        private delegate double IntegratedEdgeFunctionTerm(double u1, double v1, double u2, double v2, double nu, double nv, double L, double c1, double c2);
        private delegate double IntegratedEdgeBasisTerm(double u1, double v1, double u2, double v2, double nu, double nv, double L);
        private delegate double IntegratedFacetTerm(double u1, double v1, double u2, double v2, double u3, double v3, double c1, double c2, double c3, double J);

        /// <summary>
        /// Exact integral along one edge of linear ω times r·t. Here t = (−nv, nu) is the unit edge
        /// direction. For two linear functions, ∫fg ds = L/6·[(2f1+f2)g1 + (f1+2f2)g2], which is
        /// the formula used.
        /// </summary>
        private static double PhiRdotDR(double u1, double v1, double u2, double v2, double nu, double nv, double L, double c1, double c2)
        {
            double tu = -nv;
            double tv = nu;

            double result = 0.0;
            result += (2.0 * c2 + c1) * tv * v2;
            result += (c2 + 2.0 * c1) * tv * v1;
            result += (2.0 * c2 + c1) * tu * u2;
            result += (c2 + 2.0 * c1) * tu * u1;
            result *= L / 6.0;
            return result;
        }

        /// <summary>
        /// Square sparse matrix stored as a dictionary from packed (row, column) keys to values,
        /// sized n. It supports assembly by accumulation, matrix-vector products, diagonal and
        /// column extraction, and removal of rows and columns together.
        /// </summary>
        private class SparseMatrix
        {
            /// <summary>
            /// We want to map the actual row value to a unique key. We know that a uint holds 32 bits which can hold a
            /// pair of values with 16 bits in each. The first bits can store rows 0-2^16, while the later bits can store columns 0-2^16. This
            /// way They can be compacted together nicely and we can use uint as a key in the dictionary. Anything larger than 2^16 is impossible
            /// to handle.
            /// </summary>
            Dictionary<uint, double> entries;
            /// <summary>
            /// Dimension of the matrix. It sizes dense results such as Diagonal, Column and the
            /// product cache.
            /// </summary>
            int n;

            public SparseMatrix(int n)
            {
                this.entries = new Dictionary<uint, double>();
                this.n = n;
            }

            /// <summary>
            /// Repeated adds to one cell sum, which is how per-triangle contributions are assembled
            /// into shared nodes.
            /// </summary>
            public void Add(int row, int column, double value)
            {
                // Any change drops the cached product layout, so the next Dot rebuilds it from the
                // current entries.
                this.dotOptimized = null;
                double cell_value;
                uint encodedCell = Encode((uint)row, (uint)column);
                if (entries.TryGetValue(encodedCell, out cell_value))
                {
                    entries[encodedCell] = cell_value + value;
                }
                else
                {
                    entries.Add(encodedCell, value);
                }
            }

            /// <summary>
            /// One off-diagonal nonzero with unpacked indices, kept in a flat array for the product
            /// loop.
            /// </summary>
            struct Entry
            {
                public uint row;
                public uint column;
                public double value;

                public Entry(uint row, uint column, double value)
                {
                    this.row = row;
                    this.column = column;
                    this.value = value;
                }
            }

            /// <summary>
            /// Cached layout for Dot: dotOptimized holds off-diagonal entries and diagDotOptimized
            /// holds the dense diagonal. Null means the cache must be rebuilt.
            /// </summary>
            Entry[] dotOptimized;
            double[] diagDotOptimized;

            /// <summary>
            /// Buckets keys into 1024 by 1024 blocks and sorts each bucket. Because the row sits in
            /// the high bits, sorting keys gives row-major order within a block. The flat array
            /// therefore walks memory block by block.
            /// </summary>
            private void OptimizeForDot()
            {
                // The block count is rounded up, so for example n=2500 gives 3 blocks per side.
                int blockIndexSize = this.n / 1024;
                if (this.n % 1024 != 0)
                {
                    blockIndexSize += 1;
                }

                List<uint>[,] sorter = new List<uint>[blockIndexSize, blockIndexSize];
                for (int r = 0; r < blockIndexSize; r++)
                {
                    for (int c = 0; c < blockIndexSize; c++)
                    {
                        sorter[r, c] = new List<uint>();
                    }
                }

                foreach (uint key in this.entries.Keys)
                {
                    uint row;
                    uint column;
                    Decode(key, out row, out column);
                    uint rowIndex = row / 1024;
                    uint colIndex = column / 1024;

                    sorter[rowIndex, colIndex].Add(key);
                }

                // Sized for all keys, diagonal ones included. The slots left over keep default
                // entries at row 0, column 0 with value 0, which add nothing in Dot.
                dotOptimized = new Entry[this.entries.Keys.Count];
                diagDotOptimized = new double[this.n];
                int dotOptI = 0;
                for (int bi = 0; bi < blockIndexSize; bi++)
                {
                    for (int bj = 0; bj < blockIndexSize; bj++)
                    {
                        sorter[bi, bj].Sort();
                        foreach (uint key in sorter[bi, bj])
                        {
                            uint row;
                            uint column;
                            Decode(key, out row, out column);
                            if (row == column)
                            {
                                diagDotOptimized[row] = this.entries[key];
                                continue;
                            }

                            dotOptimized[dotOptI++] = new Entry(row, column, this.entries[key]);
                        }
                    }
                }
            }

            /// <summary>
            /// Overwrites result with A·x. The diagonal product is written first, then
            /// off-diagonals accumulate. Both arrays must be at least n long.
            /// </summary>
            public void Dot(double[] x, double[] result)
            {
                if (dotOptimized == null)
                {
                    OptimizeForDot();
                }

                // multiply diagonal
                BeamPropertiesCalculator.Mul(diagDotOptimized, x, result);

                // multiply off-diagonals
                foreach (Entry e in dotOptimized)
                {
                    // Each stored off-diagonal cell adds its value times the matching x component
                    // into its row.
                    result[e.row] += e.value * x[e.column];
                }
            }

            /// <summary>
            /// Dense copy of the diagonal. Rows without a stored diagonal entry stay 0.
            /// </summary>
            public double[] Diagonal()
            {
                double[] diag = new double[this.n];
                foreach (uint key in this.entries.Keys)
                {
                    uint row, column;
                    Decode(key, out row, out column);
                    if (row == column)
                    {
                        diag[row] = this.entries[key];
                    }
                }

                return diag;
            }

            /// <summary>
            /// Dense copy of one column. MakeConstantNoRemove uses it to move a fixed value's
            /// contribution to the right-hand side.
            /// </summary>
            public double[] Column(int desiredColumn)
            {
                uint column = (uint)desiredColumn;
                double[] result = new double[this.n];
                foreach (uint key in this.entries.Keys)
                {
                    uint row;
                    uint currentColumn;
                    Decode(key, out row, out currentColumn);
                    if (currentColumn == column)
                    {
                        result[row] += this.entries[key];
                    }
                }
                return result;
            }

            /// <summary>
            /// Converts the sparse matrix back to a full matrix representation. Use mainly for debugging
            /// </summary>
            /// <returns>Sparse Matrix as a full matrix</returns>
            public double[,] ToArray()
            {
                double[,] matrix = new double[this.n, this.n];
                foreach (uint key in this.entries.Keys)
                {
                    uint row;
                    uint column;
                    Decode(key, out row, out column);
                    matrix[row, column] = this.entries[key];
                }

                return matrix;
            }

            private SparseMatrix(int n, Dictionary<uint, double> entries)
            {
                this.n = n;
                this.entries = entries;
            }

            /// <summary>
            /// Builds a smaller matrix keeping only cells whose row and column both map to an index
            /// other than -1, renumbered through newIndexMap. newIndexMap must cover all n old
            /// indices. The original matrix is not changed.
            /// </summary>
            public static SparseMatrix RemoveIndices(SparseMatrix sparseMatrix, int[] newIndexMap)
            {
                Dictionary<uint, double> newEntries = new Dictionary<uint, double>();

                int removedIndices = 0;
                for (int i = 0; i < sparseMatrix.n; i++)
                {
                    if (newIndexMap[i] == -1)
                    {
                        removedIndices++;
                    }
                }

                foreach (uint key in sparseMatrix.entries.Keys)
                {
                    uint row;
                    uint column;
                    Decode(key, out row, out column);
                    if (newIndexMap[row] != -1 && newIndexMap[column] != -1)
                    {
                        newEntries.Add(Encode((uint)newIndexMap[row], (uint)newIndexMap[column]), sparseMatrix.entries[key]);
                    }
                }

                // The new size is the old size minus the count of -1 markers.
                return new SparseMatrix(sparseMatrix.n - removedIndices, newEntries);
            }
        }

        /// <summary>
        /// Fixes the unknowns at the given indices to one value and eliminates them from the
        /// system. Each fixed column times the value is subtracted from the right-hand side, then
        /// those rows and columns are removed. M and b stay unchanged; newM and newB are fresh.
        /// </summary>
        private static void MakeConstant(SparseMatrix M, double[] b, ICollection<int> indices, double value, out SparseMatrix newM, out double[] newB)
        {
            // Don't want to alter b itself, so we need to copy it. Then to build new matrix with the indices removed
            double[] bCopy = new double[b.Length];
            // b is copied because MakeConstantNoRemove changes its vector in place.
            System.Array.Copy(b, bCopy, b.Length);

            foreach (int index in indices)
            {
                MakeConstantNoRemove(M, bCopy, index, value);
            }

            int[] newIndexMap = GetNewIndexMap(indices, b.Length);
            newM = SparseMatrix.RemoveIndices(M, newIndexMap);
            newB = RemoveIndices(bCopy, newIndexMap);
        }

        /// <summary>
        /// Performs b -= value·column(index) in place, so the known value's contribution moves to
        /// the right-hand side. With value 0, b keeps its values.
        /// </summary>
        private static void MakeConstantNoRemove(SparseMatrix M, double[] b, int index, double value)
        {
            double[] indexWeightings = M.Column(index);
            Scale(indexWeightings, -value, indexWeightings);
            Add(b, indexWeightings, b);
        }

        /// <summary>
        /// Assembles the linear-triangle stiffness matrix of the Laplacian: for each triangle,
        /// (∇φi·∇φj)·area. With edge differences b, c, a opposite each vertex, an entry is (b_i b_j
        /// + c_i c_j)/(4·area). Nodes touched by no kept triangle keep empty rows.
        /// </summary>
        private static SparseMatrix HarmonicM(ICollection<Facet> facets, List<ParamUV> coordinates, int n)
        {
            SparseMatrix entries = new SparseMatrix(n);

            double planarArea = Accuracy.LengthAccuracy * Accuracy.LengthAccuracy;
            foreach (Facet element in facets)
            {
                int v0 = element.Vertex0;
                int v1 = element.Vertex1;
                int v2 = element.Vertex2;

                double a0 = coordinates[v1].U - coordinates[v0].U;
                double b0 = coordinates[v2].U - coordinates[v1].U;
                double c0 = coordinates[v0].U - coordinates[v2].U;
                double a1 = coordinates[v0].V - coordinates[v1].V;
                double b1 = coordinates[v1].V - coordinates[v2].V;
                double c1 = coordinates[v2].V - coordinates[v0].V;

                // Signed triangle area, positive for the counterclockwise facets. It is both the
                // area filter and the denominator, so tiny triangles are skipped before they can
                // blow up the entries.
                double Jtimes2_2 = (a0 * c1 - c0 * a1) / 2;
                if (Math.Abs(Jtimes2_2) < planarArea)
                {
                    continue;
                }

                // Same sliver rejection as in the facet filter, so the matrix and the border
                // search work on identical triangles.
                bool collinearA012 = Math.Abs(a0) < Accuracy.LengthAccuracy;
                bool collinearB012 = Math.Abs(b0) < Accuracy.LengthAccuracy;
                bool collinearC012 = Math.Abs(c0) < Accuracy.LengthAccuracy;
                bool collinearA020 = Math.Abs(a1) < Accuracy.LengthAccuracy;
                bool collinearB020 = Math.Abs(b1) < Accuracy.LengthAccuracy;
                bool collinearC020 = Math.Abs(c1) < Accuracy.LengthAccuracy;
                int countedCollinear = (collinearA012 ? 1 : 0) + (collinearB012 ? 1 : 0) + (collinearC012 ? 1 : 0);
                int countedCollinear2 = (collinearA020 ? 1 : 0) + (collinearB020 ? 1 : 0) + (collinearC020 ? 1 : 0);
                if (countedCollinear > 1 || countedCollinear2 > 1)
                {
                    continue;
                }

                // The symmetric 3×3 element matrix is scattered into the global matrix.
                // Off-diagonal pairs are added in both directions to keep the matrix symmetric,
                // which the conjugate gradient requires.
                entries.Add(v0, v0, (b1 * b1 + b0 * b0) / (4.0 * Jtimes2_2));
                entries.Add(v0, v1, (b1 * c1 + b0 * c0) / (4.0 * Jtimes2_2));
                entries.Add(v1, v0, (b1 * c1 + b0 * c0) / (4.0 * Jtimes2_2));
                entries.Add(v0, v2, (b1 * a1 + b0 * a0) / (4.0 * Jtimes2_2));
                entries.Add(v2, v0, (b1 * a1 + b0 * a0) / (4.0 * Jtimes2_2));
                entries.Add(v1, v1, (c1 * c1 + c0 * c0) / (4.0 * Jtimes2_2));
                entries.Add(v1, v2, (c1 * a1 + c0 * a0) / (4.0 * Jtimes2_2));
                entries.Add(v2, v1, (c1 * a1 + c0 * a0) / (4.0 * Jtimes2_2));
                entries.Add(v2, v2, (a1 * a1 + a0 * a0) / (4.0 * Jtimes2_2));
            }

            return entries;
        }

        /// <summary>
        /// Calculates omega given the boundary conditions
        /// </summary>
        private static double[] SolveHarmonicNeumann(ICollection<Facet> facets, List<List<Pair<int, int>>> borders, List<ParamUV> coordinates, int n, IntegratedEdgeBasisTerm integratedEdgeBasisTerm1, IntegratedEdgeBasisTerm integratedEdgeBasisTerm2)
        {
            // Pure Neumann Laplace problem: the stiffness matrix with a right-hand side from the
            // boundary flux terms of both edge endpoints. The matrix has constants in its null
            // space, so one node is fixed before solving. Returns null only if the solver does.
            SparseMatrix M = HarmonicM(facets, coordinates, n);
            double[] b = new double[n];

            foreach (List<Pair<int, int>> border in borders)
            {
                foreach (Pair<int, int> boundary in border)
                {
                    int p0 = boundary.First;
                    int p1 = boundary.Second;
                    double x0 = coordinates[p0].U;
                    double x1 = coordinates[p1].U;
                    double y0 = coordinates[p0].V;
                    double y1 = coordinates[p1].V;
                    double dx = x1 - x0;
                    double dy = y1 - y0;
                    double L = Math.Sqrt(dx * dx + dy * dy);
                    // (dy, −dx)/L turns the edge direction clockwise by 90°. With counterclockwise
                    // facets, material lies left of each border edge, so this normal points
                    // outward, for holes too.
                    double nx = dy / L;
                    double ny = -dx / L;

                    b[p0] += integratedEdgeBasisTerm1(x0, y0, x1, y1, nx, ny, L);
                    b[p1] += integratedEdgeBasisTerm2(x0, y0, x1, y1, nx, ny, L);
                }
            }

            // need to pin down one of our omegas, we'll do 0 because it's easy!
            SparseMatrix MPrime;
            double[] bPrime;

            // Node 0 is fixed at 0, which removes the constant null space. Because the result is
            // reinserted at index 0, only this index works with the shift loop below.
            MakeConstant(M, b, new int[] { 0 }, 0.0, out MPrime, out bPrime);
            double[] omega = ConjugateGradient(MPrime, bPrime);
            if (omega == null)
            {
                return null;
            }

            // Rebuilds the full-length solution: slot 0 gets the fixed value, and every other node
            // moves up one from the reduced vector.
            double[] resultOmega = new double[n];
            resultOmega[0] = 0.0;
            for (int i = 1; i < n; i++)
            {
                resultOmega[i] = omega[i - 1];
            }

            return resultOmega;
        }

        /// <summary>
        /// Load for the first edge endpoint: the exact ∫φ1 (u·nv − v·nu) ds for the linear hat
        /// function φ1. Its 2:1 weights follow from ∫φ1 g ds = L/6·(2g1 + g2) for linear g.
        /// </summary>
        private static double BoundaryConditionPhiT1(double u1, double v1, double u2, double v2, double nu, double nv, double L)
        {
            double result = 0.0;
            result += nu * v2;
            result += 2.0 * nu * v1;
            result -= nv * u2;
            result -= 2.0 * nv * u1;
            result *= L / 6.0;
            return -result;
        }

        /// <summary>
        /// Same flux integral weighted toward the second endpoint, L/6·(g1 + 2g2).
        /// </summary>
        private static double BoundaryConditionPhiT2(double u1, double v1, double u2, double v2, double nu, double nv, double L)
        {
            double result = 0.0;
            result += 2.0 * nu * v2;
            result += nu * v1;
            result -= 2.0 * nv * u2;
            result -= nv * u1;
            result *= L / 6.0;
            return -result;
        }

        private static uint Encode(int row, int column)
        {
            return Encode((uint)row, (uint)column);
        }

        /// <summary>
        /// Packs the row into the high 16 bits and the column into the low 16. For example, (2, 5)
        /// becomes 131077. The packing only decodes back correctly when the column is below 65536
        /// and the row fits 16 bits.
        /// </summary>
        private static uint Encode(uint row, uint column)
        {
            return (row << 16) + column;
        }

        /// <summary>
        /// Inverse of Encode: the high half is the row and the low 16 bits are the column.
        /// </summary>
        private static void Decode(uint key, out uint row, out uint column)
        {
            row = key >> 16;
            column = key & ((1 << 16) - 1);
        }

        /// <summary>
        /// Maps each old index to its compacted position, or -1 when removed. For example, indices
        /// {1, 3} with n=5 give [0, -1, 1, -1, 2]. Repeated indices just mark the same slot again.
        /// </summary>
        private static int[] GetNewIndexMap(ICollection<int> indices, int n)
        {
            int[] newIndexMap = new int[n];
            foreach (int c in indices)
            {
                newIndexMap[c] = 1;
            }

            int[] newIndexMap2 = new int[n];
            int sub = 0;
            for (int i = 0; i < n; i++)
            {
                if (newIndexMap[i] == 1.0)
                {
                    newIndexMap2[i] = -1;
                    sub++;
                }
                else
                {
                    newIndexMap2[i] = (i - sub);
                }
            }
            return newIndexMap2;
        }

        /// <summary>
        /// Compacts a vector with the map from GetNewIndexMap. The result length is the last
        /// index's mapped position plus one, which equals the kept count when the last index is
        /// kept.
        /// </summary>
        private static double[] RemoveIndices(double[] values, int[] newIndexMap)
        {
            int length = values.Length;
            double[] result = new double[newIndexMap[length - 1] + 1];
            for (int i = 0; i < length; i++)
            {
                if (newIndexMap[i] != -1)
                {
                    result[newIndexMap[i]] = values[i];
                }
            }
            return result;
        }

        /// <summary>
        /// Solves A·x = b by preconditioned conjugate gradient, starting from x = 0, for at most n
        /// iterations. The preconditioner is the inverse diagonal, or the identity if any diagonal
        /// entry is below DoubleAccuracy. A must be symmetric positive definite for the method to
        /// converge.
        /// </summary>
        private static double[] ConjugateGradient(SparseMatrix A, double[] b)
        {
            int n = b.Length;
            // M is a diag weighting matrix. We can use it to precondition from conditioning reasons
            double[] M = new double[n];

            // Populate the diag weighting matrix
            double[] diag = A.Diagonal();
            for (int i = 0; i < n; i++)
            {
                // One near-zero or negative diagonal makes inverse-diagonal scaling unusable, so
                // every weight becomes 1 and the loop stops.
                if (diag[i] < Accuracy.DoubleAccuracy)
                {
                    for (int j = 0; j < n; j++)
                    {
                        M[j] = 1.0;
                    }

                    break;
                }

                // Jacobi weight for row i.
                M[i] = 1.0 / diag[i];
            }

            double[] x = new double[n];
            double[] r = new double[n];
            double[] z = new double[n];
            double[] rm1 = new double[n];
            double[] scratch = new double[n];
            double[] az = new double[n];

            // r = b - Ax
            System.Array.Copy(b, r, n);

            // z = M^(-1) * r
            Mul(M, r, rm1);
            // With x = 0 the residual equals b, and the first search direction is the
            // preconditioned residual.
            System.Array.Copy(rm1, z, n);

            for (int i = 0; i < n; i++)
            {
                // Multiple m
                // xm = xm_1 + am * zm_1
                // rm = rm_1 - am * A * zm_1
                // x is updated in this multiply, we need xm_1 later for error estimation
                double dot1 = Dot(r, rm1);
                // az = A·z is the only matrix product per iteration. The step length alpha is
                // (r·Mr)/(z·Az).
                A.Dot(z, az);
                double irm1_Andot = dot1 / Dot(z, az);
                Scale(z, irm1_Andot, scratch);
                Add(x, scratch, x);
                Scale(az, -irm1_Andot, scratch);

                // r is updated in this multiply, we need rm_1 for future multiplies
                double dot2 = Dot(r, rm1);
                Add(r, scratch, r);

                double error = Dot(r, r);
                // Stops once ‖r‖² drops below n·ε², a tolerance that grows with system size.
                if (error < n * Accuracy.DoubleAccuracy * Accuracy.DoubleAccuracy)
                {
                    break;
                }

                // zm = M^(-1) * rm
                Mul(M, r, rm1);

                // Multiple m
                // cm_1 = cm_2 + (rm-1^T * zm_1) / (rm_2^T * zm_2)
                // zm = M^(-1) * rm + cm_1 * zm_1
                double dot3 = Dot(r, rm1);
                // New direction: z = M·r_new + beta·z, with beta = (r_new·M r_new)/(r_old·M
                // r_old).
                Scale(z, dot3 / dot2, scratch);
                Add(rm1, scratch, z);
            }

            return x;
        }

        /// <summary>
        /// Sums an edge kernel over every directed edge of every border loop. It passes the unit
        /// outward normal, the edge length and the field values at both endpoints. A zero-length
        /// edge would give L = 0 and a NaN normal.
        /// </summary>
        private static double BorderIntegral(List<List<Pair<int, int>>> borders, List<ParamUV> coordinates, double[] c, IntegratedEdgeFunctionTerm integratedEdgeFunctionTerm)
        {
            double result = 0.0;
            foreach (List<Pair<int, int>> border in borders)
            {
                foreach (Collections.Pair<int, int> boundary in border)
                {
                    int p0 = boundary.First;
                    int p1 = boundary.Second;
                    double x0 = coordinates[p0].U;
                    double x1 = coordinates[p1].U;
                    double y0 = coordinates[p0].V;
                    double y1 = coordinates[p1].V;
                    double dx = x1 - x0;
                    double dy = y1 - y0;
                    double L = Math.Sqrt(dx * dx + dy * dy);
                    double nx = dy / L;
                    double ny = -dx / L;

                    result += integratedEdgeFunctionTerm(x0, y0, x1, y1, nx, ny, L, c[p0], c[p1]);
                }
            }

            return result;
        }

        /// <summary>
        /// Dot product over the length of a. b must be at least as long.
        /// </summary>
        private static double Dot(double[] a, double[] b)
        {
            double result = 0.0;
            for (int i = 0; i < a.Length; i++)
            {
                result += a[i] * b[i];
            }
            return result;
        }

        /// <summary>
        /// Element-wise a + b into result. result may be a or b because each slot is read before it
        /// is written.
        /// </summary>
        private static void Add(double[] a, double[] b, double[] result)
        {
            for (int i = 0; i < a.Length; i++)
            {
                result[i] = a[i] + b[i];
            }
        }

        /// <summary>
        /// Element-wise scaling into result. result may alias a.
        /// </summary>
        private static void Scale(double[] a, double scale, double[] result)
        {
            for (int i = 0; i < a.Length; i++)
            {
                result[i] = scale * a[i];
            }
        }

        /// <summary>
        /// Element-wise product. It applies the diagonal preconditioner and the diagonal part of
        /// SparseMatrix.Dot.
        /// </summary>
        private static void Mul(double[] a, double[] b, double[] result)
        {
            for (int i = 0; i < a.Length; i++)
            {
                result[i] = a[i] * b[i];
            }
        }

        /// <summary>
        /// Exact ∫ω·u dA over a linear triangle: area/12·Σ(1 + δij)ωi uj. With J being twice the
        /// area, that becomes J/24.
        /// </summary>
        private static double AreaIntegralIomegaU(double u1, double v1, double u2, double v2, double u3, double v3, double c1, double c2, double c3, double J)
        {
            return  ((2.0 * c3 + c2 + c1) * u3 + (c3 + 2.0 * c2 + c1) * u2 + (c3 + c2 + 2.0 * c1) * u1) * J / 24.0;
        }

        
        private static double AreaIntegralIomegaV(double u1, double v1, double u2, double v2, double u3, double v3, double c1, double c2, double c3, double J)
        {
            return  ((2.0 * c3 + c2 + c1) * v3 + (c3 + 2.0 * c2 + c1) * v2 + (c3 + c2 + 2.0 * c1) * v1) * J / 24.0;
        }


        /// <summary>
        /// Exact ∫u² dA = area/6·(u1² + u2² + u3² + u1u2 + u2u3 + u3u1), written with J/12.
        /// </summary>
        private static double AreaIntegralIuu(double u1, double v1, double u2, double v2, double u3, double v3, double c1, double c2, double c3, double J)
        {
            return (u3 * u3 + (u2 + u1) * u3 + u2 * u2 + u1 * u2 + u1 * u1) * J / 12.0;
        }

        
        private static double AreaIntegralIvv(double u1, double v1, double u2, double v2, double u3, double v3, double c1, double c2, double c3, double J)
        {
            return (v3 * v3 + (v2 + v1) * v3 + v2 * v2 + v1 * v2 + v1 * v1) * J / 12.0;
        }


        /// <summary>
        /// Exact ∫uv dA, the same mixed-product pattern as the ω·u kernel.
        /// </summary>
        private static double AreaIntegralIuv(double u1, double v1, double u2, double v2, double u3, double v3, double c1, double c2, double c3, double J)
        {
            return ((2.0 * u3 + u2 + u1) * v3 + (u3 + 2.0 * u2 + u1) * v2 + (u3 + u2 + 2.0 * u1) * v1) * J / 24.0;
        }


        /// <summary>
        /// Exact ∫ω² dA for linear ω, the same pattern as the u² kernel.
        /// </summary>
        private static double AreaIntegralIomegaSquared(double u1, double v1, double u2, double v2, double u3, double v3, double c1, double c2, double c3, double J)
        {
            return (c3 * c3 + (c2 + c1) * c3 + c2 * c2 + c1 * c2 + c1 * c1) * J / 12.0;
        }

        
        /// <summary>
        /// J is twice the signed area, so this returns the triangle area. Summed, it gives the area
        /// of the kept mesh.
        /// </summary>
        private static double AreaIntegralOne(double u1, double v1, double u2, double v2, double u3, double v3, double c1, double c2, double c3, double J)
        {
            return J / 2.0;
        }


        /// <summary>
        /// Exact ∫ω dA = area·(mean of the three values) = J·(c1 + c2 + c3)/6.
        /// </summary>
        private static double AreaIntegralQomega(double u1, double v1, double u2, double v2, double u3, double v3, double c1, double c2, double c3, double J)
        {
            return ((c3 + c2 + c1) * J) / 6.0;
        }


        /// <summary>
        /// Quadratic expression in the vertex coordinates and values, divided by 6. It does not use
        /// J.
        /// </summary>
        private static double AreaIntegralRcrossGradOmega(double u0, double v0, double u1, double v1, double u2, double v2, double c0, double c1, double c2, double J)
        {
            return -((c1 - c0) * v2 * v2 + ((c1 - c2) * v1 + (c2 - c0) * v0) * v2 + (c0 - c2) * v1 * v1 + (c0 - c1) * v0 * v1 + (c2 - c1) * v0 * v0
            + (c1 - c0) * u2 * u2 + ((c1 - c2) * u1 + (c2 - c0) * u0) * u2 + (c0 - c2) * u1 * u1 + (c0 - c1) * u0 * u1 + (c2 - c1) * u0 * u0) / 6.0;
        }

        /// <summary>
        /// Sums a facet kernel over all kept facets. Each facet gets its vertex UV coordinates, the
        /// field values at its vertices and J. J is positive for the counterclockwise facets.
        /// </summary>
        private static double AreaIntegral(ICollection<Facet> facets, List<ParamUV> coordinates, double[] c, IntegratedFacetTerm integratedFacetTerm)
        {
            double result = 0.0;
            foreach (Facet element in facets)
            {
                int v0 = element.Vertex0;
                int v1 = element.Vertex1;
                int v2 = element.Vertex2;

                double x0 = coordinates[v0].U;
                double y0 = coordinates[v0].V;
                double x1 = coordinates[v1].U;
                double y1 = coordinates[v1].V;
                double x2 = coordinates[v2].U;
                double y2 = coordinates[v2].V;

                // Twice the signed area, from the cross product of the edges leaving vertex 0. For
                // example, vertices (0,0), (1,0), (0,1) give 1.
                double J = (x1 - x0) * (y2 - y0) - (x2 - x0) * (y1 - y0);
                result += integratedFacetTerm(x0, y0, x1, y1, x2, y2, c[v0], c[v1], c[v2], J);
            }

            return result;
        }

        /// <summary>
        /// Finds boundary loops as lists of directed edges. An edge shared by two oppositely
        /// oriented facets cancels, so only edges used once remain. Those are then chained into
        /// closed loops by matching endpoints. Returns null when any vertex index exceeds 16 bits,
        /// because the edges are packed with Encode.
        /// </summary>
        public static List<List<Pair<int, int>>> GetBorders(ICollection<Facet> facets)
        {
            Collections.Set<uint> edges = new Collections.Set<uint>();

            // Store the segments that we find along the boundary
            List<List<uint>> borders = new List<List<uint>>();
            Dictionary<uint, List<uint>> edgeMap = new Dictionary<uint, List<uint>>();
            foreach (Facet f in facets)
            {
                int p0 = f.Vertex0;
                int p1 = f.Vertex1;
                int p2 = f.Vertex2;

                // Guards the 16-bit packing, since larger indices would collide in Encode.
                if (p0 > 0xffff || p1 > 0xffff || p2 > 0xffff)
                {
                    return null;
                }

                uint e01 = Encode(p0, p1);
                uint e12 = Encode(p1, p2);
                uint e20 = Encode(p2, p0);

                uint opposite_e01 = Encode(p1, p0);
                uint opposite_e12 = Encode(p2, p1);
                uint opposite_e20 = Encode(p0, p2);

                // If we find something in our set, then our edge can't be on the border.
                if (!edges.Remove(opposite_e01)) edges.Add(e01);
                // Adding an edge removes its reverse if that is already present, so shared
                // interior edges vanish in whichever order the facets come. If two facets use the
                // same direction instead, the edge stays in the set.
                if (!edges.Remove(opposite_e12)) edges.Add(e12);
                if (!edges.Remove(opposite_e20)) edges.Add(e20);
            }

            // Now in our set, we should only have edges that are on the border.  Build the segments.
            foreach (uint edge in edges)
            {
                // Each remaining edge is joined to open chains. edgeMap keys the current endpoints
                // of each open chain, and both ends of one chain point to the same list.
                uint pt0, pt1;
                Decode(edge, out pt0, out pt1);

                List<uint> seg0, seg1;
                bool hasEdge0 = edgeMap.TryGetValue(pt0, out seg0);
                bool hasEdge1 = edgeMap.TryGetValue(pt1, out seg1);

                // If both ends already touch chains, the edge links them. Two different chains
                // merge into one. When the chain is the same on both ends, the edge closes it into
                // a finished loop.
                if (hasEdge0 && hasEdge1)
                {
                    seg0.Add(edge);
                    if (seg0 != seg1)
                    {
                        // Merging appends seg1 after seg0 and redirects every key that pointed to
                        // seg1. Edge order inside a loop may therefore not follow the boundary.
                        // The border and area sums only need each directed edge once, so order
                        // does not matter to them.
                        seg0.AddRange(seg1);
                        
                        List<uint> listsToFix = new List<uint>();
                        foreach (uint key in edgeMap.Keys)
                        {
                            if (edgeMap[key] == seg1)
                            {
                                listsToFix.Add(key);
                            }
                        }

                        foreach (uint listToFix in listsToFix)
                        {
                            edgeMap[listToFix] = seg0;
                        }
                    }
                    else
                    {
                        // A closed loop is complete, and only closed loops reach the result.
                        // Chains still open when the set runs out are dropped.
                        borders.Add(seg0);
                    }

                    // Both endpoints are now interior to a chain or loop, so neither may accept
                    // another edge.
                    edgeMap.Remove(pt0);
                    edgeMap.Remove(pt1);
                }
                else if (hasEdge0)
                {
                    // The edge extends a chain at pt0, and pt1 becomes that chain's new free end.
                    seg0.Add(edge);
                    edgeMap.Remove(pt0);
                    edgeMap.Add(pt1, seg0);
                }
                else if (hasEdge1)
                {
                    // The edge is inserted at the front of the chain reaching pt1, and pt0 becomes
                    // the new free end.
                    seg1.Insert(0, edge);
                    edgeMap.Remove(pt1);
                    edgeMap.Add(pt0, seg1);
                }
                else
                {
                    // The edge touches no chain, so it starts a new one open at both endpoints.
                    List<uint> seg0001 = new List<uint>();
                    seg0001.Add(edge);
                    edgeMap.Add(pt0, seg0001);
                    edgeMap.Add(pt1, seg0001);
                }
            }

            // Unpacks each loop's keys back into (from, to) vertex index pairs for callers.
            List<List<Pair<int, int>>> solution = new List<List<Pair<int, int>>>();
            foreach (List<uint> border in borders)
            {
                List<Pair<int, int>> border2 = new List<Pair<int, int>>();
                foreach (uint e in border)
                {
                    uint e0, e1;
                    Decode(e, out e0, out e1);
                    border2.Add(new Pair<int, int>((int)e0, (int)e1));
                }
                solution.Add(border2);
            }

            return solution;
        }
    }
}

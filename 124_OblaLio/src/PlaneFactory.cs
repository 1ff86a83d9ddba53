/*
 * Builds a construction plane from whatever the user has selected: faces, planes, points, lines,
 * axes, mesh points, block faces, edges or vertices, and sketch curves. CreatePlaneFromObjects
 * tries a fixed chain of strategies and returns the first non-null plane, so the order of that
 * chain decides which reading of an ambiguous selection wins. Most strategies first turn each
 * selected item into a plane, a point or a line through GetPlaneFromObject, GetPointFromObject or
 * LineFactory, and then combine them. Point clouds are fitted with an SVD through their mean.
 * Single curves can widen the selection to the curves they intersect and re-enter the chain.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.Collections;
using OblaLio.SheetMetal;

namespace OblaLio
{
    public static class PlaneFactory
    {
        /// <summary>
        /// Returns null when the face has no modeler face. Otherwise it keeps plane's DirY and
        /// negates DirX when the modeler face is reversed, which turns the plane's normal so it
        /// follows the face's sense. Outside legacy mode it also moves the origin to the face's
        /// parametric middle.
        /// </summary>
        private static IPlane CenterPlaneOnFace( IDesignFace nomFace, IPlane plane )
        {
            IFace modelerFace = nomFace.ModelerFace;
            if( modelerFace == null )
            {
                return null;
            }
            // In legacy mode the plane keeps its original origin; only the reversed-face flip is
            // applied.
            if( LegacyBehavior.IsLegacy( 1.16 ) )
            {
                if( modelerFace.IsReversed )
                {
                    // Unlikely to get here because the old sheet metal cannot appear to be reversed,
                    // but including this for legacy support anyway.
                    return new Plane( plane.Origin, -plane.DirX, plane.DirY );
                }
                else
                {
                    return plane;
                }
            }

            // Center the plane somewhere on the face to make the plane creation work as users expect.
            Point3D positionOnFace = nomFace.ModelerFace.EvalProportion( 0.5, 0.5 ).Point;
            Direction dirX = plane.DirX;
            if( modelerFace.IsReversed )
            {
                dirX = -dirX;
            }
            return new Plane( positionOnFace, dirX, plane.DirY );
        }

        /// <summary>
        /// Create a plane from the given objects.
        /// Plane  selected
        /// Point and Plane selected
        /// 2 parallel planes selected
        /// 1 Line selected
        /// 2 Points/ nodes selected 
        /// 2 end faces of sheetmetal body selected 
        /// </summary>
        /// <param name="selection"></param>
        /// <returns></returns>
        public static IPlane CreatePlaneFromObjects( ICollection<IEvaluation> selection )
        {
            // Each strategy returns null when it does not apply, and ?? falls through to the next
            // one. A selection that several strategies accept therefore gets the earliest one's
            // plane. Moving a strategy in this chain changes results for existing selections, not
            // just for new ones.
            return
                GetPlaneFromEndpoint( selection ) ??
                GetPlaneFromPlanarCurves( selection ) ??
                GetMidPlane( selection ) ??
                GetPlaneFromPlaneAndLine( selection ) ??
                GetPlaneFromPlanarPlanes( selection ) ??
                GetPlaneFromPointAndPlane( selection ) ??
                GetPlaneFromSingleLine( selection ) ??
                GetPlaneFromMeshPoints( selection ) ??
                GetPlaneFromBlockFaces( selection ) ??
                GetPlaneFromBlockEdges( selection ) ??
                GetPlaneFromBlockVertices( selection );
        }

        /// <summary>
        /// Handles a selection that resolves to one line, axis or interpolated line. Null is
        /// returned when no line is found or when the selection does not have a single member.
        /// </summary>
        public static IPlane GetPlaneFromSingleLine( IEnumerable<IEvaluation> selection )
        {
            // Note: for 1.329 and earlier, this function flows in different directions depending on what is selected
            // e.g. single line that is not selectable is postponed to the 4th selection to return GetArbitraryPlaneThroughAxis
            // while the same for an axis returns CoordinateSystem.UnitY, UnitZ
            ILine line = LineFactory.GetCommonLineOrAxisOrInterpolatedLineFromObjects( selection, false );
            if( line == null )
            {
                return null;
            }

            IEvaluation evaluation;
            // The special cases below apply only when there is exactly one selected item.
            // Multi-item selections that still yield a common line return null here and are left
            // to other strategies.
            if( selection.TryGetSingleMember( out evaluation ) )
            {
                INominalEdge edge = evaluation as INominalEdge;
                if( edge != null )
                {
                    // A single edge that is not on a folded or unfolded sheet metal part stops
                    // here with null. It does not reach the axis or neighbour fallbacks further
                    // down.
                    PartType type = edge.GetParent<IPart>().Type;
                    if( type != PartType.SheetMetalFolded && type != PartType.SheetMetalUnfolded )
                    {
                        return null;
                    }

                    if( !LegacyHelper.NewSheetMetal )
                    {
                        return null;
                    }

                    INominalFace nominalFace = SheetMetal.SheetMetalGeometry.GetEndFace(edge);
                    // When the sheet metal edge has no end face, control falls through to the axis
                    // test and then to the neighbour and arbitrary-plane fallbacks.
                    if( nominalFace != null )
                    {
                        IPlane planeFace = nominalFace.GetGeometry<IPlane>();
                        if( planeFace == null )
                        {
                            return null;
                        }

                        return CenterPlaneOnFace( nominalFace, planeFace );
                    }
                }

                ICoordinateSystemAxis axis = evaluation as ICoordinateSystemAxis;
                // Under current behaviour an axis gives the plane spanned by the coordinate
                // system's other two directions, taken in cyclic order (X gives Y,Z; Y gives Z,X;
                // Z gives X,Y). That plane is perpendicular to the picked axis and passes through
                // its origin.
                if( axis != null && LegacyBehavior.IsCurrent( 1.329 ) )
                {
                    switch( axis.AxisId )
                    {
                        case AxisId.X:
                            return new Plane( axis.Origin, axis.CoordinateSystem.DirY, axis.CoordinateSystem.DirZ );
                        case AxisId.Y:
                            return new Plane( axis.Origin, axis.CoordinateSystem.DirZ, axis.CoordinateSystem.DirX );
                        case AxisId.Z:
                            return new Plane( axis.Origin, axis.CoordinateSystem.DirX, axis.CoordinateSystem.DirY );
                        default:
                            return null;
                    }
                }

                // Neighbouring curves are tried first so that a curve lying in a sketch with other
                // curves gets their common plane. Only an isolated line gets an arbitrary plane
                // that contains it.
                return GetPlaneFromNeighbors( evaluation ) ?? GetArbitraryPlaneThroughAxis( line );
            }

            return null;
        }

        /// <summary>
        /// True when the selection carries an intersection table and that table reports at least
        /// one intersection for it. Items without such a table give false.
        /// </summary>
        public static bool TrimmedCurveHasNeighbors( IEvaluation singleSelection )
        {
            IHasIntersectingSiblings curveWithId = singleSelection as IHasIntersectingSiblings;

            if( curveWithId == null )
            {
                return false;
            }

            IIntersectionTable table = curveWithId.IntersectionTable;
            return table.GetIntersections( CollectionHelper.Collection<IGeometric>( curveWithId ) ).Any();
        }

        /// <summary>
        /// Collects the selected curve plus every curve its intersection table reports as crossing
        /// it, then re-runs the whole CreatePlaneFromObjects chain on that set. The set always has
        /// at least two members, so GetPlaneFromEndpoint, which requires exactly one item, rejects
        /// it.
        /// </summary>
        public static IPlane GetPlaneFromNeighbors( IEvaluation singleSelection )
        {
            IHasIntersectingSiblings curveWithId = singleSelection as IHasIntersectingSiblings;
            IPlane plane = null;

            if( curveWithId != null )
            {
                IIntersectionTable table = curveWithId.IntersectionTable;
                HashSet<IEvaluation> hashSet = new HashSet<IEvaluation>();
                hashSet.Add( curveWithId );
                hashSet.AddRange( from intersection in table.GetIntersections( CollectionHelper.Collection<IGeometric>( curveWithId ) )
                                  select intersection.Second );
                // A count of one means no distinct neighbour was found; the HashSet drops a
                // neighbour equal to the curve itself. In that case null is returned instead of
                // recursing.
                if( hashSet.Count > 1 )
                {
                    plane = CreatePlaneFromObjects( hashSet );
                }
            }

            return plane;
        }

        /// <summary>
        /// Create a plane containing the selected points.
        /// </summary>
        /// <param name="points"></param>
        /// <returns></returns>
        public static IPlane CreatePlaneFromPoints( ICollection<Point3D> points )
        {
            // Unlike GetPlaneFromPoints, this fit also rejects the result when the points are not
            // close to coplanar. A residual above Accuracy.LengthAccuracy gives null.
            double rms;
            IPlane plane = null;
            if( !LeastSquares.LeastSquaresPlane( points, out plane, out rms ) )
            {
                return null;
            }
            if( rms > Accuracy.LengthAccuracy )
            {
                return null;
            }
            return plane;
        }

        /// <summary>
        /// Returns the object's plane with its origin moved to the projection of the object's
        /// bounding-box centre, keeping DirX and DirY. For example, a plane at z=0 with a box
        /// centred at (5,5,3) gets origin (5,5,0).
        /// </summary>
        public static IPlane GetCenteredPlaneFromObject( IEvaluation obj )
        {
            IPlane plane = PlaneFactory.GetPlaneFromObject( obj );
            if( plane == null )
            {
                return null;
            }

            IBounded bounded = obj as IBounded;
            if( bounded != null )
            {
                Box box = bounded.GetBoundingBox( Matrix.Identity );
                // An empty box leaves the plane as GetPlaneFromObject returned it.
                if( !box.IsEmpty )
                {
                    return new Plane( plane.ProjectPoint( box.Center ).Point, plane.DirX, plane.DirY );
                }
            }

            return plane;
        }


        /// <summary>
        /// Tries each kind of object in turn and returns at the first match, so an object that fits
        /// several cases is resolved by the earliest test. Returns null for anything unrecognised,
        /// including faces that are neither planar nor subdivision faces.
        /// </summary>
        public static IPlane GetPlaneFromObject( IEvaluation obj )
        {
            IHasGeometry geometric = NominalHelper.GetHasGeometry<IPlane>( obj );
            if( geometric != null )
            {
                return geometric.GetGeometry<IPlane>();
            }

            IDesignBody body = obj as IDesignBody;
            // A layout body without faces skips this case and continues to the later type checks.
            if( ( body != null ) && body.Faces.Count > 0 && body.Type == DesignBodyType.Layout )
            {
                // For Layout geometry, we want to get the plane for the face rather
                // than the axial or any other trimmed curve
                return 
                    GetPlaneFromObject( body.Faces.First() );
            }

            IPlanarEvaluation planarEvaluation = obj as IPlanarEvaluation;
            if( planarEvaluation != null )
            {
                return planarEvaluation.Plane;
            }

            INominalSketchCurveGroup group = obj as INominalSketchCurveGroup;
            if (group != null)
            {
                return GetPlaneFromPlanarCurves(group.GroupCurves);
            }

            IMeshPoint meshPt = obj as IMeshPoint;
            if (meshPt != null)
            {
                List<IEvaluation> selection = new List<IEvaluation>();
                selection.Add(meshPt);
                // A single mesh point is wrapped in a one-item selection. For a non-area point
                // this yields one position, fewer than the three the fit needs, so the result is
                // null.
                return GetPlaneFromMeshPoints(selection);
            }

            IBlockFace blockFace = obj as IBlockFace;
            if (blockFace != null)
            {
                List<IEvaluation> selection = new List<IEvaluation>();
                selection.Add(blockFace);
                return GetPlaneFromBlockFaces(selection);
            }

            INominalFace nomFace = obj as INominalFace;
            if (nomFace != null)
            {
                // Subdivision faces have no analytic plane, so a plane is fitted through the
                // corner positions of their edges instead.
                ISubDivFace subdivFace = nomFace.GetMaster().ModelerFace as ISubDivFace;
                if (subdivFace != null)
                {
                    HashSet<IVertex> modPts = new HashSet<IVertex>();

                    foreach (IEdge edge in subdivFace.Edges)
                    {
                        // Edges lacking a start or end vertex are skipped. The HashSet keeps each
                        // vertex shared by neighbouring edges only once, so shared corners do not
                        // weight the fit.
                        if (edge.Start != null && edge.End != null)
                        {
                            modPts.Add(edge.Start);
                            modPts.Add(edge.End);
                        }
                    }

                    List<Point3D> points = new List<Point3D>();
                    // Vertex positions belong to the master face; an occurrence maps them into its
                    // own placement before fitting.
                    INominalFaceOcc occ = nomFace as INominalFaceOcc;
                    if (occ != null)
                    {
                        Matrix xform = occ.TransformFromMaster;
                        foreach (IVertex vtx in modPts)
                        {
                            points.Add(xform * vtx.Position);
                        }
                    }
                    else
                    {
                        foreach (IVertex vtx in modPts)
                        {
                            points.Add(vtx.Position);
                        }
                    }

                    // The fit needs more than two distinct vertices and applies no flatness
                    // tolerance.
                    return GetPlaneFromPoints(points);
                }
            }

            return null;
        }


        /// <summary>
        /// Returns the origin of a point curve, otherwise the origin of a frame, otherwise null.
        /// Null input also gives null.
        /// </summary>
        public static Point3D? GetPointFromObject( IHasGeometry hasGeometry )
        {
            if( hasGeometry == null )
            {
                return null;
            }

            IPointCurve point = hasGeometry.GetGeometry<IPointCurve>();
            if( point != null )
            {
                return point.Origin;
            }

            IFrame frame = hasGeometry.GetGeometry<IFrame>();
            if( frame != null )
            {
                return frame.Origin;
            }

            return null;
        }
        /// <summary>
        /// Block vertices, subdivision edges and weld points are resolved directly. Everything
        /// else, including ordinary nominal edges, goes through the object's geometry.
        /// </summary>
        public static Point3D? GetPointFromObject( IEvaluation eval )
        {

            if( eval is IBlockVertex )
            {
                return ( eval as IBlockVertex ).Position;
            }
            else if( eval is INominalEdge )
            {

                INominalEdge edge = ( eval as INominalEdge );
                // A live subdivision edge is represented by the point halfway along its parameter
                // range.
                if( ! edge.IsDeleted && edge.ModelerEdge is ISubDivEdge )
                {
                    return edge.ModelerEdge.EvalProportion( 0.5 ).Point;
                }
            }
            if( eval is IWeldPoint )
            {
                return ( eval as IWeldPoint ).Position;
            }

            return GetPointFromObject( NominalHelper.GetHasGeometry<IGeometry>( eval ) );
        }

        /// <summary>
        /// Finds a plane from one plane and one point.
        /// </summary>
        /// <param name="selection"></param>
        /// <returns></returns>
        static IPlane GetPlaneFromPointAndPlane( ICollection<IEvaluation> selection )
        {
            // Requires exactly two selected items.
            if( selection.Count != 2 )
            {
                return null;
            }

            IPlane referencePlane = null;
            Point3D? point = null;
            // Each slot keeps the first value found, and both are tested on every item. A single
            // item may therefore supply both the plane and the point.
            foreach( IEvaluation item in selection )
            {
                if( referencePlane == null )
                {
                    referencePlane = PlaneFactory.GetPlaneFromObject( item );
                }
                if( point == null )
                {
                    point = PlaneFactory.GetPointFromObject( item );
                }
            }

            if( referencePlane == null || point == null )
            {
                return null;
            }
            else
            {
                // The result is the reference plane moved so that its origin is the point, keeping
                // its axes and so its orientation.
                return new Plane( point.Value, referencePlane.DirX, referencePlane.DirY );
            }
        }

        /// <summary>
        /// Finds a plane that is common to all supplied planar selection 
        /// </summary>
        /// <param name="selection"></param>
        /// <returns></returns>
        static IPlane GetPlaneFromPlanarPlanes( IEnumerable<IEvaluation> selection )
        {
            // Every item must yield a plane, and all planes must coincide with the first one;
            // otherwise the result is null. An empty selection also gives null.
            IPlane commonPlane = null;
            foreach( IEvaluation o in selection )
            {
                IPlane plane = PlaneFactory.GetPlaneFromObject( o );
                if( plane == null )
                {
                    return null;
                }

                if( commonPlane == null )
                {
                    commonPlane = plane;
                }
                else
                {
                    if( !Plane.Coincident( plane, commonPlane ) )
                    {
                        return null;
                    }
                }
            }

            return commonPlane;
        }

        /// <summary>
        /// Converts each item to a trimmed curve and returns their common plane if they are
        /// coplanar. Items that yield neither a curve nor a point are skipped. Points become
        /// degenerate point curves, so a point plus a curve can also define the plane.
        /// </summary>
        static IPlane GetPlaneFromPlanarCurves( IEnumerable<IEvaluation> selection )
        {
            List<ITrimmedCurve> curves = new List<ITrimmedCurve>();
            foreach( IEvaluation o in selection )
            {
                IHasGeometry hasGeom = NominalHelper.GetHasGeometry<ICurve>( o );
                if( hasGeom == null )
                {
                    var point = GetPointFromObject(o);
                    if( point != null )
                    {
                        curves.Add( TrimmedCurve.Create( new PointGeometryCurve( point.Value ) ) );
                    }
                }
                else
                {
                    ITrimmedCurve trimmed = hasGeom as ITrimmedCurve;
                    if( trimmed == null )
                    {
                        ICurve curve = hasGeom as ICurve;
                        if( curve != null )
                        {
                            // Only lines get this short explicit interval; other untrimmed curves
                            // use the default trimming.
                            if( curve is ILine )
                            {
                                // TrimmedCurve.Create uses a really big length for lines
                                trimmed = TrimmedCurve.Create( curve as ILine, new Interval( 0.0, 0.02 ) );
                            }
                            else
                            {
                                trimmed = TrimmedCurve.Create( curve );
                            }
                        }
                    }

                    if( trimmed != null )
                    {
                        curves.Add( trimmed );
                    }
                }
            }

            IPlane commonPlane;
            // With no usable curves, null is returned without calling IsPlanarSet.
            if( curves.Count > 0 && TrimmedCurve.IsPlanarSet( curves, out commonPlane ) )
            {
                return commonPlane;
            }

            return null;
        }

        /// <summary>
        /// Gathers positions from the mesh points in the selection and ignores every other item. An
        /// area-coded point contributes all positions from WalkPositions; any other code
        /// contributes only the start of its hit curve.
        /// </summary>
        static IPlane GetPlaneFromMeshPoints( ICollection<IEvaluation> selection )
        {
            IList<Point3D> meshPts = new List<Point3D>();
            foreach( IEvaluation o in selection )
            {
                IMeshPoint meshPt = o as IMeshPoint;
                if( meshPt != null )
                {
                    if( meshPt.Code == MeshPointCode.Area )
                    {
                        foreach( Point3D pt in meshPt.WalkPositions( true ) )
                        {
                            meshPts.Add( pt );
                        }
                    }
                    else
                    {
                        meshPts.Add( meshPt.HitPointCurve.StartPoint );
                    }
                }
            }

            return GetPlaneFromPoints(meshPts);
        }

        /// <summary>
        /// Fits a least-squares plane through more than two points and returns it through their
        /// mean. No residual tolerance is applied, so scattered points still give a plane; fewer
        /// than three points give null.
        /// </summary>
        static IPlane GetPlaneFromPoints( IList<Point3D> meshPts )
        {
            IPlane plane = null;
            if( meshPts.Count > 2 )
            {
                // Find the mean value
                Point3D meanValue = new Point3D( 0, 0, 0 );
                foreach( Point3D pt in meshPts )
                {
                    meanValue.X += pt.X;
                    meanValue.Y += pt.Y;
                    meanValue.Z += pt.Z;
                }
                meanValue.X /= meshPts.Count;
                meanValue.Y /= meshPts.Count;
                meanValue.Z /= meshPts.Count;

                // Columns are the points relative to their mean. For example, (0,0,0), (2,0,0) and
                // (0,2,0) have mean (2/3,2/3,0), and their centred z-row is all zero.
                double[,] A = new double[3, meshPts.Count];
                int j = 0;
                foreach( Point3D pt in meshPts )
                {
                    A[0, j] = pt.X - meanValue.X;
                    A[1, j] = pt.Y - meanValue.Y;
                    A[2, j] = pt.Z - meanValue.Z;

                    j++;
                }

                // Use SVD to find the least squares normal direction.

                Double[] q = new double[3];
                Double[,] u = new double[3, 3];
                Double[,] vt = null;

                SVD.bdsvd.rmatrixsvd( A, 3, meshPts.Count, ref q, ref u, ref vt );

                // The column of u for the smallest singular value is the direction of least
                // spread, which is the fitted plane's normal. In the example above that value is 0
                // and the column is ±(0,0,1).
                int small = 0;
                if( q[1] < q[small] )
                {
                    small = 1;
                }
                if( q[2] < q[small] )
                {
                    small = 2;
                }
                Direction normal = new Direction( u[0, small], u[1, small], u[2, small] );

                // Need to align the normal vector to the side on the the mesh point.
                Direction vector1 = new Direction( meshPts[1] - meshPts[0] );
                Direction vector2 = new Direction( meshPts[2] - meshPts[0] );
                // The SVD sign is arbitrary. The normal is flipped to agree with the winding of
                // the first three points, so the order of the points fixes the side. For the
                // example, (2,0,0) × (0,2,0) points along +Z, so the normal becomes +Z.
                Direction crossDir = Direction.Cross( vector1, vector2 );
                if( normal * crossDir < 0 )
                {
                    normal = -normal;
                }
                if( !normal.IsZero )
                {
                    plane = new Plane( meanValue, normal );
                }
            }

            return plane;
        }

        /// <summary>
        /// Turns selected block faces into their corner vertices and fits a plane through them.
        /// Structured faces use BlockVertices and others their top-face vertices. AddUnique keeps a
        /// corner shared by several faces only once.
        /// </summary>
        static IPlane GetPlaneFromBlockFaces( ICollection<IEvaluation> selection )
        {
            IList<IEvaluation> vertices = new List<IEvaluation>();
            foreach( IEvaluation o in selection )
            {
                IBlockFace blockFace = o as IBlockFace;
                if( blockFace != null )
                {
                    // SketchPlane selection can have both vertices and edges
                    // as the selection, handling the case when face is selected
                    // return the  4 vertices/corner points of the selected face
                    if( blockFace.Structured )
                    {
                        vertices.AddUnique( blockFace.BlockVertices );
                    }
                    else
                    {
                        vertices.AddUnique( blockFace.TopFaceVerts );
                    }
                }
            }

            return GetPlaneFromBlockVertices(vertices);
        }

        /// <summary>
        /// Replaces each selected block edge by its two end vertices, deduplicated with AddUnique.
        /// The vertices are then fitted, so two or more non-collinear edges are needed for more
        /// than two points.
        /// </summary>
        static IPlane GetPlaneFromBlockEdges( ICollection<IEvaluation> selection )
        {
            IList<IEvaluation> vertices = new List<IEvaluation>();
            foreach( IEvaluation o in selection )
            {
                IBlockEdge blockEdge = o as IBlockEdge;
                if( blockEdge != null )
                {
                    vertices.AddUnique( blockEdge.StartVertex );
                    vertices.AddUnique( blockEdge.EndVertex );
                }
            }

            return GetPlaneFromBlockVertices(vertices);
        }

        /// <summary>
        /// Uses only the block vertices in the selection. The fit matches GetPlaneFromPoints: mean
        /// origin, smallest-singular-vector normal, orientation from the winding of the first three
        /// points, and null for fewer than three points.
        /// </summary>
        static IPlane GetPlaneFromBlockVertices( ICollection<IEvaluation> selection )
        {
            IPlane plane = null;

            IList<Point3D> meshPts = new List<Point3D>();
            foreach( IEvaluation o in selection )
            {
                IBlockVertex blockVertex = o as IBlockVertex;
                if( blockVertex != null )
                {
                    meshPts.Add( blockVertex.Position );
                }
            }

            if( meshPts.Count > 2 )
            {
                // Find the mean value
                Point3D meanValue = new Point3D( 0, 0, 0 );
                foreach( Point3D pt in meshPts )
                {
                    meanValue.X += pt.X;
                    meanValue.Y += pt.Y;
                    meanValue.Z += pt.Z;
                }
                meanValue.X /= meshPts.Count;
                meanValue.Y /= meshPts.Count;
                meanValue.Z /= meshPts.Count;

                double[,] A = new double[3, meshPts.Count];
                int j = 0;
                foreach( Point3D pt in meshPts )
                {
                    A[0, j] = pt.X - meanValue.X;
                    A[1, j] = pt.Y - meanValue.Y;
                    A[2, j] = pt.Z - meanValue.Z;

                    j++;
                }

                // Use SVD to find the least squares normal direction.

                Double[] q = new double[3];
                Double[,] u = new double[3, 3];
                Double[,] vt = null;

                SVD.bdsvd.rmatrixsvd( A, 3, meshPts.Count, ref q, ref u, ref vt );

                int small = 0;
                if( q[1] < q[small] )
                {
                    small = 1;
                }
                if( q[2] < q[small] )
                {
                    small = 2;
                }
                Direction normal = new Direction( u[0, small], u[1, small], u[2, small] );

                // Need to align the normal vector to the side on the the mesh point.
                Direction vector1 = new Direction( meshPts[1] - meshPts[0] );
                Direction vector2 = new Direction( meshPts[2] - meshPts[0] );
                Direction crossDir = Direction.Cross( vector1, vector2 );
                if( normal * crossDir < 0 )
                {
                    normal = -normal;
                }
                if( !normal.IsZero )
                {
                    plane = new Plane( meanValue, normal );
                }
            }

            return plane;
        }

        /// <summary>
        /// Builds the plane that contains a line and is perpendicular to a selected plane. The
        /// plane slot is filled by the first item that yields a centred plane, and the line slot by
        /// the first item that yields a line.
        /// </summary>
        static IPlane GetPlaneFromPlaneAndLine( ICollection<IEvaluation> selection )
        {
            IPlane plane = null;
            ILine line = null;
            IEvaluation planeObject = null;
            foreach( IEvaluation o in selection )
            {
                if( plane == null )
                {
                    plane = PlaneFactory.GetCenteredPlaneFromObject( o );
                    if( plane != null )
                    {
                        planeObject = o;
                    }
                }
                if( line == null )
                {
                    line = LineFactory.GetLineFromObject( o );
                }
            }

            if( plane == null )
            {
                return null;
            }
            else if( line == null )
            {
                // When no item is directly a line, the items other than the plane's source are
                // tried as a common line or axis.
                line = LineFactory.GetCommonLineOrAxisOrInterpolatedLineFromObjects( selection.Where( o => o != planeObject ), false ); // support the axis case
            }
            if( line != null )
            {
                Direction lineDir = line.Direction;
                // For a plane normal of +Z and a line along +X, cross1 = X × Z = −Y and cross2 =
                // −Y × X = +Z. The result is spanned by X and Z and contains the line. A line
                // parallel to the normal gives a zero cross1 and null.
                Direction cross1 = Vector.Cross( lineDir, plane.Direction ).Direction;
                if( !cross1.IsZero )
                {
                    Direction cross2 = Vector.Cross( cross1, lineDir ).Direction;

                    return new Plane( line.Origin, lineDir, cross2 );
                }
            }
            return null;
        }

        /// <summary>
        /// A single segment point with a usable tangent gives the plane through that point normal
        /// to the tangent. A zero tangent gives null.
        /// </summary>
        static IPlane GetPlaneFromEndpoint( ICollection<IEvaluation> selection )
        {
            if( selection.Count != 1 )
            {
                return null;
            }

            ISegmentPoint p = selection.First() as ISegmentPoint;
            if( p != null )
            {
                if( !p.Tangent.IsZero )
                {
                    return new Plane( p.Point, p.Tangent );
                }
            }

            return null;
        }


        /// <summary>
        /// dir1 and dir2 are both perpendicular to the line. The plane is spanned by the line's
        /// direction and dir2, so it contains the line, but its rotation about the line is
        /// arbitrary.
        /// </summary>
        public static IPlane GetArbitraryPlaneThroughAxis( ILine line )
        {
            Direction dir1 = line.Direction.ArbitraryPerpendicular;
            Direction dir2 = Vector.Cross( dir1, line.Direction ).Direction;

            return new Plane( line.Origin, line.Direction, dir2 );
        }

        /// <summary>
        /// Given exactly two items, returns the plane midway between them. Coincident planes give
        /// the first plane, parallel planes give the plane halfway between them, and two
        /// intersecting faces give the bisecting plane that separates them.
        /// </summary>
        static IPlane GetMidPlane( ICollection<IEvaluation> selection )
        {
            if( selection.Count != 2 )
            {
                return null;
            }

            IPlane plane1 = null;
            IPlane plane2 = null;

            IEvaluation eval1 = selection.First();
            IEvaluation eval2 = selection.Last();

            IDesignFace face1 = eval1 as IDesignFace;
            IDesignFace face2 = eval2 as IDesignFace;

            if( face1 != null )
            {
                // Design faces use their surface plane without centring. Other items fall back to
                // the bounding-box-centred plane below.
                plane1 = face1.ModelerFace.GetSurface<IPlane>();
            }

            if( face2 != null )
            {
                plane2 = face2.ModelerFace.GetSurface<IPlane>();
            }

            plane1 = plane1 ?? PlaneFactory.GetCenteredPlaneFromObject( eval1 );
            plane2 = plane2 ?? PlaneFactory.GetCenteredPlaneFromObject( eval2 );

            if( plane1 == null || plane2 == null )
            {
                return null;
            }

            if( Plane.Coincident( plane1, plane2 ) )
            {
                // Return the plane selected.
                return plane1;
            }

            // The planes could by parallel or intersecting.
            if( plane1.DirZ.IsParallelTo( plane2.DirZ ) )
            {
                // The gap is measured along plane2's normal from plane1's origin. For example, z=0
                // with origin (0,0,0) against z=10 projects to (0,0,10), giving a mid-plane at z=5
                // with plane1's axes.
                Point3D point1 = plane1.Origin;
                Point3D point2 = plane2.ProjectPoint( point1 ).Point;

                LineSegment midLine =
                    new LineSegment( point1, point2 );

                return new Plane( midLine.MidPoint, plane1.DirX, plane1.DirY );
            }

            // Only two actual design faces can be bisected when they intersect, because the
            // extreme-point tests below need face geometry.
            if( face1 == null || face2 == null )
            {
                return null;
            }

            ILine intersectionLine;
            // A return value other than 1 means no single intersection line was found, and the
            // method returns null.
            if( plane1.TryIntersectPlanes( plane2, out intersectionLine ) == 1 )
            {
                // The mid-planes bisect the opposite directions of the two normals.
                Plane plane12 = new Plane( intersectionLine.Origin, ( plane1.DirZ - plane2.DirZ ).Direction );
                // Both bisecting planes contain the intersection line. With unit normals, one has
                // normal n1 − n2 and the other n1 + n2; these are the two candidate mid-planes.
                Plane plane34 = new Plane( intersectionLine.Origin, ( plane1.DirZ + plane2.DirZ ).Direction );

                // Simple extreme point tests on the faces tell us which is the mid-plane that we want.
                Point3D f1p, f1n, f2p, f2n;
                // For each face, the extreme points are taken both ways along the in-face
                // direction perpendicular to the intersection line. That direction is the cross
                // product of the line direction and the face's normal. If any extreme point cannot
                // be found, null is returned.
                if( face1.TryGetExtremePoint( Vector.Cross( intersectionLine.Direction, plane1.DirZ ).Direction,
                    intersectionLine.Direction, plane1.DirZ, out f1p )
                    && face1.TryGetExtremePoint( -Vector.Cross( intersectionLine.Direction, plane1.DirZ ).Direction,
                    intersectionLine.Direction, plane1.DirZ, out f1n )
                    && face2.TryGetExtremePoint( Vector.Cross( intersectionLine.Direction, plane2.DirZ ).Direction,
                    intersectionLine.Direction, plane2.DirZ, out f2p )
                    && face2.TryGetExtremePoint( -Vector.Cross( intersectionLine.Direction, plane2.DirZ ).Direction,
                    intersectionLine.Direction, plane2.DirZ, out f2n ) )
                {
                    // See whether the two faces lie on opposite sides of the mid-plane.
                    bool f1Side1 = Accuracy.LengthIsNegative( Vector.Dot( f1p - plane12.Origin, plane12.DirZ ) + Vector.Dot( f1n - plane12.Origin, plane12.DirZ ) );
                    // Each face's two extreme points have their signed distances to the candidate
                    // plane summed, and a negative sum puts the face on that plane's negative
                    // side. The candidate is accepted when the two faces fall on different sides.
                    bool f2Side1 = Accuracy.LengthIsNegative( Vector.Dot( f2p - plane12.Origin, plane12.DirZ ) + Vector.Dot( f2n - plane12.Origin, plane12.DirZ ) );

                    if( f1Side1 != f2Side1 )
                    {
                        return plane12;
                    }

                    // The second candidate is tested the same way. The f2Side1 variable is reused
                    // here to hold face 2's side of plane34.
                    bool f1Side2 = Accuracy.LengthIsNegative( Vector.Dot( f1p - plane34.Origin, plane34.DirZ ) + Vector.Dot( f1n - plane34.Origin, plane34.DirZ ) );
                    f2Side1 = Accuracy.LengthIsNegative( Vector.Dot( f2p - plane34.Origin, plane34.DirZ ) + Vector.Dot( f2n - plane34.Origin, plane34.DirZ ) );

                    if( f1Side2 != f2Side1 )
                    {
                        return plane34;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// The plane through the origin with the given normal.
        /// </summary>
        public static IPlane CreatePlane( Point3D origin, Direction normal )
        {
            // The normal becomes the plane's Z direction. The in-plane X and Y axes are left to
            // the Plane constructor.
            return new Plane( origin, normal );
        }
    }
}

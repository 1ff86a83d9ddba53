/*
 * Works out and caches the rectangle a datum plane covers, given in the plane's UV parameters, and
 * uses it to build the plane's outline, filled interior and section-plane crossing line for
 * drawing and for cursor hit-testing. The rectangle comes, in order of preference, from the
 * datum's sketch contents, then from the part's bodies, meshes and optionally sketch curves
 * projected onto the plane, or else from grid and scene sizes. Mirror datums use the overlap of
 * the bodies on both sides. Two caches, the contents box and the extent, each have an UpdateStatus
 * that DoUpdate resets. The hit, draw and bounding-box methods refresh the contents first, because
 * the extent is computed from them. GetUpdatedVertices turns the extent into a closed polygon,
 * square or with rounded corners for pinned datums, which the draw, hit and section code all
 * share.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DxWrapper;
using Matrix = OblaLio.Geometry.Matrix;
using Box = OblaLio.Geometry.Box;
using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Class that renders a datum plane using Dx
    /// </summary>
    public class DatumPlaneDisplay : DatumDisplay
    {
        /// <summary>
        /// default inflation factor used when determining the extents from the model extents
        /// </summary>
        internal static double DefaultInflation = .15;
        /// <summary>
        /// Half-width of the square DefaultExtent: with .10 it spans -0.10 to 0.10 in both U and V.
        /// </summary>
        public const double EnlargeFactor = .10;

        /// <summary>
        /// The datum being displayed; its Type selects which extent rules apply, and its Plane maps
        /// UV parameters to model points.
        /// </summary>
        readonly OblaLio.IDatumPlanarBase datum;

        /// <summary>
        /// Guards extent: NeedsUpdate after construction or DoUpdate, Updating while ComputeExtent
        /// runs, and Updated afterwards, even if ComputeExtent threw.
        /// </summary>
        UpdateStatus extentUpdateStatus;
        /// <summary>
        /// Rectangle in the datum plane's UV parameters from which the outline and interior are
        /// built; it starts empty.
        /// </summary>
        BoxUV extent;
        /// <summary>
        /// Guards contentsBox, contentsExtent and supportsContentsBox together, with the same three
        /// states as extentUpdateStatus.
        /// </summary>
        UpdateStatus contentsBoxUpdateStatus;
        /// <summary>
        /// Model-space bounding box of the datum's sketch contents, Box.Empty when there are none.
        /// </summary>
        Box contentsBox;
        /// <summary>
        /// The corners of contentsBox projected onto the plane as UV params; ComputeExtent uses
        /// this first when it is not empty.
        /// </summary>
        BoxUV contentsExtent;
        /// <summary>
        /// True for Planar, WorkPlane, Face and Sketch datums, whose extent comes from contents or
        /// from the part; false for every other type, Mirror included.
        /// </summary>
        bool supportsContentsBox;
        /// <summary>
        /// Triangle list built by DrawInterior and reused until DoUpdate clears it or a different
        /// enlargement is asked for.
        /// </summary>
        CustomVertex.PositionOnly[] vertexBuffer;
        /// <summary>
        /// Enlargement that the cached vertexBuffer was built with; DrawInterior compares against
        /// it to decide whether to rebuild.
        /// </summary>
        private double defaultEnlargement;

        /// <summary>
        /// Determines if a cursor pick falls within datum plane using DxSelect and returns a Selectionhit
        /// </summary>
        /// <param name="scene">the graphics scene</param>
        /// <param name="datumOcc">the datum associated with the display</param>
        /// <param name="cursorRay">the cursor pick ray</param>
        /// <returns>SelectionHit</returns>
        SelectionHit GetPlaneHit(GraphicsScene scene, IDatumBase datumOcc, ICursorRay cursorRay)
        {
            while (true)
            {
                // Must run first because GetUpdatedVertices reads extent without refreshing it.
                CheckUpdateExtentsAndContentsBox(scene);
                // An empty extent has no polygon, so nothing can be hit.
                if (!extent.IsEmpty)
                {
                    // datums aren't allowed to select outside their original bounds
                    double inflation = scene.CalculateDatumInflation(cursorRay.PixelSize);
                    // Rounding is off, so these are five points: the inflated extent's corners
                    // [0,0], [0,1], [1,1], [1,0] and the first one again to close the outline.
                    Point3D[] vertices = GetUpdatedVertices(scene, inflation, Matrix.Identity);

                    // now check the plane itself
                    Box box = new Box(vertices);

                    // A ray that misses the polygon's bounding box can hit neither an edge nor the
                    // interior, so the finer tests are skipped.
                    if (cursorRay.QuickReject(box))
                        return SelectionHit.Empty;

                    Point3D point;
                    bool drawOutline = true;
                    DatumPlaneGraphicsAttribute planeGraphicsAttribute;
                    // An outline color that is explicitly set but empty turns off edge picking; if
                    // no attribute is found, drawOutline stays true.
                    if (AppearanceHelper.GetDatumPlaneAttribute(datumOcc, out planeGraphicsAttribute) && planeGraphicsAttribute.IsOutlineColorSet )
                    {
                        if (planeGraphicsAttribute.OutlineColor.IsEmpty)
                        {
                            drawOutline = false;
                        }
                    }
                    // Under the ClipPlaneNoOutline option, a datum listed in the window's clip
                    // datums loses edge picking unless it has an explicit outline color.
                    if(IncubatorOptions.ClipPlaneNoOutline)
                    {
                        if (scene.HostWindow.ClipDatums.ContainsKey(this.datum))
                        {
                            if (planeGraphicsAttribute == null || !planeGraphicsAttribute.IsOutlineColorSet)
                            {
                                drawOutline = false;
                            }
                        }
                    }
                    if (drawOutline)
                    {
                        // Tests each of the four edges as a tessellated polyline and returns on
                        // the first one close enough to the ray; the distance along the ray comes
                        // from projecting the hit point onto it.
                        for (int i = 0; i < vertices.Length - 1; ++i)
                        {
                            ITrimmedCurve line = new LineSegment(vertices[i], vertices[i + 1]);

                            if (CursorRay.IsSelectPolyline(cursorRay, (IList<Point3D>)line.GetPolyline((PolylineAccuracy)GraphicsSceneContext.TessellationQuality), out point))
                                return new SelectionHit(datum, point, cursorRay.Ray.ProjectPoint(point).Param);
                        }
                    }
                    // The quad is split into triangles (0,1,2) and (2,3,0). point must be
                    // definitely assigned before it is passed by ref, because the outline loop may
                    // not have run.
                    if (scene.CanHitTestDatumInterior)
                    {
                        point = Point3D.Origin;
                        Triangle3D triangle = new Triangle3D(vertices[0], vertices[1], vertices[2]);
                        if (triangle.Intersect(cursorRay.Ray, ref point))
                            return new SelectionHit(datum, point, cursorRay.Ray.ProjectPoint(point).Param);

                        triangle = new Triangle3D(vertices[2], vertices[3], vertices[0]);
                        if (triangle.Intersect(cursorRay.Ray, ref point))
                            return new SelectionHit(datum, point, cursorRay.Ray.ProjectPoint(point).Param);
                    }
                }
                return SelectionHit.Empty;
            }
        }

        /// <summary>
        /// Updates the client side only selection hit
        /// </summary>
        /// <param name="renderer">the graphics scene</param>
        /// <param name="currentHit">the current selection hit</param>
        /// <param name="masterHit">the original selection hit</param>
        /// <param name="cursorRay">the cursor ray</param>
        /// <returns>SelectionHit</returns>
        public override SelectionHit UpdateHit(GraphicsScene renderer, SelectionHit currentHit, SelectionHit masterHit, ICursorRay cursorRay, Matrix transformFromMaster)
        {
            while (true)
            {
                // The cast yields null when the current hit's target is not a datum occurrence,
                // and that null is passed on to GetHitList.
                var datumOcc = currentHit.TargetEvaluation as OblaLio.IDatumBase;
                SelectionHit hit = GetHitList(renderer, datumOcc, cursorRay, transformFromMaster).GetFirstHit();
                // A hit with no target counts as a miss; a real hit is rebuilt on masterHit with
                // the new point and the new distance along the ray.
                if (hit.TargetEvaluation != null)
                    return new SelectionHit(masterHit, hit.ApproximatePoint, hit.DistanceAlong);

                return SelectionHit.Empty;
            }
        }

        /// <summary>
        /// Gets the SelectionHits along the occurrence
        /// </summary>
        /// <param name="view">the graphics scene</param>
        /// <param name="datumOcc">the datum occurrence</param>
        /// <param name="cursorRay">the cursor ray</param>
        /// <param name="transformFromMaster">the transform from the occurrence to the master</param>
        /// <returns>SelectionHitsList for the occurrence</returns>
        public override SelectionHitList GetHitList(GraphicsScene scene, IDatumBase datumOcc, ICursorRay cursorRay, Matrix transformFromMaster)
        {
            while (true)
            {
                SelectionHitList hits = new SelectionHitList();

                // working coordinate datums are not hit-tested
                if (datum.Type == DatumType.WorkingCoordinate)
                    return hits;

                // Refreshed here and again in GetPlaneHit, because the section branch below reads
                // the vertices directly.
                CheckUpdateExtentsAndContentsBox(scene);

                if (scene.CanSelect3DGeometry)
                {
                    hits.Add(GetPlaneHit(scene, datumOcc, cursorRay));
                }

                // Picking the section line needs the section to be shown, a datum that is not a
                // work plane, and a transform from the master so the section plane can be placed.
                if (NeedDrawDatumIntersection(scene, datum) && transformFromMaster != null)
                {
                    double inflation = scene.CalculateDatumInflation(cursorRay.PixelSize);
                    // Uses the unrounded quad, so the section line is cut against four straight
                    // edges, as GetSectionPlaneIntersection requires.
                    ITrimmedCurve intersectLine = GetSectionPlaneIntersection(datum.Plane, GetUpdatedVertices(scene, inflation, Matrix.Identity), GetSectionPlane(scene, transformFromMaster));
                    if (intersectLine != null)
                    {
                        Point3D point;
                        // The hit distance is the ray parameter of the projected hit point, the
                        // same as for plane hits.
                        if (CursorRay.IsSelectPolyline(cursorRay, (IList<Point3D>)intersectLine.GetPolyline((PolylineAccuracy)GraphicsSceneContext.TessellationQuality), out point))
                        {
                            hits.Add(new SelectionHit(datum, point, cursorRay.Ray.ProjectPoint(point).Param));
                        }
                    }
                }
                return hits;
            }
        }

        /// <summary>
        /// Determines if the datum intersection polyline needs to be drawn
        /// </summary>
        /// <param name="view">the graphics scene</param>
        /// <param name="datum">the datum plane</param>
        /// <returns>boolean</returns>
        static bool NeedDrawDatumIntersection(GraphicsScene view, OblaLio.IDatumPlanarBase datum)
        {
            // Work planes never show a section line, whatever the section setting.
            return (view.HostWindow.ShowSection && datum.Type != DatumType.WorkPlane);
        }

        /// <summary>
        /// DatumPlaneDisplay constructor
        /// </summary>
        /// <param name="datum">the datum</param>
        public DatumPlaneDisplay(OblaLio.IDatumPlanarBase datum)
        {
            Argument.IsNotNull("datum", datum);
            this.datum = datum;

            // Both caches start stale, so the first query computes them; until then extent is
            // empty.
            this.extent = BoxUV.Empty;
            this.extentUpdateStatus = UpdateStatus.NeedsUpdate;
            this.contentsBoxUpdateStatus = UpdateStatus.NeedsUpdate;
        }

        protected override void DoUpdate(IHostWindow window)
        {
            // Drops the cached triangles and marks both caches stale, so the next Check call
            // recomputes them from the current window and scene.
            this.vertexBuffer = null;
            this.extentUpdateStatus = UpdateStatus.NeedsUpdate;
            this.contentsBoxUpdateStatus = UpdateStatus.NeedsUpdate;
        }


        void CheckUpdateContentBox(IHostWindow window)
        {
            while (true)
            {
                Update(window);
                // Only NeedsUpdate starts work; Updated and Updating both return, so a nested call
                // made while the computation runs cannot start it again.
                if (this.contentsBoxUpdateStatus != UpdateStatus.NeedsUpdate) { return; }
                // With no window the status stays NeedsUpdate, so the next call that has a window
                // tries again.
                if (window != null)
                {
                    // Marked Updating before computing, so nested calls see a status that is not
                    // stale.
                    this.contentsBoxUpdateStatus = UpdateStatus.Updating;
                    try
                    {
                        ComputeContentsExtent(window, out this.contentsExtent, out this.contentsBox, out this.supportsContentsBox);
                    }
                    finally
                    {
                        // Set in finally: if the computation throws, the cache is still marked
                        // Updated and is not retried until DoUpdate marks it stale again.
                        this.contentsBoxUpdateStatus = UpdateStatus.Updated;
                    }
                }
                break;
            }
        }

        void CheckUpdateExtentsAndContentsBox(GraphicsScene scene)
        {
            while (true)
            {
                // Contents are refreshed first because ComputeExtent reads supportsContentsBox and
                // contentsExtent.
                CheckUpdateContentBox(scene.HostWindow);
                if (this.extentUpdateStatus != UpdateStatus.NeedsUpdate) { return; }
                if (scene != null)
                {
                    this.extentUpdateStatus = UpdateStatus.Updating;
                    try
                    {
                        // ComputeExtent writes straight into the extent field through its out
                        // parameter.
                        ComputeExtent(scene, out this.extent);
                    }
                    finally
                    {
                        this.extentUpdateStatus = UpdateStatus.Updated;
                    }
                }
                break;
            }
        }

        /// <summary>
        /// Gets the extent of the plane
        /// </summary>
        /// <param name="scene">the graphics scaene</param>
        /// <returns>the extent of the plane</returns>
        public BoxUV GetExtent(GraphicsScene scene)
        {
            CheckUpdateExtentsAndContentsBox(scene);
            return this.extent;
        }

        /// <summary>
        /// Gets the bounding box of the contained contents
        /// </summary>
        /// <param name="window">the host window</param>
        /// <param name="trans">the transform to be applied</param>
        /// <returns>the transformed contents bounding box or Box.Empty</returns>
        public Box GetContentsBoundingBox(IHostWindow window, Matrix trans)
        {
            while (true)
            {
                CheckUpdateContentBox(window);
                if (this.contentsBox.IsEmpty || trans == Matrix.Identity) { return this.contentsBox; }
                return trans * this.contentsBox;
            }
        }

        /// <summary>
        /// Gets the bounding box of the plane
        /// </summary>
        /// <param name="scene">the graphics scene</param>
        /// <param name="trans">the transform to be applied</param>
        /// <returns>the identity transformed plane bounding box</returns>
        public Box GetBoundingBox(GraphicsScene scene, Matrix trans)
        {
            while (true)
            {
                CheckUpdateExtentsAndContentsBox(scene);

                // extent[0,1] and extent[1,0] are diagonally opposite corners of the quad that
                // GetUpdatedVertices builds; the box is made from just these two points, with no
                // enlargement.
                ISurfaceEvaluation v1 = datum.Plane.Evaluate(extent[0, 1]);
                Point3D corner1 = v1.Point;

                ISurfaceEvaluation v2 = datum.Plane.Evaluate(extent[1, 0]);
                Point3D corner2 = v2.Point;

                Box box = new Box(new Point3D[] { corner1, corner2 });
                if (trans == Matrix.Identity)
                    return box;

                return trans * box;
            }
        }

        /// <summary>
        /// Finds each mirror relationship under the master datum's parent whose datum resolves to
        /// the same master, and collects the bodies that own its first and second faces.
        /// </summary>
        static void GetBodiesForDatum(IDatumPlanarBase datum, out ICollection<INominalBody> FirstBodies, out ICollection<INominalBody> SecondBodies)
        {
            ICollection<INominalBody> firstBodies = new List<INominalBody>();
            ICollection<INominalBody> secondBodies = new List<INominalBody>();

            IDatumPlanarBase masterDatum = datum.GetMaster<IDatumPlanarBase>();
            foreach (IMirrorRelationship mirror in masterDatum.Parent.GetChildren<IMirrorRelationship>())
            {
                // Compares masters by reference, so every occurrence of the same mirror datum
                // matches.
                if ((object)mirror.Datum.GetMaster<IDatum>() == masterDatum)
                {
                    var f1 = mirror.FirstFace;
                    var f2 = mirror.SecondFace;
                    // A relationship that is missing either face adds nothing to either list.
                    if (f1 != null && f2 != null)
                    {
                        // Contains keeps each body only once per list, even when several
                        // relationships share it.
                        if (!firstBodies.Contains(f1.Parent))
                            firstBodies.Add(f1.Parent);
                        if (!secondBodies.Contains(f2.Parent))
                            secondBodies.Add(f2.Parent);
                    }
                }
            }

            FirstBodies = firstBodies;
            SecondBodies = secondBodies;
        }

        /// <summary>
        /// Calculates the contents and total extents based on bounding boxes of the IDCMcontainers
        /// </summary>
        /// <param name="window">the host window</param>
        /// <param name="newContentsExtent">the contents extent</param>
        /// <param name="newContentsBox">the contents box</param>
        /// <param name="supportsContentsBox">boolean - are there contents</param>
        void ComputeContentsExtent(IHostWindow window, out BoxUV newContentsExtent, out Box newContentsBox, out bool supportsContentsBox)
        {
            while (true)
            {
                // These four types have contents. Planar and Sketch can use a single datum sketch;
                // WorkPlane and Face get contents only from DCM sketch curve containers.
                if ((datum.Type == DatumType.Planar) || (datum.Type == DatumType.WorkPlane) || (datum.Type == DatumType.Face) || (datum.Type == DatumType.Sketch))
                {
                    // If there is any DCM sketch curve container child, the extents of all of them
                    // are united.
                    if (datum.GetChildren<OblaLio.Sketch.IDCMSketchCurveContainer>().Any())
                    {
                        // The datum as IDatum cast yields null for a datum that is not an IDatum,
                        // and both helpers then return empty.
                        newContentsExtent = GetAllDatumDCMContentsExtent(datum as IDatum, out newContentsBox);
                    }
                    else
                    {
                        newContentsExtent = GetDatumContentsExtent(datum as IDatum, out newContentsBox);
                    }
                    // True even when the contents turn out empty; ComputeExtent then falls back to
                    // the part extent.
                    supportsContentsBox = true;
                }
                else
                {
                    supportsContentsBox = false;
                    newContentsBox = Box.Empty;
                    newContentsExtent = BoxUV.Empty;
                }
                return;
            }
        }

        /// <summary>
        /// Computes the extent of the plane
        /// </summary>
        /// <param name="scene">the graphics scene</param>
        /// <param name="newExtent">the extent</param>
        void ComputeExtent(GraphicsScene scene, out BoxUV newExtent)
        {
            while (true)
            {
                // Makes sure supportsContentsBox and contentsExtent are current before they are
                // read; when called from CheckUpdateExtentsAndContentsBox this returns at once.
                CheckUpdateContentBox(scene.HostWindow);

                // calculate the extents
                if (supportsContentsBox)
                {
                    newExtent = this.contentsExtent;
                    // Empty contents, such as a WorkPlane with no DCM containers, fall back to the
                    // projected extent of the parent part's bodies, meshes and, when CoverCurves
                    // is set, sketch curves; the cast throws if the parent is not an IPart.
                    if (newExtent.IsEmpty)
                        newExtent = GetPartExtent(scene.HostWindow, (IPart)datum.Parent, datum.Plane, datum.CoverCurves);

                    if (newExtent.IsEmpty)
                        newExtent = (extent.IsEmpty) ?
                          GetUnboundedExtent(scene, datum.Plane) :
                          extent;
                }
                else if (datum.Type == DatumType.Mirror)
                {
                    ICollection<INominalBody> firstBodies, secondBodies;
                    GetBodiesForDatum(datum, out firstBodies, out secondBodies);
                    IPlane plane = datum.Plane;
                    // A mirror plane covers only the overlap of the two sides' projected extents,
                    // intersected at length accuracy; with no first-side bodies the extent is
                    // empty and nothing is hit.
                    if (firstBodies.Count != 0)
                        newExtent = BoxUV.Intersect(GetPartExtent(scene.HostWindow, firstBodies, plane), GetPartExtent(scene.HostWindow, secondBodies, plane), Accuracy.LengthAccuracy, Accuracy.LengthAccuracy);
                    else
                        newExtent = BoxUV.Empty;
                }
                else
                {
                    // Any other type, such as WorkingCoordinate, gets an empty extent.
                    newExtent = BoxUV.Empty;
                }
                return;
            }
        }

        /// <summary>
        /// AIP IDatum
        /// Calculates the contents extent along with the contents box 
        /// </summary>
        /// <param name="datum">the datum</param>
        /// <param name="newContentsBox">the content box</param>
        /// <returns>the contents extent/returns>
        static BoxUV GetAllDatumDCMContentsExtent(IDatum datum, out Box newContentsBox)
        {
            while (true)
            {
                //initialize local variables
                newContentsBox = Box.Empty;

                BoxUV newContentsExtent = BoxUV.Empty;

                // A null datum here comes from the caller's as IDatum cast.
                if (datum == null)
                {
                    return BoxUV.Empty;
                }

                foreach (OblaLio.Sketch.IDCMSketchCurveContainer sketchContainer in datum.GetChildren<OblaLio.Sketch.IDCMSketchCurveContainer>())
                {
                    Box testContentsBox;
                    BoxUV iterTestContentsExtent = GetSketchExtent(sketchContainer, datum.Plane, out testContentsBox);
                    // Both unions start from Empty, so the result covers every container.
                    newContentsBox = Box.Unite(newContentsBox, testContentsBox);
                    newContentsExtent = BoxUV.Unite(newContentsExtent, iterTestContentsExtent);
                }
                return newContentsExtent;
            }
        }

        /// <summary>
        /// Returns the datum sketch and sketch containers since only one sketch can exist in a datum
        /// </summary>
        /// <param name="datum">the datum</param>
        /// <param name="newContentsBox">the contents box</param>
        /// <returns>the contents extent</returns>
        static BoxUV GetDatumContentsExtent(IDatum datum, out Box newContentsBox)
        {
            while (true)
            {
                newContentsBox = Box.Empty;

                if (datum == null)
                {
                    return BoxUV.Empty;
                }
                OblaLio.Sketch.ISketch datumSketch = OblaLio.Sketch.SketchHelper.GetSketch(datum);
                // Only Planar and Sketch datums that have a sketch give contents; WorkPlane and
                // Face reach here only without DCM containers, so they always get empty.
                if (datumSketch == null || (((IDatumPlanarBase)datum).Type != DatumType.Planar && ((IDatumPlanarBase)datum).Type != DatumType.Sketch))
                {
                    newContentsBox = Box.Empty;
                    return BoxUV.Empty;
                }
                return GetSketchExtent(datumSketch, datum.Plane, out newContentsBox);
            }
        }

        /// <summary>
        /// Gets the extent of the plane covering the given bodies
        /// </summary>
        /// <param name="window">the host window</param>
        /// <param name="bodies">the bodies</param>
        /// <param name="plane">the plane</param>
        /// <returns>the bodies extent</returns>
        public static BoxUV GetPartExtent(IHostWindow window, IEnumerable<INominalBody> bodies, IPlane plane)
        {
            BoxUV extent = BoxUV.Empty;

            foreach (INominalBody body in bodies)
            {
                // Bodies that the window has no display for are skipped; the cast throws for a
                // body that is not an IDesignBody.
                IBodyDisplay bodyDisplay = window.GetBodyDisplay((IDesignBody)body, null, null);
                if (bodyDisplay is null)
                    continue;

                // Each body's display box is taken in occurrence space, then reduced to UV by
                // projecting all of its corners onto the plane and uniting the params.
                Matrix transform = TransformOcc.GetTransformFromMaster(body);
                Box box = bodyDisplay.GetBoundingBox(transform);
                if (!box.IsEmpty)
                {
                    foreach (Point3D corner in box.Corners)
                    {
                        extent = BoxUV.Unite(extent,
                            new BoxUV(plane.ProjectPoint(corner).Param));
                    }
                }
            }

            // Inflation happens only under the legacy check in GetInflatedExtents.
            return GetInflatedExtents(extent);
        }

        /// <summary>
        /// Gets the extent of the plane.  To include a part if the default extent not include the part,
        /// </summary>
        /// <param name="window">the host window</param>
        /// <param name="part">the part</param>
        /// <param name="plane">the plane</param>
        /// <returns>the part extent</returns>
        public static BoxUV GetPartExtent(IHostWindow window, IPart part, IPlane plane, bool coverCurves)
        {
            BoxUV extent = BoxUV.Empty;
            Box box;

            // Walking each body of the part to include it in the extent calculation
            foreach (INominalBody body in part.WalkAllBodies)
            {
                // Unlike the overload above, body displays come from GraphicsSceneContext rather
                // than from the window.
                IBodyDisplay bodyDisplay = GraphicsSceneContext.GetBodyDisplay((IDesignBody)body);
                if (bodyDisplay is null)
                    continue;

                Matrix transform = TransformOcc.GetTransformFromMaster(body);
                box = bodyDisplay.GetBoundingBox(transform);
                if (!box.IsEmpty)
                {
                    foreach (Point3D corner in box.Corners)
                    {
                        extent = BoxUV.Unite(extent,
                            new BoxUV(plane.ProjectPoint(corner).Param));
                    }
                }
            }

            foreach (IMesh mesh in part.WalkChildren<IMesh>(null))
            {
                BodyDisplay meshDisplay = GraphicsSceneContext.GetMeshDisplay(mesh);
                if (meshDisplay is null)
                    continue;

                // The mesh transform is MasterTransform, premultiplied by the occurrence's
                // TransformFromMaster when the mesh is an occurrence, with identity factors
                // skipped; a mesh with an identity MasterTransform and an occurrence translation T
                // uses T alone.
                Matrix transform = Matrix.Identity;
                if (!mesh.MasterTransform.IsIdentity)
                    transform = mesh.MasterTransform;
                ITransformOcc transformOcc = mesh as ITransformOcc;
                if ((transformOcc != null) && !transformOcc.TransformFromMaster.IsIdentity)
                    transform = transformOcc.TransformFromMaster * transform;

                box = meshDisplay.GetBoundingBox(transform);
                if (!box.IsEmpty)
                {
                    foreach (Point3D corner in box.Corners)
                    {
                        extent = BoxUV.Unite(extent,
                            new BoxUV(plane.ProjectPoint(corner).Param));
                    }
                }
            }

            // Sketch curves in the part count only when the datum is set to cover curves; their
            // box is taken with an identity transform.
            if (coverCurves)
            {
                foreach (OblaLio.Sketch.ISketchCurveContainer container in part.WalkChildren<OblaLio.Sketch.ISketchCurveContainer>(null))
                {
                    box = OblaLio.Sketch.SketchHelper.GetBoundingBox(container.SketchCurves, Matrix.Identity, false);
                    if (!box.IsEmpty)
                    {
                        foreach (Point3D corner in box.Corners)
                        {
                            extent = BoxUV.Unite(extent,
                                new BoxUV(plane.ProjectPoint(corner).Param));
                        }
                    }
                }
            }

            return GetInflatedExtents(extent);
        }

        public static BoxUV GetInflatedExtents(BoxUV extent)
        {
            while (true)
            {
                // Inflates only when the legacy check passes and the extent is not empty;
                // otherwise the extent is returned unchanged.
                if (LegacyBehavior.IsLegacy(1.32) && !extent.IsEmpty)
                {
                    // Both directions grow by the same amount, DefaultInflation times the shorter
                    // span: a U span of 10 and a V span of 4 give min(1.5, 0.6) = 0.6 for each
                    // interval.
                    double inflation = Math.Min(extent.IntervalU.Span * DefaultInflation, extent.IntervalV.Span * DefaultInflation);
                    Interval intervalU = extent.IntervalU.Inflate(inflation);
                    Interval intervalV = extent.IntervalV.Inflate(inflation);
                    extent = new BoxUV(intervalU, intervalV);
                }
                return extent;
            }
        }

        static BoxUV GetSketchExtent(OblaLio.Sketch.ISketch sketch, IPlane plane, out Box box)
        {
            while (true)
            {
                // The rendered sketch extent is used first; only when it is empty is the curve
                // bounding box used, and that cast throws unless the sketch is an
                // ISketchCurveContainer.
                box = RenderSketchItem.GetSketchExtent(sketch);
                if (!box.IsEmpty)
                {
                    BoxUV extent = BoxUV.Empty;
                    // Projecting all eight corners, not just two, keeps a box that is tilted to
                    // the plane fully covered in UV.
                    foreach (Point3D corner in box.Corners)
                    {
                        extent = BoxUV.Unite(extent,
                          new BoxUV(plane.ProjectPoint(corner).Param));
                    }

                    return extent;
                }

                box = OblaLio.Sketch.SketchHelper.GetBoundingBox((OblaLio.Sketch.ISketchCurveContainer)sketch, Matrix.Identity);
                if (box.IsEmpty)
                {
                    return BoxUV.Empty;
                }

                BoxUV headsupBoxUV = BoxUV.Empty;

                foreach (Point3D corner in box.Corners)
                {
                    headsupBoxUV = BoxUV.Unite(headsupBoxUV,
                      new BoxUV(plane.ProjectPoint(corner).Param));
                }
                return headsupBoxUV;
            }
        }

        private static BoxUV GetGridExtent(GraphicsScene view, double uMinorUnits, double vMinorUnits)
        {
            while (true)
            {
                BoxUV extent = BoxUV.Empty;
                BoxUV gridExtent = view.GridExtent;
                if (!gridExtent.IsEmpty)
                {
                    // Grows the grid extent by the given number of minor cells times the minor
                    // grid size; negative counts shrink it, so -10 minors of size 2 inflate it by
                    // -20.
                    extent = gridExtent.Inflate(uMinorUnits * view.HostWindow.MinorGridSizeInUserUnits, vMinorUnits * view.HostWindow.MinorGridSizeInUserUnits);
                }
                return extent;
            }
        }

        public static BoxUV GetUnboundedExtent(GraphicsScene view, IPlane plane)
        {
            while (true)
            {
                // With no view, the fixed DefaultExtent square is used.
                if (view == null)
                {
                    return defaultExtent;
                }
                double offset;
                // When a section is shown and the grid extent is not empty, a plane whose axes
                // differ from world X and Y is sized to the scene box projected onto it, grown by
                // twice the square root of the pixel size at the origin.
                if (view.HostWindow.ShowSection)
                {
                    if (!view.GridExtent.IsEmpty)
                    {
                        BoxUV planarSceneBoxUV = BoxUV.Empty;
                        if (plane != null)
                        {
                            if (plane.DirX != Direction.DirX || plane.DirY != Direction.DirY)
                            {
                                Box sceneBox = view.GetSceneBox(Matrix.Identity);
                                if (!sceneBox.IsEmpty)
                                {
                                    double inflation = Math.Sqrt(view.GetPixelSize(Point3D.Origin)) * 2;
                                    planarSceneBoxUV = BoxUV.GetExtentFromBoundingBoxProjectedOntoAPlane(sceneBox, plane, 0d).Inflate(inflation);
                                }
                            }
                        }
                        // An axis-aligned plane, a null plane or an empty scene box falls back to
                        // the grid extent shrunk by MinorsInMajor minor cells.
                        if (planarSceneBoxUV.IsEmpty)
                        {
                            return GetGridExtent(view, -view.HostWindow.MinorsInMajor, -view.HostWindow.MinorsInMajor);
                        }
                        return planarSceneBoxUV;
                    }
                }
                // Otherwise the extent is a square centred on UV (0,0): an empty-grid extent of 50
                // and a major grid of 10 give -40 to 40 in both U and V.
                offset = view.GetEmptyGridExtent() - view.MajorGridSizeInUserUnits;
                return new BoxUV(new Interval(-offset, offset), new Interval(-offset, offset));
            }
        }

        public static BoxUV DefaultExtent
        {
            get
            {
                return defaultExtent;
            }
        }

        internal void DrawInterior(GraphicsScene view, double enlargement)
        {
            // Refreshes extent first; a DoUpdate since the last draw has also cleared
            // vertexBuffer.
            CheckUpdateExtentsAndContentsBox(view);

            GraphicsBufferPosition vBuffPos;

            // Rebuilds when DoUpdate cleared the buffer or the enlargement changed; otherwise the
            // earlier triangles are reused.
            if ((vertexBuffer == null) || (defaultEnlargement != enlargement))
            {
                // Rounding is allowed, so a pinned datum's rounded corners are filled too.
                Point3D[] vertices = GetUpdatedVertices(view, enlargement, Matrix.Identity, true);
                // A closed outline of n points, with the last equal to the first, fans from point
                // 0 into n-3 triangles, which need 3n-9 entries; the plain quad has n = 5, giving
                // 2 triangles and 6 entries.
                vertexBuffer = new CustomVertex.PositionOnly[vertices.Length * 3 - 9];

                // precompute the vertex buffer since enlargement might change
                for (int i = 2, j = 0; i < vertices.Length - 1; ++i)
                {
                    vertexBuffer[j++] = new CustomVertex.PositionOnly(vertices[0]);
                    vertexBuffer[j++] = new CustomVertex.PositionOnly(vertices[i - 1]);
                    vertexBuffer[j++] = new CustomVertex.PositionOnly(vertices[i]);
                }
                defaultEnlargement = enlargement;
            }

            // vertexBuffer is written into the dynamic buffer between Lock and Unlock, then bound
            // and drawn as a triangle list.
            vBuffPos = Gx.Device.DynamicPosition;
            Gx.Device.Dynamic.Lock(vertexBuffer.Length, vBuffPos);
            vBuffPos.Write(vertexBuffer);
            Gx.Device.Dynamic.Unlock();

            Gx.Device.SetVertexBuffer(0, Gx.Device.Dynamic, 0, CustomVertex.PositionOnly.StrideSize);
            Gx.Device.DrawPrimitives(PrimitiveType.TriangleList, 0, vertexBuffer.Length);
        }

        internal void DrawBoundary(GraphicsScene view, IPlane sectionPlane, double enlargement, double width, System.Drawing.Color color)
        {
            CheckUpdateExtentsAndContentsBox(view);
            // The outline is rounded for pinned datums.
            Point3D[] vertices = GetUpdatedVertices(view, enlargement, Matrix.Identity, true);
            Gx.Device.DrawThickPolyLine(vertices, width, color);
            if ((sectionPlane != null) && (NeedDrawDatumIntersection(view, this.datum)))
            {
                // A pinned datum's rounded outline has many points, so its section line is cut
                // against the unrounded quad; GetSectionPlaneIntersection accepts only 2 or 4
                // crossings.
                Point3D[] unRoundedVertices = IsPinnedDatum(datum) ? GetUpdatedVertices(view, enlargement, Matrix.Identity, false) : vertices;
                LineSegment intersectLine = GetSectionPlaneIntersection(this.datum.Plane, unRoundedVertices, sectionPlane);
                if (intersectLine != null)
                {
                    Gx.Device.DrawThickLine(intersectLine.StartPoint, intersectLine.EndPoint, -2d, color);
                }
            }
        }

        public Point3D[] GetCornerPoints(GraphicsScene scene, Matrix transform)
        {
            // Inflation comes from the scene's own pixel size, not from a cursor ray.
            double inflation = scene.CalculateDatumInflation(scene.PixelSize);
            Point3D[] cornerPoint = new Point3D[4];
            // Rounding is off, so the first four vertices are the quad corners; the fifth, which
            // repeats the first, is dropped.
            Array.Copy(GetVertices(scene, inflation, transform), cornerPoint, 4);
            return cornerPoint;
        }

        internal Point3D[] GetVertices(GraphicsScene scene, double enlargement, Matrix transform, bool allowRounded = false)
        {
            // Unlike GetUpdatedVertices, this refreshes the cached extent first, so it is the one
            // to call when the cache may be stale.
            CheckUpdateExtentsAndContentsBox(scene);
            return GetUpdatedVertices(scene, enlargement, transform, allowRounded);
        }

        Point3D[] GetCurvePoints(IPlane plane, Matrix transform, ParamUV start, ParamUV end, ParamUV center, ref PolylineAccuracy acuracy)
        {
            while (true)
            {
                // Start, end and centre are UV params on the plane, mapped to model space and then
                // transformed; the arc turns about the reversed plane Direction.
                Point3D startPoint = transform * plane.Evaluate(start).Point;
                Point3D endPoint = transform * plane.Evaluate(end).Point;
                Arc arc = new Arc(transform * plane.Evaluate(center).Point, startPoint, endPoint, -plane.Direction);
                return arc.GetPolyline(acuracy);
            }
        }

        static bool IsPinnedDatum(IDatumPlanarBase datum)
        {
            // A datum that does not implement IPinnedDatum counts as unpinned.
            IPinnedDatum pinnedDatum = datum as IPinnedDatum;
            if (pinnedDatum == null)
                return false;
            return pinnedDatum.Pinned;
        }

        internal Point3D[] GetUpdatedVertices(GraphicsScene scene, double enlargement, Matrix transform, bool round = false)
        {
            // Reads extent without refreshing it, so callers must run
            // CheckUpdateExtentsAndContentsBox first, as GetVertices does.
            BoxUV inflatedExtent = extent.Inflate(enlargement);
            IPlane plane = this.datum.Plane;

            // Corners are rounded only when rounding is asked for and the datum is pinned.
            if (round && IsPinnedDatum(datum))
            {
                // The corner radius is ten pixels, divided by the zoom when zoomed in, and is used
                // only if it is still larger than one pixel: with pixel size 0.5, zoom 4 gives
                // 1.25 and rounds, while zoom 20 gives 0.25 and keeps square corners.
                double adjustment = scene.PixelSize * 10;
                if (scene.Zoom > 1)
                    adjustment /= scene.Zoom;
                if (adjustment > scene.PixelSize)
                {
                    double u1 = inflatedExtent.IntervalU.Start;
                    double u2 = inflatedExtent.IntervalU.End;
                    double v1 = inflatedExtent.IntervalV.Start;
                    double v2 = inflatedExtent.IntervalV.End;
                    PolylineAccuracy accuracy = new PolylineAccuracy(Math.PI / 6, 1, 1);

                    // Each call makes a quarter arc about a centre set in by the radius from one
                    // corner, taking (u1,v1), (u1,v2), (u2,v2) and (u2,v1) in turn; the straight
                    // edges are the gaps between one arc's end and the next arc's start.
                    Point3D[] left = GetCurvePoints(plane, transform, new ParamUV(u1 + adjustment, v1), new ParamUV(u1, v1 + adjustment), new ParamUV(u1 + adjustment, v1 + adjustment), ref accuracy);
                    Point3D[] leftBottom = GetCurvePoints(plane, transform, new ParamUV(u1, v2 - adjustment), new ParamUV(u1 + adjustment, v2), new ParamUV(u1 + adjustment, v2 - adjustment), ref accuracy);
                    Point3D[] bottom = GetCurvePoints(plane, transform, new ParamUV(u2 - adjustment, v2), new ParamUV(u2, v2 - adjustment), new ParamUV(u2 - adjustment, v2 - adjustment), ref accuracy);
                    Point3D[] bottomRight = GetCurvePoints(plane, transform, new ParamUV(u2, v1 + adjustment), new ParamUV(u2 - adjustment, v1), new ParamUV(u2 - adjustment, v1 + adjustment), ref accuracy);

                    List<Point3D> points = new List<Point3D>();
                    points.AddRange(left);
                    points.AddRange(leftBottom);
                    points.AddRange(bottom);
                    points.AddRange(bottomRight);
                    // Repeating the first point closes the outline, as in the square case.
                    points.Add(left[0]);

                    return points.ToArray();
                }
            }
            // Square outline: the four corners of the inflated extent, closed by repeating the
            // first, for five points in all.
            Point3D corner10 = transform * plane.Evaluate(inflatedExtent[0, 0]).Point;
            return new Point3D[] { corner10, transform * plane.Evaluate(inflatedExtent[0, 1]).Point, transform * plane.Evaluate(inflatedExtent[1, 1]).Point, transform * plane.Evaluate(inflatedExtent[1, 0]).Point, corner10 };
        }

        public static LineSegment GetSectionPlaneIntersection(IPlane plane, Point3D[] vertices, IPlane sectionPlane)
        {
            while (true)
            {
                if (sectionPlane == null) { return null; }

                // The line where the section plane meets the datum plane; when Intersect gives no
                // line, there is no segment.
                ILine planePlaneIntersection = sectionPlane.Intersect(plane);
                if (planePlaneIntersection == null) { return null; }

                List<double> paramList = new List<double>();
                for (int i = 0; i < vertices.Length - 1; ++i)
                {
                    // Each edge is extended to an infinite line through its start toward its end,
                    // so a crossing can lie beyond the edge's ends; each crossing is recorded as a
                    // parameter along the intersection line.
                    ICollection<ICurveCurveIntPoint> dirs = TrimHelper.IntersectCurves(planePlaneIntersection, new Line(vertices[i], (vertices[i + 1] - vertices[i]).Direction));
                    foreach (ICurveCurveIntPoint intPoint in dirs)
                    {
                        paramList.Add(intPoint.First.Param);
                    }
                }
                paramList.Sort();
                // With four crossings the middle two are kept: after sorting 1, 3, 4, 6, removing
                // index 0 and then index 2 leaves 3 and 4.
                if (paramList.Count == 4)
                {
                    paramList.RemoveAt(0);
                    paramList.RemoveAt(2);
                }
                // Two crossings are used as they are; any other count gives no segment.
                if (paramList.Count != 2) { return null; }
                return new LineSegment(planePlaneIntersection.Evaluate(paramList[0]).Point, planePlaneIntersection.Evaluate(paramList[1]).Point);
            }
        }

        public override ITrimmedCurve SectionPlaneIntersection(GraphicsScene view, Matrix transformFromMaster)
        {
            // Uses the unrounded vertices at the scene's pixel-based inflation, refreshed through
            // GetVertices.
            return GetSectionPlaneIntersection(datum.Plane, GetVertices(view, view.CalculateDatumInflation(view.PixelSize), Matrix.Identity), GetSectionPlane(view, transformFromMaster));
        }

        /// <summary>
        /// the default extent in case we don't have a parent
        /// </summary>
        private static readonly BoxUV defaultExtent = new BoxUV(new Interval(-EnlargeFactor, EnlargeFactor), new Interval(-EnlargeFactor, EnlargeFactor));
    }
}

#pragma warning disable 0108

using DxWrapper;
using Box = OblaLio.Geometry.Box;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Journal;
using OblaLio.Sketch;
using System;
using System.Diagnostics;
using Matrix = OblaLio.Geometry.Matrix;

namespace OblaLio.UserInterface
{
    public abstract partial class GraphicsScene : ISpinnable, IHasVisualOverrideProvider, IGraphics, IHasCursorRay, ICustomSelection, WpfInterop, INotifyDisposed, IDisposable
    {
        /// <summary>
        /// Builds a view looking squarely onto plane in two rotations about a line through center.
        /// The first turns the look direction onto the plane normal, and the second rolls about the
        /// normal so the plane's DirY or DirX lies along the screen's Y row. With orientAxes false
        /// the view may look from either side of the plane and the roll is folded into the smallest
        /// turn; with orientAxes true the plane's own DirZ and axis sense are kept. center is
        /// spinCenter when given, otherwise the grid scene box center, or the origin for an empty
        /// box.
        /// </summary>
        public Matrix GetViewOntoPlane(IPlane plane, bool orientAxes, Point3D? spinCenter, out Point3D center)
        {
            for (; ; )
            {
                // PrePlaneProjection is overwritten on every call with the projection in effect
                // before the plane view is computed.
                PrePlaneProjection = Projection;
                Matrix baseMatrix = Projection;

                if (spinCenter == null)
                {
                    // The grid box is taken in the root context's active evaluation space with an
                    // identity transform.
                    var box = GetGridSceneBox(((IHasRootContext)HostWindow).RootContext.ActiveEvalSpace, Matrix.Identity);
                    center = box.IsEmpty ? Point3D.Origin : box.Center;
                }
                else
                {
                    center = spinCenter.Value;
                }

                var planeProj = plane.DirX;
                var planeSide = plane.DirY;
                var planeUp = plane.DirZ;
                var camera = planeUp;
                // The third row of the current projection serves as the look direction that must
                // be turned onto the plane normal.
                var lookVector = new Direction(baseMatrix[2, 0], baseMatrix[2, 1], baseMatrix[2, 2]);
                double lookCos = Vector.Dot(planeUp, lookVector);
                // When the normal faces away from the viewer, the opposite normal is used, so the
                // first turn never exceeds 90 degrees. For example, lookCos -0.8 becomes 0.8,
                // giving a turn of about 36.9 degrees instead of about 143.1.
                if (lookCos < 0 && !orientAxes)
                {
                    camera = -planeUp;
                    lookCos = -lookCos;
                }
                // The turn axis is perpendicular to both the normal and the look direction. When
                // they are parallel the cross product is zero, so any perpendicular works, and the
                // angle is then 0 or 180 degrees.
                var axis = Vector.Cross(camera, lookVector).Direction;
                if (axis.IsZero)
                    axis = lookVector.ArbitraryPerpendicular;
                
                double angle = AngleHelper.Acos(lookCos);
                // Rotating about a line through center keeps that point fixed while the view
                // turns.
                var result = Matrix.CreateRotationAboutAxis(new Line(center, axis), angle);

                result = baseMatrix * result;
                if (!result.IsWellFormed)
                    result = result.WellFormed;

                // The Y row of the aligned matrix is compared with the plane's DirY to get the
                // roll angle. Its dot product with DirX (cos2) tells from its sign which way the
                // roll must go.
                Direction resultSide = new Direction(result[1 /* Y */, 0], result[1 /* Y */, 1], result[1 /* Y */, 2]);
                lookCos = Vector.Dot(resultSide, planeSide);
                axis = planeUp;
                // A null argument is passed to the sketching check. While sketching, the roll is
                // folded differently from the normal case below.
                bool sketching = Session.ApplicationContext.SuperSketchContext.IsSuperSketching(null);
                angle = AngleHelper.Acos(lookCos);
                var cos2 = Vector.Dot(resultSide, planeProj);
                if (angle > Math.PI && !orientAxes)
                    angle -= Math.PI;

                // Worked numbers for an angle of 120 degrees without orientAxes: while sketching
                // it becomes 180-120 = 60, negated when cos2 < 0. Otherwise it drops to 30, and
                // the block below turns that into -30 when cos2 > 0 and leaves 30 when cos2 <= 0.
                if (angle > Math.PI / 2 && !orientAxes)
                {
                    if (sketching)
                    {
                        angle = Math.PI - angle;
                        if (cos2 < 0)
                            angle = -angle;
                    }
                    else
                        angle -= Math.PI / 2;
                }
                else if (sketching && cos2 > 0)
                    angle = -angle;

                // Outside sketching, the roll is folded into the range -45 to 45 degrees, so
                // whichever plane axis is nearer to vertical ends up along the screen. For
                // example, 60 degrees with cos2 > 0 gives 30, and with cos2 <= 0 gives -30. With
                // orientAxes true no folding occurs and the angle is only negated when cos2 > 0.
                if (!sketching)
                {
                    if (cos2 > 0)
                    {
                        if (angle >= Math.PI / 4 && !orientAxes)
                            angle = Math.PI / 2 - angle;
                        else
                            angle = -angle;
                    }
                    else
                    {
                        if (angle >= Math.PI / 4 && !orientAxes)
                            angle -= Math.PI / 2;
                    }
                }


                // The roll is applied about the plane normal through center. An angle of exactly
                // zero skips the extra product.
                if (angle != 0)
                {
                    var getAngleResult = Matrix.CreateRotationAboutAxis(new Line(center, axis), angle);
                    result *= getAngleResult;
                }

                if (!result.IsWellFormed)
                    result = result.WellFormed;

                return result;
            }
        }

        /// <summary>
        /// Follows the same two steps as GetViewOntoPlane without orientAxes and outside sketching,
        /// with three differences: it uses the given center, never flips the normal toward the
        /// viewer, and leaves PrePlaneProjection untouched.
        /// </summary>
        public Matrix GetViewOntoPlaneProjection(Point3D center, IPlane plane)
        {
            for (; ; )
            {
                Matrix baseMatrix = Projection;

                var planeProj = plane.DirX;
                var planeSide = plane.DirY;
                var planeUp = plane.DirZ;
                var lookVector = new Direction(baseMatrix[2, 0], baseMatrix[2, 1], baseMatrix[2, 2]);
                double lookCos = Vector.Dot(planeUp, lookVector);
                // Because the normal is never flipped here, the first turn can reach 180 degrees,
                // for example when lookCos is -1.
                var axis = Vector.Cross(planeUp, lookVector).Direction;
                if (axis.IsZero)
                    axis = lookVector.ArbitraryPerpendicular;
                double angle = AngleHelper.Acos(lookCos);

                var result = Matrix.CreateRotationAboutAxis(new Line(center, axis), angle);
                result = baseMatrix * result;
                if (!result.IsWellFormed)
                    result = result.WellFormed;

                Direction resultSide = new Direction(result[1 /* Y */, 0], result[1 /* Y */, 1], result[1 /* Y */, 2]);
                lookCos = Vector.Dot(resultSide, planeSide);
                axis = planeUp;
                angle = AngleHelper.Acos(lookCos);
                var cos2 = Vector.Dot(resultSide, planeProj);

                // The roll is folded to at most 45 degrees either way, as in the non-sketching
                // path of GetViewOntoPlane.
                if (angle > Math.PI)
                    angle -= Math.PI;

                if (angle > Math.PI / 2)
                    angle -= Math.PI / 2;

                if (cos2 > 0)
                {
                    if (angle >= Math.PI / 4)
                        angle = Math.PI / 2 - angle;
                    else
                        angle = -angle;
                }
                else
                {
                    if (angle >= Math.PI / 4)
                        angle -= Math.PI / 2;
                }

                if (angle != 0)
                {
                    var getAngleResult = Matrix.CreateRotationAboutAxis(new Line(center, axis), angle);
                    result *= getAngleResult;
                }

                if (!result.IsWellFormed)
                    result = result.WellFormed;

                return result;
            }
        }


        /// <summary>
        /// The look line runs through center along the negated Z direction of the inverse
        /// projection. Computing the rotated matrix for the requested mode is left to
        /// ViewRotate.GetViewMatrix.
        /// </summary>
        public Matrix GetRotateViewProjection(Point3D center, ViewRotateMode mode)
        {
            Matrix baseMatrix = Projection;
            ILine lookVector = new Line(center, -baseMatrix.Inverse.DirZ);
            return ViewRotate.GetViewMatrix(mode, baseMatrix, lookVector);
        }

        /// <summary>
        /// Does nothing until the scene is complete, and after disposal. Under the document
        /// traversal lock it cleans up datum and sketch displays and invalidates section sketch
        /// displays and the section extent. It then marks the whole scene for redraw and the scene
        /// box as stale, so the next SceneBox read recomputes it.
        /// </summary>
        public void UpdateDisplays()
        {
            for (; ; )
            {
                if (!IsComplete)
                    return;

                if (IsDisposed)
                    return;

                using (new OblaLio.Document.TraversalLock())
                {
                    try
                    {
                        GraphicsSceneContext.CleanupDatumDisplays(HostWindow);
                        RenderSketchItem.CleanupSketchDisplays(false);
                        SectionSketchDisplays.GetDisplays(HostWindow).InvalidateSectionSketchDisplays();
                        InvalidateSectionExtent();
                    }
                    catch (Exception ex)
                    {
                        // On failure the exception is logged, both display collections are
                        // destroyed and the exception is rethrown. The redraw and scene-box flags
                        // below are then not set.
                        Trace.WriteLine(ex.Message);
                        Trace.WriteLine(ex.StackTrace);
                        GraphicsSceneContext.DestroyDisplays();
                        RenderSketchItem.DestroyDisplays();
                        throw;
                    }

                    if (facetOverlapTest != null)
                        facetOverlapTest.Test(this);

                    // The cylinders cache is dropped only when TryCylinders is on.
                    if (TryCylinders)
                        cylinders = null;

                    redrawAll = true;
                    updateSceneBox = true;
                }
                return;
            }
        }


        /// <summary>
        /// Only marks the box as stale. The recompute waits for the next SceneBox read or
        /// CheckAdjustProjection.
        /// </summary>
        public void InvalidateSceneBox()
        {
            updateSceneBox = true;
        }

        /// <summary>
        /// Recomputes the scene box and projection scale when they are stale; it is skipped while
        /// an animation runs or the render list is being built. The ensureSceneBoxAndMatrices flag
        /// guards against reentry. GetSceneBox or a SceneBoxChanged handler may read SceneBox
        /// again, whose getter calls back here, and such a nested read returns the current sceneBox
        /// unchanged.
        /// </summary>
        public void EnsureSceneBoxAndMatrices()
        {
            for (; ; )
            {
                if (Animation.IsAnimating || ensureSceneBoxAndMatrices)
                    return;

                //Don't call on the DI render thread. We need better locking
                //to do this concurrently with the UI thread.
                if (ensureSceneBoxAndMatrices || GraphicsSceneContext.BuildingRenderList)
                    return;

                try
                {
                    // The flag is set inside the try, so the finally block clears it even when
                    // GetSceneBox throws.
                    ensureSceneBoxAndMatrices = true;

                    if (updateSceneBox)
                    {
                        SceneBox = GetSceneBox(Matrix.Identity);
                        // The stale flag is cleared only after the new box is stored. If
                        // GetSceneBox throws, the box stays marked stale and the next call tries
                        // again.
                        updateSceneBox = false;
                        UpdateProjectionScale(GraphicsBox);
                    }
                    else if (cameraScene != null && cameraScene.Visible)
                    {
                        // While a visible camera scene exists, the scale is refreshed from
                        // GraphicsBox even when the box itself is unchanged.
                        UpdateProjectionScale(GraphicsBox);
                    }
                }
                finally
                {
                    ensureSceneBoxAndMatrices = false;
                }
                return;
            }
        }

        /// <summary>
        /// Refreshes the scene box the same way, but a box change only updates worldScale here,
        /// without the zoom and camera work of UpdateProjectionScale. Outside fly-through, when the
        /// scene box center projects to a nonzero depth, it returns a projection shifted along Z so
        /// that center lands at depth zero. Otherwise it returns false with proj set to null.
        /// </summary>
        internal bool CheckAdjustProjection(out Matrix proj)
        {
            if (updateSceneBox)
            {
                SceneBox = GetSceneBox(Matrix.Identity);
                updateSceneBox = false;
                UpdateWorldScale(GraphicsBox);
            }
            else if (cameraScene != null && cameraScene.Visible)
            {
                UpdateProjectionScale(GraphicsBox);
            }

            if (!FlyThrough && !sceneBox.IsEmpty)
            {
                Point3D boxCenter = projection * sceneBox.Center;
                if (!Accuracy.LengthIsZero(boxCenter.Z))
                {
                    // The shift is the negated depth: a projected center at Z = 5 gives a
                    // translation of (0, 0, -5).
                    Matrix extra = Matrix.CreateTranslation(new Vector(0, 0, -(boxCenter.Z)));
                    // The translation is multiplied on the left, after the existing projection.
                    proj = extra * projection;
                    proj = proj.WellFormed;
                    return true;
                }
            }

            proj = null;
            return false;
        }



        /// <summary>
        /// Derives worldScale from the box diameter. An empty, not-sane or zero-diameter box falls
        /// back to six major grid sizes. Outside legacy behavior that value is also a lower bound:
        /// with a 10-unit grid, a 25-unit diameter gives 60. Returns true only when the value
        /// changed.
        /// </summary>
        private bool UpdateWorldScale(Box box)
        {
            for (; ; )
            {
                double newWorldScale;
                if (box.IsEmpty || !box.IsSane || Accuracy.EqualDoubles(box.Diameter, 0))
                {
                    // Under legacy behavior the fallback is taken through the current Projection
                    // rather than used as a plain length.
                    if (OblaLio.LegacyBehavior.IsLegacy(1.149))
                       newWorldScale = Projection * (6.0 * MajorGridSizeInUserUnits);
                    else
                        newWorldScale = 6.0 * MajorGridSizeInUserUnits;
                }
                else
                {
                    newWorldScale = box.Diameter;
                    if (!OblaLio.LegacyBehavior.IsLegacy(1.149))
                    {
                        // Add minimum scale, to make sure grid is visible even when nothing in the model
                        var scaleTiny = 6.0 * MajorGridSizeInUserUnits;
                        if (newWorldScale < scaleTiny)
                            newWorldScale = scaleTiny;
                    }
                }


                // Exact comparison: any change at all, however small, reports true and triggers a
                // zoom update in UpdateProjectionScale.
                if (worldScale != newWorldScale)
                {
                    worldScale = newWorldScale;
                    return true;
                }

                return false;
            }
        }

        [Conditional("DEBUG")]
        private void DebugAssertMatrices()
        {
        }

        /// <summary>
        /// Does the extra work only when worldScale changed. It sets zoom to A33 of the projection
        /// divided by worldScale and stores worldScale in the A33 slot of worldProjection. In
        /// fly-through mode it adjusts the near and far planes, then re-runs camera setup with a
        /// zero offset. For example, A33 = 2 and worldScale = 60 give a zoom of 1/30.
        /// </summary>
        internal bool UpdateProjectionScale(Box box)
        {
            bool ret = UpdateWorldScale(box);
            if (ret)
            {
                SetZoom(projection.A33 / worldScale);

                // All fifteen other entries of worldProjection are copied unchanged; only the last
                // one becomes worldScale.
                worldProjection = new Matrix(worldProjection.A00, worldProjection.A01, worldProjection.A02, worldProjection.A03, worldProjection.A10, worldProjection.A11, worldProjection.A12, worldProjection.A13, worldProjection.A20, worldProjection.A21, worldProjection.A22, worldProjection.A23, worldProjection.A30, worldProjection.A31, worldProjection.A32, worldScale);

                if (FlyThrough)
                    AdjustNearFarPlane();
                SetupCameraInternal(Vector.Zero);
            }
            return ret;
        }

        /// <summary>
        /// Showing the scene refreshes displays, which also marks the scene box stale. Hiding it
        /// drops the cameraScene reference, which turns off the camera-driven scale refresh.
        /// </summary>
        public virtual void OnVisibleChanged(EventArgs e)
        {
            if (Visible)
                UpdateDisplays();
            else
                cameraScene = null;
        }

        /// <summary>
        /// contains the total bounding volume in workspace coordinates
        /// </summary>
        public Box SceneBox
        {
            get
            {
                // Reading the box may first recompute it, so even a property read can run
                // GetSceneBox and raise SceneBoxChanged.
                EnsureSceneBoxAndMatrices();
                return sceneBox;
            }

            internal set
            {
                // A box exactly equal to the current one is ignored, so handlers only see real
                // changes and get both the old and the new value.
                if (sceneBox.ExactlyEquals(value))
                   return;

                var oldValue = sceneBox;
                sceneBox = value;

                if (SceneBoxChanged != null)
                   SceneBoxChanged(this, oldValue, sceneBox);
            }
        }

        /// <summary>
        /// Grows box so that it holds another scene's camera. It adds the camera position and
        /// target, mapped into user units through the inverse of that scene's WorldProjection. It
        /// also adds that scene's four screen corners unprojected at screen depth 1, plus the four
        /// at depth 0 when the view is not perspective. The enlarged box is returned.
        /// </summary>
        private static Box UpdateBoxWithCamera(Box box, GraphicsScene cameraScene)
        {
            for (; ; )
            {
                var worldToUserUnits = cameraScene.WorldProjection.Inverse;
                var pointInUserUnits = worldToUserUnits * cameraScene.CameraPosition;
                box += pointInUserUnits;
                pointInUserUnits = worldToUserUnits * cameraScene.CameraTarget;
                box += pointInUserUnits;

                var coord = new Point3D(0, 0, 1);
                cameraScene.Unproject(ref coord);
                box += coord;
                coord = new Point3D(cameraScene.Width, 0, 1);
                cameraScene.Unproject(ref coord);
                box += coord;
                coord = new Point3D(cameraScene.Width, cameraScene.Height, 1);
                cameraScene.Unproject(ref coord);
                box += coord;
                coord = new Point3D(0, cameraScene.Height, 1);
                cameraScene.Unproject(ref coord);
                box += coord;
                if (!cameraScene.IsPerspectiveView)
                {
                    coord = new Point3D(0, 0, 0);
                    cameraScene.Unproject(ref coord);
                    box += coord;
                    coord = new Point3D(cameraScene.Width, 0, 0);
                    cameraScene.Unproject(ref coord);
                    box += coord;
                    coord = new Point3D(cameraScene.Width, cameraScene.Height, 0);
                    cameraScene.Unproject(ref coord);
                    box += coord;
                    coord = new Point3D(0, cameraScene.Height, 0);
                    cameraScene.Unproject(ref coord);
                    box += coord;
                }
                return box;
            }
        }

        /// <summary>
        /// Falls back to the origin for an empty box; reading it can trigger the lazy scene box
        /// recompute.
        /// </summary>
        public Point3D SceneCenter
        {
            get
            {
                var box = SceneBox;
                if (!box.IsEmpty)
                    return box.Center;
                return Point3D.Origin;
            }
        }

        /// <summary>
        /// Runs the core computation under the document traversal lock. In this class the core
        /// clears the given cache and returns Box.Empty.
        /// </summary>
        public Box GetSceneBox(Matrix trans, RenderListBoundingBoxCache cache)
        {
            using (new OblaLio.Document.TraversalLock())
            {
                DebugKeys.ContainsKey("GraphicsScene.GetSceneBox");
                try
                {
                    return GetSceneBoxCore(trans, cache);
                }
                finally
                {
                }
            }
        }

        /// <summary>
        /// The overload without a cache also takes the traversal lock; in this class its core
        /// returns Box.Empty.
        /// </summary>
        public Box GetSceneBox(Matrix trans)
        {
            using (new OblaLio.Document.TraversalLock())
            {
                return GetSceneBoxCore(trans);
            }
        }

        protected virtual Box GetSceneBoxCore(Matrix trans)
        {
            return Box.Empty;
        }

        protected virtual Box GetSceneBoxCore(Matrix trans, RenderListBoundingBoxCache cache)
        {
            RenderListBoundingBoxCache.Clear(cache);
            return Box.Empty;
        }

        /// <summary>
        /// When no orientation has been set, it is derived from the scene's shape: wider than tall
        /// gives Landscape, and equal sides give Portrait.
        /// </summary>
        public virtual PrintOrientation PrintOrientation
        {
            get
            {
                if (printOrientation == PrintOrientation.Unknown)
                    return Width > Height ? PrintOrientation.Landscape : PrintOrientation.Portrait;
                else
                    return printOrientation;
            }
        }

        /// <summary>
        /// For an occurrence, the occurrence's transform from its master is composed after trans
        /// and the lookup moves to the master body, because the body display is fetched for the
        /// master. A body with no display yields Box.Empty.
        /// </summary>
        public static Box GetDesignBodyBox(IDesignBody desBody, Matrix trans)
        {
            for (; ; )
            {
                if (desBody is IOccurrence)
                {
                    var occTrans = TransformOcc.GetTransformFromMaster(desBody);
                    // The product trans * occTrans maps master geometry through the occurrence
                    // transform first and then through trans.
                    trans = trans * occTrans;
                    desBody = Occurrence.GetMaster<IDesignBody>(desBody);
                }

                var bodyDisplay = GraphicsSceneContext.GetBodyDisplay(desBody);
                if (bodyDisplay != null)
                    return bodyDisplay.GetBoundingBox(trans);
                return Box.Empty;
            }
        }

        /// <summary>
        /// The cast to IDatumPlanarBase throws InvalidCastException for a datum that does not
        /// implement it. A missing display gives Box.Empty.
        /// </summary>
        public Box GetDatumBox(IDatum datum, Matrix trans)
        {
            var display = DemandDatumDisplay((IDatumPlanarBase)datum);

            if (display == null)
                return Box.Empty;

            return display.GetBoundingBox(this, trans);
        }


        /// <summary>
        /// Returns the datum line display's bounding box under trans, or Box.Empty when no display
        /// is returned.
        /// </summary>
        public Box GetDatumLineBox(IDatumLine datumLine, Matrix trans)
        {
            var display = DemandDatumDisplay(datumLine);

            if (display == null)
                return Box.Empty;

            return display.GetBoundingBox(trans);

        }

        /// <summary>
        /// Returns the view to a starting state. It clears both zoom-extents flags, sets worldScale
        /// to 1, takes the host's trimetric matrix as worldProjection and assigns proj. A
        /// single-point box at the origin has zero diameter, so the scale falls back to six major
        /// grid sizes. That differs from the 1 just stored unless the grid makes it exactly 1, so
        /// zoom and camera are usually rebuilt.
        /// </summary>
        public void Reset(Matrix proj)
        {
            for (; ; )
            {
                keepZoomExtents = false;
                keepSelectedZoomExtents = false;
                worldScale = 1.0;
                var host = HostWindow;
                worldProjection = host.ViewProjection.Trimetric;
                Projection = proj;
                UpdateProjectionScale(new Box(Point3D.Origin));
                return;
            }
        }

        /// <summary>
        /// Performs the same sketch cleanup as UpdateDisplays but with true passed, and without the
        /// lock, the completeness checks or the redraw and scene-box flags.
        /// </summary>
        public void ResetDisplays()
        {
            RenderSketchItem.CleanupSketchDisplays(true);
            SectionSketchDisplays.GetDisplays(HostWindow).InvalidateSectionSketchDisplays();
        }

        /// <summary>
        /// Returns null when the part has no annotation display.
        /// </summary>
        internal static AnnotationDisplay GetAnnotationDisplay(IPart part)
        {
            AnnotationDisplay display;
            if (GraphicsSceneContext.AnnotationDisplays.TryGetValue(part, out display))
                return display;
            else
                return null;
        }

        /// <summary>
        /// Gets the RenderSketchItem which corresponds to the provided model sketch.
        /// </summary>
        /// <param name="parent">the model sketch for which the render sketch is searched for</param>
        /// <param name="sketchItem">the resulting RenderSketchItem</param>
        protected internal virtual bool TryGetSketchItem(ISketchCurveContainer parent, out RenderSketchItem sketchItem)
        {
            // look for displays of a sketch in a SectionPlane under section cut mode
            if (parent is ISectionSketch sectionSketch && SectionSketchDisplays.GetDisplays(HostWindow).TryGetSketchItem(sectionSketch, out sketchItem))
                    return true;

            // look for displays of a sketch under sweep focus mode
            foreach (var renderItem in HostWindow.DemandSweepSketchDisplays().Keys)
            {
                // The comparison is by reference, since an interface type has no operator of its
                // own; the first matching sweep display wins.
                if (renderItem.SketchCurveContainer == parent)
                {
                    sketchItem = renderItem;
                    return true;
                }
            }

            // Reached only when neither the section sketch displays nor the sweep sketch displays
            // match parent.
            return TryGetHelper.Failed(out sketchItem);
        }

        public DatumPlaneDisplay DemandDatumDisplay(IDatumPlanarBase datumPlane)
        {
            return GraphicsSceneContext.DemandDatumPlaneDisplay(datumPlane);
        }

        public DatumLineDisplay DemandDatumDisplay(IDatumLine datumLine)
        {
            return GraphicsSceneContext.DemandDatumLineDisplay(datumLine, this);

        }

        public DatumPointDisplay DemandDatumDisplay(IDatumPoint datumPoint)
        {
            return GraphicsSceneContext.DemandDatumPointDisplay(datumPoint, this);
        }

        /// <summary>
        /// Unlike GetDatumBox, this asks the display for the bounding box of the plane's contents
        /// in HostWindow.
        /// </summary>
        public Box GetDatumPlaneBox(IDatum datum, Matrix transform)
        {
            var display = DemandDatumDisplay((IDatumPlanarBase)datum);
            return display.GetContentsBoundingBox(HostWindow, transform);
        }

        public double GetEmptyGridExtent()
        {
            return HostWindow.GetEmptyGridExtent();
        }

        /// <summary>
        /// A deleted datum gives null. Otherwise the display is chosen by runtime type, testing
        /// IDatum, then IDatumLine, then IDatumPoint; a datum matching more than one takes the
        /// first. Any other datum gives null.
        /// </summary>
        public DatumDisplay DemandDatumDisplay(IDatumBase datum)
        {
            for (; ; )
            {
                if (datum.IsDeleted)
                    return null;

                if (datum is IDatum datumPlane)
                    return DemandDatumDisplay((IDatumPlanarBase)datumPlane);

                if (datum is IDatumLine datumLine)
                    return DemandDatumDisplay(datumLine);

                if (datum is IDatumPoint datumPoint)
                    return DemandDatumDisplay(datumPoint);

                return null;
            }
        }

        private void SetupRenderMatrices()
        {
            for (; ; )
            {
                var worldTrans = transWorld.Matrix4();
                var worldTransInv = transWorldInv.Matrix4();
                float wplf;


                Matrix wpInvRot = worldProjection.Inverse;
                // Only the rotation part of the inverse world projection is applied here, so
                // dirToEye keeps the direction of the camera position without any translation.
                Point3D p = wpInvRot.RotationElement * cameraPosition;
                Vector3 dirToEye = new Vector3((float)p.X, (float)p.Y, (float)p.Z);

                p = wpInvRot * cameraPosition;
                // The origin is added to the scene box so the scale also covers the origin; a zero
                // diameter becomes 1 to avoid dividing by zero.
                var goodBox = sceneBox;
                goodBox += Point3D.Origin;
                Vector sbVec = new Vector(p.X, p.Y, p.Z);
                double scaleValue = goodBox.Diameter;
                if (scaleValue == 0.0)
                    scaleValue = 1.0;
                // Environment scale is half the camera distance relative to scene size: a camera
                // 100 units away with a 50-unit box gives 1.
                wplf = (float)(sbVec.Magnitude / scaleValue / 2);

                Vector4 eye = new Vector4((float)p.X, (float)p.Y, (float)p.Z, 0);

                // Eye is the screen center at depth -100, unprojected into the scene.
                Eye = new Point3D(canvasWidth / 2.0, canvasHeight / 2.0, -100);
                Unproject(ref Eye);
                // The minimum screen depth depends on the renderer: -1 for Dx11 and 0 otherwise.
                screenMinZ = Gx.Device.Renderer == Renderer.Dx11 ? -1 : 0;
                // The near plane distance is scaled by the A33 entry of worldProjection.
                nearPlaneW = nearPlane * worldProjection.A33;
                Vector4 nearOrigin = new Vector4(Eye.X, Eye.Y, Eye.Z, nearPlaneW);
                Gx.Device.SetCamera(dirToEye, eye, nearOrigin);
                Direction lightDir = wpInvRot * Direction.DirZ;
                dirToEye = new Vector3((float)lightDir.X, (float)lightDir.Y, (float)lightDir.Z);
                Gx.Device.SetEnvScale(wplf);
                Gx.Device.SetWorldTransform(worldTrans, worldTransInv);
                Gx.Device.SetViewProjTransform(transViewProj.Matrix4(), transViewProjInv.Matrix4());
                Gx.Device.SetPixelSize((float)pixelSize);
                return;
            }
        }

        /// <summary>
        /// Records how far the current mask offset sits from where the origin projects under proj.
        /// It must run before UpdateMaskOffset, which reads the stored delta.
        /// </summary>
        public void StartUpdateMaskOffset(Matrix proj)
        {
            var offset = Point3D.Origin;
            Transform4 aviewProj = proj * transViewProj;
            Project(ref offset, aviewProj);
            this.maskOffsetDelta = offset - this.maskOffset;
        }

        /// <summary>
        /// Moves the mask so it keeps the offset recorded by StartUpdateMaskOffset relative to the
        /// projected origin. For example, a start with the origin at (100, 50) and the mask at (10,
        /// 10) stores (90, 40). When the origin later projects to (120, 60), the mask moves to (30,
        /// 20).
        /// </summary>
        public void UpdateMaskOffset(Matrix proj)
        {
            for (; ; )
            {
                var offset = Point3D.Origin;
                var aViewProj = proj * transViewProj;
                Project(ref offset, aViewProj);
                this.maskOffset = (offset - this.maskOffsetDelta);
                Gx.Device.SetMaskOffset(new Vector2(this.maskOffset.X, this.maskOffset.Y));
                return;
            }
        }

        public void AnimateProjectionCommand(Matrix matrix, bool autoscale)
        {
            SetViewProjectionCommand.Execute(this, matrix, true);
        }

        public void StartViewProjectionAnimation(Matrix newMatrix, bool autoscale)
        {
            StartViewProjectionAnimation(this, newMatrix, autoscale);
        }

        public void StartViewProjectionAnimation(ISpinnable thingToSpin, Matrix newMatrix, bool autoscale)
        {
            StartViewProjection(thingToSpin, newMatrix, autoscale, true);
        }

        public void SetViewProjection(Matrix newMatrix, bool autoscale, bool withAnimation)
        {
            SetViewProjection(newMatrix, null, autoscale, withAnimation);
        }

        /// <summary>
        /// Only this overload sets KeepZoomExtents, and only with autoscale outside legacy
        /// behavior. It also marks the view as not being a plane projection.
        /// </summary>
        public void SetViewProjection(Matrix newMatrix, Point3D? center, bool autoscale, bool withAnimation)
        {
            StartViewProjection(this, newMatrix, center, autoscale, withAnimation);
            if (autoscale && !OblaLio.LegacyBehavior.IsLegacy(1.119))
                KeepZoomExtents = true;
            IsPlaneProjection = false;
        }

        public void SetViewProjection(ISpinnable thingToSpin, Matrix newMatrix, bool autoscale, bool withAnimation)
        {
            StartViewProjection(thingToSpin, newMatrix, autoscale, withAnimation);
        }

        private void StartViewProjection(ISpinnable thingToSpin, Matrix newMatrix, bool autoscale, bool withAnimation)
        {
            StartViewProjection(thingToSpin, newMatrix, null, autoscale, withAnimation);
        }

        /// <summary>
        /// The request is dropped without effect when there is nothing to spin, when the matrix
        /// equals the current one, or when an animation is already running. A null center defaults
        /// to SceneCenter, which may recompute the scene box.
        /// </summary>
        private void StartViewProjection(ISpinnable thingToSpin, Matrix newMatrix, Point3D? center, bool autoscale, bool withAnimation)
        {
            for (; ; )
            {
                if (thingToSpin == null)
                    return;

                var oldMatrix = thingToSpin.Projection;

                if (oldMatrix == newMatrix)
                    return;

                if (IsViewAnimationActive())
                {
                    return;
                }

                if (center == null)
                    center = SceneCenter;

                viewAnimation = new ViewProjectionAnimation(thingToSpin, oldMatrix, newMatrix, center.Value, autoscale);
                // The animation runs only when both the user setting and withAnimation allow it.
                // AnimateProjectionStep pushes each step and detaches itself once the animation
                // stops.
                if (UserSettings.Default.ViewProjectionAnimation && withAnimation)
                {
                    SoundHelper.PlaySoundEvent(SoundEvent.CommandStart);
                    viewAnimation.AnimateStep += AnimateProjectionStep;
                    viewAnimation.Animate();
                    viewAnimation.AnimateStep -= AnimateProjectionStep;
                }
                else
                {
                    // Without animation the end matrix is assigned at once. The end sound and stop
                    // notification follow only when animation was asked for but turned off by the
                    // user setting.
                    viewAnimation.ItemToSpin.Projection = viewAnimation.EndMatrix;
                    if (withAnimation)
                    {
                        SoundHelper.PlaySoundEvent(SoundEvent.CommandEnd);
                        viewAnimation.ItemToSpin.OnStopAnimateProjection();
                    }
                }
                return;
            }
        }

        /// <summary>
        /// Raises AnimateProjectionEnded with this scene as the argument, when any handler is
        /// attached.
        /// </summary>
        public virtual void OnStopAnimateProjection()
        {
            if (AnimateProjectionEnded != null)
                AnimateProjectionEnded(this);
        }

        private void AnimateProjectionStep(object sender, ViewProjectionAnimation.AnimateStepArgs eventArgs)
        {
            for (; ; )
            {
                // Each step pushes the animation's current matrix to the spun item, redrawing at
                // once when the step asks for it.
                viewAnimation.ItemToSpin.UpdateProjection(viewAnimation.CurrentMatrix, eventArgs.RedrwNow);
                // Once the animation stops, this handler plays the end sound, detaches itself and
                // raises the stop notification on the spun item.
                if (!viewAnimation.IsAnimating)
                {
                    SoundHelper.PlaySoundEvent(SoundEvent.CommandEnd);
                    viewAnimation.AnimateStep -= AnimateProjectionStep;
                    viewAnimation.ItemToSpin.OnStopAnimateProjection();
                }
                return;
            }
        }

        public bool IsViewAnimationActive()
        {
            return (viewAnimation != null && viewAnimation.IsAnimating);
        }

        /// <summary>
        /// Sends lighting, environment texture and clip-view data to the device, then updates
        /// vertexSize. Lights use the inverse world projection and follow the chosen lighting
        /// scheme. The environment texture is loaded only when reflections or the environment are
        /// shown, and cleared otherwise.
        /// </summary>
        private void SetupEnvironment()
        {
            for (; ; )
            {
                var wpInvRot = worldProjection.Inverse;
                if (lightingScheme == LightingScheme.Classic)
                    SetupClassicLights(wpInvRot);
                else
                    SetupDefaultLights(wpInvRot);

                Gx.Device.SetLight(lights, lights.Length);

                if (showReflection || showEnvironment)
                {
                    environment = GraphicsSceneContext.GetDesignEnvironmentTexture(backGroundEnvironment);
                }
                else
                {
                    environment = null;
                }

                if (this.HostWindow.IsClipViewSet)
                {
                    var frame = this.HostWindow.ClipViewFrame;
                    var p = ((IHasOrigin)frame).Origin;
                    var size = this.HostWindow.ClipViewRadius;
                    var info = new ClipViewInfo();
                    // A sphere clip packs its center and radius into a single Vector4.
                    if (this.HostWindow.ClipViewShape == ClipViewShape.Sphere)
                    {
                        info.Center = new Vector4((float)p.X, (float)p.Y, (float)p.Z, (float)size);
                    }
                    else
                    {
                        // A box clip gets six planes, one for each sign of the frame's X, Y and Z.
                        // Each plane stores the negated axis and the dot of that axis with the
                        // face point at distance size from the origin. With the origin at zero,
                        // DirX along X and size 5, the first plane is (-1, 0, 0, 5).
                        var dir = ((IHasFrame)frame).DirX;
                        info.Plane0 = new Vector4(-dir.X, -dir.Y, -dir.Z,
                            Vector.Dot(p + dir * size - Point3D.Origin, dir));
                        dir = -dir;
                        info.Plane1 = new Vector4(-dir.X, -dir.Y, -dir.Z,
                            Vector.Dot(p + dir * size - Point3D.Origin, dir));
                        dir = ((IHasFrame)frame).DirY;
                        info.Plane2 = new Vector4(-dir.X, -dir.Y, -dir.Z,
                            Vector.Dot(p + dir * size - Point3D.Origin, dir));
                        dir = -dir;
                        info.Plane3 = new Vector4(-dir.X, -dir.Y, -dir.Z,
                            Vector.Dot(p + dir * size - Point3D.Origin, dir));
                        dir = ((IHasFrame)frame).DirZ;
                        info.Plane4 = new Vector4(-dir.X, -dir.Y, -dir.Z,
                            Vector.Dot(p + dir * size - Point3D.Origin, dir));
                        dir = -dir;
                        info.Plane5 = new Vector4(-dir.X, -dir.Y, -dir.Z,
                            Vector.Dot(p + dir * size - Point3D.Origin, dir));
                    }
                    Gx.Device.SetClipViewInfo(info);
                }

                // Vertex size grows with the 16th root of zoomFit over zoom: a ratio of 16 gives a
                // factor of about 1.19.
                vertexSize = bodyVertexSizeDebug * Math.Pow(zoomFit / zoom, 1.0 / 16.0);
                return;
            }
        }
    }
}

/*
 * Keeps one section display per mesh evaluation for the current section plane, and rebuilds those
 * displays lazily when the scene is drawn. CreateMeshSections sets the plane and drops the old
 * displays. CheckUpdate then uses the nested builder to cut each visible mesh item against that
 * plane. It reuses a display whose recorded update state still matches, and it publishes the drawn
 * pairs as a cached array. MeshSectionDisplay holds the cut outlines, either raw or replaced by
 * fitted curves. It tessellates, draws and hit-tests them. The fit settings decide whether
 * displays are rebuilt from scratch or only refitted from the curve fitters they keep.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using OblaLio.Collections;
using OblaLio.Geometry;
using DxWrapper;
using Matrix = OblaLio.Geometry.Matrix;

namespace OblaLio.UserInterface
{
    public class MeshSectionManager : IDisposable
    {
        /// <summary>
        /// Null until CreateMeshSections runs and again after DestroyMeshSections, which is what
        /// IsSet reports.
        /// </summary>
        internal IPlane sectionPlane;
        /// <summary>
        /// Keyed by the mesh evaluation and filled by the cache builder. Null before the first
        /// CreateMeshSections and after DestroyMeshSections.
        /// </summary>
        internal Dictionary<IEvaluation, MeshSectionDisplay> meshSections;
        /// <summary>
        /// Null means stale: every method that changes meshSections resets it, so the next
        /// CheckUpdate rebuilds it.
        /// </summary>
        internal Pair<RenderBodyItem, MeshSectionDisplay>[] meshSectionsCache;
        private bool fitAutoMerge;
        private int fitTolerance = 10;

        public bool IsSet
        {
            get { return sectionPlane != null; }
        }

        public IPlane SectionPlane
        {
            get { return sectionPlane; }
        }

        public bool TryGetMeshSectionDisplay(IEvaluation eval, out MeshSectionDisplay display)
        {
            if (meshSections != null)
                return meshSections.TryGetValue(eval, out display);
            display = null;
            return false;
        }

        /// <summary>
        /// Looks up the display by the point's parent evaluation. For an occurrence it reads the
        /// hit data from the master point. For each outline polyline it creates a new mesh point on
        /// the master's parent mesh. That point carries the original hit point and distance plus
        /// that polyline, and its curve is a point at the polyline's first vertex. Each result is
        /// mapped back to the matching occurrence when the input was one.
        /// </summary>
        public ICollection<IEvaluation> GetMeshSectionOutlines(IEvaluation meshPoint)
        {
            MeshSectionDisplay display;
            if (meshSections != null &&
                meshSections.TryGetValue(meshPoint.Parent, out display))
            {
                List<IEvaluation> ret = new List<IEvaluation>(display.PolyList.Count);
                Matrix transform = Matrix.Identity;
                IEvaluation masterPointEval;
                ITransformOcc iocc = meshPoint as ITransformOcc;
                if (iocc != null)
                {
                    IEvaluation masterPointOccEval = iocc.Master;
                    Matrix worldFromMaster = iocc.TransformFromMaster;
                    transform = worldFromMaster.Inverse;
                    masterPointEval = masterPointOccEval;
                }
                else
                {
                    masterPointEval = meshPoint;
                }

                MeshPoint point = masterPointEval as MeshPoint;
                IEvaluation parentMeshEval = point.Parent;
                MeshHitInfoInternal baseInfo = point.MeshHitInfoInternal;
                foreach (Point3D[] polyLine in display.PolyList)
                {
                    MeshHitInfoInternal info = MeshHitInfoInternal.CreateSectionHitInfo(
                        baseInfo.HitPoint,
                        baseInfo.Distance,
                        polyLine);
                    ITrimmedCurve curve = TrimmedCurve.Create(new PointGeometryCurve(polyLine[0]));
                    IMeshPoint newPoint = MeshPoint.Create(parentMeshEval, info, curve);
                    if (meshPoint is ITransformOcc)
                        newPoint = Occurrence.GetEquivalentOccurrence<IMeshPoint>(meshPoint, newPoint);
                    ret.Add(newPoint);
                }

                return ret;
            }

            // With no sections or no display for this mesh, the shared empty collection is
            // returned rather than a new list.
            return EmptyCollection<IEvaluation>.Default;
        }

        /// <summary>
        /// Only resets state; no outline is cut here. Building happens on the next CheckUpdate, so
        /// this must run before CheckUpdate, whose builder reads meshSections directly.
        /// </summary>
        public void CreateMeshSections(IPlane plane)
        {
            sectionPlane = plane;
            if (meshSections == null)
                meshSections = new Dictionary<IEvaluation, MeshSectionDisplay>();
            else if (meshSections.Count > 0)
            {
                // Old displays are disposed before clearing so that a plane change never keeps
                // outlines cut by the previous plane.
                foreach (MeshSectionDisplay display in meshSections.Values)
                    display.Dispose();
                meshSections.Clear();
            }

            meshSectionsCache = null;
        }

        /// <summary>
        /// Drops displays whose evaluation has been deleted and leaves the rest for CheckUpdate to
        /// revalidate.
        /// </summary>
        public void UpdateMeshSections()
        {
            if (meshSections != null)
            {
                // Removal goes through the modifier obtained for this dictionary, since removing
                // from a Dictionary while enumerating it directly throws.
                using (DictionaryModifier<IEvaluation, MeshSectionDisplay> mod = DictionaryHelper.GetModifier(meshSections))
                {
                    foreach (KeyValuePair<IEvaluation, MeshSectionDisplay> pair in meshSections)
                        if (pair.Key.IsDeleted)
                        {
                            pair.Value.Dispose();
                            mod.Remove(pair.Key);
                        }
                }

                meshSectionsCache = null;
            }
        }

        /// <summary>
        /// Also clears the plane, so IsSet turns false. When sections were never created, nothing
        /// changes.
        /// </summary>
        public void DestroyMeshSections()
        {
            if (meshSections != null)
            {
                foreach (MeshSectionDisplay display in meshSections.Values)
                    display.Dispose();

                meshSections = null;
                meshSectionsCache = null;
                sectionPlane = null;
            }
        }

        public bool EnableFitCurves
        {
            // Reads true only when both the user setting and the feature flag are on, so setting
            // true can still read back false.
            get { return UserSettings.Default.MeshSectionFitCurves && LegacyHelper.ReverseEngineeringFeatures; }
            set
            {
                // Compares with the stored setting rather than the getter, so a change is saved
                // even when the feature flag keeps the getter false.
                if (value == UserSettings.Default.MeshSectionFitCurves)
                    return;
                UserSettings.Default.MeshSectionFitCurves = value;
                // Re-creating with the same plane discards every display, so all of them are
                // rebuilt in the new mode instead of being refitted.
                CreateMeshSections(sectionPlane);
            }
        }

        public bool FitAutoMerge
        {
            get { return fitAutoMerge; }
            set
            {
                if (value == fitAutoMerge)
                    return;
                fitAutoMerge = value;
                // Refits the existing displays with the current tolerance and the new merge flag.
                UpdateFitTolerance(fitTolerance, fitAutoMerge);
            }
        }

        /// <summary>
        /// Refits from the fitters kept on each display instead of re-cutting the mesh. Displays
        /// built without curve fitting have no fitters and keep their raw outlines.
        /// </summary>
        public void UpdateFitTolerance(int fitTolerance, bool fitAutoMerge)
        {
            // Stored even when no sections exist, so displays built later by the cache builder use
            // these values.
            this.fitTolerance = fitTolerance;
            this.fitAutoMerge = fitAutoMerge;
            if (meshSections != null)
            {
                foreach (MeshSectionDisplay display in meshSections.Values)
                {
                    if (display.FitCurves != null)
                        display.UpdateFitCurves(fitTolerance, fitAutoMerge);
                }
            }
        }

        /// <summary>
        /// Builds a display for the first visible mesh item whose evaluation is this exact mesh
        /// instance and that has a body display. The result is not added to meshSections, so the
        /// caller owns it. It returns false with a null display when no item matches.
        /// </summary>
        public bool TryBuildMeshSectionDisplay(IMesh mesh, IPlane plane, RenderList list,
            out MeshSectionDisplay display)
        {
            display = null;
            foreach (RenderBodyItem item in list.visibleMeshItems)
            {
                if (ReferenceEquals(item.eval.eval, mesh) && item.actualBodyDisplay != null)
                {
                    // Composes the occurrence transform with the mesh's master transform, then
                    // brings the result into the render list's frame through the inverse of its
                    // transFromMaster. Identity parts are skipped, so an untransformed item keeps
                    // Matrix.Identity.
                    Matrix transform = Matrix.Identity;
                    ITransformOcc iocc = item.eval.eval as ITransformOcc;
                    if (iocc != null)
                    {
                        Matrix worldFromMaster = iocc.TransformFromMaster;
                        if (!worldFromMaster.IsIdentity)
                            transform = worldFromMaster;
                    }

                    Matrix meshMaster = item.eval.mesh.MasterTransform;
                    if (!meshMaster.IsIdentity)
                        transform *= meshMaster;

                    transform = list.buildData.transFromMaster.Inverse * transform;

                    display = new MeshSectionDisplay(item.eval.eval.UpdateState);
                    display.Build(item.actualBodyDisplay, plane, transform, EnableFitCurves, fitTolerance, fitAutoMerge);
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Does nothing while a cache exists. Otherwise it rebuilds displays for the visible mesh
        /// items of this render list.
        /// </summary>
        internal void CheckUpdate(RenderList list)
        {
            if (meshSectionsCache == null)
            {
                // The cache is set non-null before building so that it is no longer stale. The
                // builder's Dispose, run by the using block, replaces it with the collected pairs.
                meshSectionsCache = EmptyArray<Pair<RenderBodyItem, MeshSectionDisplay>>.Default;
                using (MeshSectionsCacheBuilder builder = new MeshSectionsCacheBuilder(this, list))
                {
                    builder.BuildMeshSectionsCache();
                }
            }
        }

        public void Dispose()
        {
            DestroyMeshSections();
        }

        /// <summary>
        /// Collects the item and display pairs while the cache is built, and hands them to the
        /// manager only when disposed.
        /// </summary>
        internal class MeshSectionsCacheBuilder : IDisposable
        {
            private RenderList renderList;
            private MeshSectionManager manager;
            private List<Pair<RenderBodyItem, MeshSectionDisplay>> meshSectionsList;

            internal MeshSectionsCacheBuilder(MeshSectionManager manager, RenderList renderList)
            {
                this.manager = manager;
                this.renderList = renderList;
                // Sized from visibleBodyItems, although only visibleMeshItems are enumerated; the
                // count only sets the initial capacity.
                this.meshSectionsList =
                    new List<Pair<RenderBodyItem, MeshSectionDisplay>>(renderList.visibleBodyItems.Length);
            }

            /// <summary>
            /// Items without a body display are skipped and get no entry in the cache.
            /// </summary>
            internal void BuildMeshSectionsCache()
            {
                foreach (RenderBodyItem item in renderList.visibleMeshItems)
                {
                    if (item.actualBodyDisplay != null)
                    {
                        MeshSectionDisplay display;
                        bool build = true;
                        if (manager.meshSections.TryGetValue(item.eval.eval, out display))
                        {
                            // A display is reused only when the update state it was built with
                            // equals the evaluation's current one. Otherwise it is removed and
                            // rebuilt, so an edited mesh is cut again.
                            if (display.state.Equals(item.eval.eval.UpdateState))
                            {
                                build = false;
                            }
                            else
                            {
                                manager.meshSections.Remove(item.eval.eval);
                                display.Dispose();
                            }
                        }

                        if (build)
                        {
                            display?.Dispose();

                            // Same transform composition as TryBuildMeshSectionDisplay: occurrence
                            // transform, then mesh master transform, then the inverse of the
                            // list's transFromMaster.
                            Matrix transform = Matrix.Identity;
                            if (item.eval.eval is ITransformOcc eval)
                            {
                                Matrix localTransform = eval.TransformFromMaster;
                                if (!localTransform.IsIdentity)
                                    transform = localTransform;
                            }

                            Matrix masterTransform = item.eval.mesh.MasterTransform;
                            if (!masterTransform.IsIdentity)
                                transform *= masterTransform;

                            transform = renderList.buildData.transFromMaster.Inverse * transform;

                            display = new MeshSectionDisplay(item.eval.eval.UpdateState);
                            display.Build(item.actualBodyDisplay, manager.sectionPlane, transform,
                                manager.EnableFitCurves, manager.fitTolerance, manager.fitAutoMerge);
                            // The indexer overwrites, so each evaluation has at most one stored
                            // display.
                            manager.meshSections[item.eval.eval] = display;
                        }

                        meshSectionsList.Add(new Pair<RenderBodyItem, MeshSectionDisplay>(item, display));
                    }
                }
            }

            /// <summary>
            /// Copies the collected pairs into a fixed array on the manager and nulls the list, so
            /// a second Dispose does not publish again.
            /// </summary>
            public void Dispose()
            {
                if (meshSectionsList != null)
                {
                    manager.meshSectionsCache = new Pair<RenderBodyItem, MeshSectionDisplay>[meshSectionsList.Count];
                    meshSectionsList.CopyTo(manager.meshSectionsCache);
                    meshSectionsList = null;
                }
            }
        }
    }

    public class MeshSectionDisplay : IDisposable
    {
        /// <summary>
        /// Raw outlines from the plane cut, kept only when fitting is enabled so that
        /// CreateFitCurves can fit them.
        /// </summary>
        public List<Point3D[]> realPolyList;
        /// <summary>
        /// The outlines used for hit-testing and outline extraction. These are the raw outlines
        /// without fitting, or the tessellated fitted curves with fitting.
        /// </summary>
        public List<Point3D[]> PolyList;

        /// <summary>
        /// One fitter per raw outline, kept so that UpdateFitCurves can refit without cutting the
        /// mesh again.
        /// </summary>
        private List<PolylineCurveFitter.CurveFitter> curveFitters = new List<PolylineCurveFitter.CurveFitter>();
        private bool enableFitCurves;

        /// <summary>
        /// Stays null for a display built without curve fitting, which is how UpdateFitTolerance
        /// tells such displays apart.
        /// </summary>
        public List<ITrimmedCurve> FitCurves;
        public BodyDisplay BodyDisplay;
        /// <summary>
        /// The evaluation's update state at construction time, which the cache builder compares to
        /// decide whether to reuse the display.
        /// </summary>
        internal IUpdateState state;

        private MeshSectionDisplay()
        {
        }

        public MeshSectionDisplay(IUpdateState state)
        {
            this.state = state;
        }

        /// <summary>
        /// Cuts the body display with the plane in the given transform. With fitting enabled, the
        /// raw outlines go to realPolyList and PolyList comes from the fitted curves. Without it,
        /// the raw outlines become PolyList directly.
        /// </summary>
        internal void Build(BodyDisplay bodyDisplay, IPlane sectionPlane, Matrix transform, bool enableFitCurves,
            int fitTolerance, bool fitAutoMerge)
        {
            List<Point3D[]> polyList;
            this.BodyDisplay = bodyDisplay;
            MeshSectionOutline.TryGetOutline(bodyDisplay, sectionPlane, transform, out polyList);
            this.enableFitCurves = enableFitCurves;
            if (enableFitCurves)
            {
                this.realPolyList = polyList;
                CreateFitCurves(fitTolerance, fitAutoMerge);
            }
            else
            {
                PolyList = polyList;
            }
        }

        /// <summary>
        /// Creates and keeps a fresh fitter for each raw outline, fits curves with the given
        /// tolerance and merge flag, and tessellates every fitted curve into PolyList. As a result,
        /// hit tests on PolyList follow the fitted shape.
        /// </summary>
        internal void CreateFitCurves(int fitTolerance, bool fitAutoMerge)
        {
            FitCurves = new List<ITrimmedCurve>();
            List<Point3D[]> polyList = new List<Point3D[]>();

            curveFitters.Clear();
            foreach (Point3D[] polyPoints in realPolyList)
            {
                PolylineCurveFitter.CurveFitter curveFitter = new PolylineCurveFitter.CurveFitter(polyPoints);
                curveFitters.Add(curveFitter);
                var curves = PolylineCurveFitter.CurveFitterHelper.FitCurvesToMeshPoint(curveFitter, fitTolerance,
                    fitAutoMerge);
                FitCurves.AddRange(curves);
                foreach (ITrimmedCurve curve in curves)
                {
                    polyList.Add(
                        curve.GetPolyline(TessellationInfo.DefaultTessellationQuality));
                }
            }

            PolyList = polyList;
        }

        /// <summary>
        /// Same fitting as CreateFitCurves but reuses the kept fitters. A display built without
        /// fitting has no fitters and would end up with empty FitCurves and PolyList.
        /// </summary>
        internal void UpdateFitCurves(int fitTolerance, bool fitAutoMerge)
        {
            FitCurves = new List<ITrimmedCurve>();
            List<Point3D[]> polyList = new List<Point3D[]>();

            foreach (PolylineCurveFitter.CurveFitter curveFitter in curveFitters)
            {
                var curves = PolylineCurveFitter.CurveFitterHelper.FitCurvesToMeshPoint(curveFitter, fitTolerance,
                    fitAutoMerge);
                FitCurves.AddRange(curves);
                foreach (ITrimmedCurve curve in curves)
                {
                    polyList.Add(
                        curve.GetPolyline(TessellationInfo.DefaultTessellationQuality));
                }
            }

            PolyList = polyList;
        }

        /// <summary>
        /// Curves below the minimum UI size are red whatever their type. Lines are green, circles
        /// blue and splines magenta, with a brighter shade when highlighted. Any other geometry is
        /// orange.
        /// </summary>
        public static Color GetColorForCurve(ITrimmedCurve trimmedCurve, bool highlight)
        {
            if (trimmedCurve.IsBelowMinimumUISize())
            {
                return Color.Red;
            }

            if (trimmedCurve.IsGeometry<ILine>())
            {
                return highlight ? Color.FromArgb(0, 220, 0) : Color.FromArgb(0, 120, 0);
            }

            if (trimmedCurve.IsGeometry<ICircle>())
            {
                return highlight ? Color.FromArgb(0, 80, 220) : Color.FromArgb(0, 20, 120);
            }

            if (trimmedCurve.IsGeometry<ISpline>())
            {
                return highlight ? Color.FromArgb(220, 0, 220) : Color.FromArgb(120, 0, 120);
            }

            return Color.Orange;
        }

        /// <summary>
        /// In fitted mode the passed color is not used: each curve is drawn in its type color, and
        /// every start and end point is then drawn in blue on top. Otherwise the raw polylines are
        /// drawn in the passed color.
        /// </summary>
        internal void Draw(Color color)
        {
            if (enableFitCurves)
            {
                List<Point3D> points = new List<Point3D>();
                foreach (ITrimmedCurve trimmedCurve in FitCurves)
                {
                    Point3D[] polyLine = trimmedCurve.GetPolyline(TessellationInfo.DefaultTessellationQuality);
                    Gx.Device.DrawThickPolyLine(polyLine, -4, GetColorForCurve(trimmedCurve, false));
                    points.Add(trimmedCurve.StartPoint);
                    points.Add(trimmedCurve.EndPoint);
                }

                Color endPointColor = Color.FromArgb(0, 0, 255);
                foreach (Point3D point in points)
                {
                    Gx.Device.DrawThickPoint(point, -5, endPointColor);
                }
            }
            else if (PolyList != null)
            {
                foreach (Point3D[] polyLine in PolyList)
                {
                    Gx.Device.DrawThickPolyLine(polyLine, -1, color);
                }
            }
        }

        /// <summary>
        /// Tells which end of a fitted curve a cursor hit landed on. None means the hit was on the
        /// curve body or there was no hit.
        /// </summary>
        public enum WhichPoint
        {
            None,
            Start,
            End,
        }

        /// <summary>
        /// Endpoints take priority over curve bodies. The first pass checks the start and then the
        /// end point of every fitted curve. The tessellated curves are tested only when no endpoint
        /// is hit. The first match in list order wins, not the nearest. The distance is the hit
        /// point's parameter along the ray.
        /// </summary>
        internal bool TryGetFitCurveIntersection(
            ICursorRay cursorRay,
            double hitradius,
            bool snap,
            out ITrimmedCurve trimmedCurve,
            out WhichPoint whichPoint,
            out Point3D hitPoint,
            out double distance)
        {
            ILine ray = cursorRay.Ray;
            trimmedCurve = null;
            hitPoint = Point3D.Origin;
            distance = 0;
            whichPoint = WhichPoint.None;

            if (PolyList != null && FitCurves != null)
            {
                Point3D origin = ray.Origin;
                Direction direction = ray.Direction;
                foreach (ITrimmedCurve tCurve in FitCurves)
                {
                    if (CursorRay.IsSelectPoint(cursorRay,
                        tCurve.StartPoint))
                    {
                        distance = ray.ProjectPoint(tCurve.StartPoint).Param;
                        hitPoint = tCurve.StartPoint;
                        whichPoint = WhichPoint.Start;
                        trimmedCurve = tCurve;
                        return true;
                    }
                    else if (CursorRay.IsSelectPoint(cursorRay,
                        tCurve.EndPoint))
                    {
                        distance = ray.ProjectPoint(tCurve.EndPoint).Param;
                        hitPoint = tCurve.EndPoint;
                        whichPoint = WhichPoint.End;
                        trimmedCurve = tCurve;
                        return true;
                    }
                }

                foreach (ITrimmedCurve tCurve in FitCurves)
                {
                    if (CursorRay.IsSelectPolyline(cursorRay,
                        tCurve.GetPolyline(TessellationInfo.DefaultTessellationQuality), out hitPoint))
                    {
                        distance = ray.ProjectPoint(hitPoint).Param;
                        trimmedCurve = tCurve;
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Tests each consecutive vertex pair of every polyline, so a polyline with fewer than two
        /// points contributes no segment. It returns the first segment hit in list order, with its
        /// ray parameter and the whole polyline in the hit info.
        /// </summary>
        internal bool TryGetMeshIntersection(ILine ray, double hitradius, bool snap, out MeshHitInfoInternal info)
        {
            if (PolyList != null)
            {
                Point3D point;
                double distance;

                Point3D origin = ray.Origin;
                Direction direction = ray.Direction;
                foreach (Point3D[] polyPoints in PolyList)
                {
                    for (int i = 0; i < (polyPoints.Length - 1); i++)
                    {
                        if (CurveHelper.SelectSegment(origin, direction, hitradius,
                            polyPoints[i], polyPoints[i + 1], out point))
                        {
                            distance = ray.ProjectPoint(point).Param;
                            info = MeshHitInfoInternal.CreateSectionHitInfo(point, distance, polyPoints);
                            return true;
                        }
                    }
                }
            }

            // On a miss the shared empty hit info is returned rather than a default value.
            info = MeshHitInfoInternal.Empty;
            return false;
        }

        public void Dispose()
        {
        }
    }
}

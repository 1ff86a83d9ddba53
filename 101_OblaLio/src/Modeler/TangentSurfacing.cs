/*
 * Builds a solid bridging a face and a second face or trimmed curve, using a ruled loft between
 * two grazing curves. CreateBridge first places section planes perpendicular to a reference line
 * that runs along alongDirection. Their positions come from projected vertices, edge extremes,
 * bounding boxes and NURBS knots. In each plane a BridgeRib looks for a pair of touching points,
 * working outward from the middle plane, and rejects ribs that break from their neighbours' trend.
 * The accepted points become a UV spline on each face, or a trimmed range of the second curve, and
 * these two curves are lofted. The ribs, planes and grazing curves are shared mutable fields, so
 * the steps must run in CreateBridge's order.
 */
using OblaLio.Geometry;
using System;
using System.Collections.Generic;

namespace OblaLio.Modeler
{
    public class TangentSurfacing
    {
        /// <summary>
        /// The first face is always a face; second is used through the SecondFace or SecondCurve
        /// cast, and any other kind of geometry yields no ribs.
        /// </summary>
        private readonly IFace first;
        private readonly IBoundedGeometry second;
        private readonly Direction alongDirection;
        /// <summary>
        /// Optional seeds. When set, they are projected onto each section plane to start the
        /// tangent search; when null, each rib search starts at its intersection curve's interval
        /// start.
        /// </summary>
        private readonly Point3D? initialPoint1;
        private readonly Point3D? initialPoint2;

        private IFace SecondFace { get { return second as IFace; } }
        private ITrimmedCurve SecondCurve { get { return second as ITrimmedCurve; } }
        /// <summary>
        /// Holds one entry per section plane in the same order. Null marks a plane where no rib was
        /// created or where the rib failed the neighbour check.
        /// </summary>
        private IList<BridgeRib> ribs = new List<BridgeRib>();
        /// <summary>
        /// Ordered by ascending parameter along the reference line, because the parameter list is
        /// sorted and later insertions keep it sorted.
        /// </summary>
        private IList<IPlane> sectionPlanes = new List<IPlane>();
        /// <summary>
        /// Set by MakeGrazingCurves and read by MakeRuledSurface; cleared at the start of each
        /// CreateBridge call.
        /// </summary>
        private ITrimmedCurve grazingCurve1;
        private ITrimmedCurve grazingCurve2;

        public TangentSurfacing(IFace first, IBoundedGeometry second, Direction alongDirection)
        {
            this.first = first;
            this.second = second;
            this.alongDirection = alongDirection;
        }

        public TangentSurfacing(IFace firstFace, Point3D? initialPoint1, IBoundedGeometry second, Point3D? initialPoint2, Direction alongDirection)
            : this(firstFace, second, alongDirection)
        {
            this.initialPoint1 = initialPoint1;
            this.initialPoint2 = initialPoint2;
        }

        /// <summary>
        /// Returns null when too few ribs are accepted, when the grazing curves cannot be built, or
        /// when the loft yields no body. If section setup fails no planes exist, so valid is 0 and
        /// the threshold check returns null.
        /// </summary>
        public ISolidBody CreateBridge(bool preview)
        {
            // Resetting every shared field makes repeated calls, such as preview followed by
            // final, independent of each other.
            ribs.Clear();
            sectionPlanes.Clear();
            grazingCurve1 = grazingCurve2 = null;

            InitializeSections(preview);
            int valid = InitializeRibs();
            int total = sectionPlanes.Count;
            // Preview needs only two good ribs. Otherwise at least half the planes are required:
            // 21 planes need 10 valid ribs, and 3 planes need 2.
            int minValid = preview ? 2 : Math.Max(total / 2, 2);

            if (valid < minValid)
                return null;

            if (!MakeGrazingCurves())
                return null;

            return MakeRuledSurface();
        }

        /// <summary>
        /// Rebuilt on every access from the current geometry. Its origin is the first face's
        /// midpoint, or the centroid of both midpoints, and its direction is alongDirection. Every
        /// section parameter is a parameter on this line.
        /// </summary>
        ILine ReferenceLine
        {
            get
            {
                Point3D point = FaceGeometry.MidPoint(first);
                if (SecondFace != null)
                    point = Point3D.GetCentroid(new[] { point, FaceGeometry.MidPoint(SecondFace) });
                else if (SecondCurve != null)
                    point = Point3D.GetCentroid(new[] { point, SecondCurve.MidPoint });
                return new Line(point, alongDirection);
            }
        }

        /// <summary>
        /// Returns the number of accepted ribs and fills ribs so that its index matches
        /// sectionPlanes. Starting in the middle and carrying each accepted rib's points forward as
        /// the next guess keeps consecutive solutions on the same branch.
        /// </summary>
        private int InitializeRibs()
        {
            int valid = 0;
            int count = sectionPlanes.Count;

            if (count == 0)
                return valid;
            Point3D? guessPoint1 = initialPoint1;
            Point3D? guessPoint2 = initialPoint2;
            BridgeRib firstRib = null;
            BridgeRib secondRib = null;
            BridgeRib prevRib = null;
            BridgeRib prevRib2 = null;
            // With 5 planes mid is 2: the forward pass covers 2, 3 and 4, and the backward pass
            // covers 1 and 0. With 4 planes mid is 1: forward covers 1, 2 and 3, and backward
            // covers 0.
            int mid = (count - 1) / 2;

            // Create the ribs starting from the center and going forward.
            for (int i = mid; i < count; ++i)
            {
                IPlane section = sectionPlanes[i];
                // Moves the previous solution onto the current plane so that the tangent search
                // starts on this section.
                if (guessPoint1.HasValue)
                    guessPoint1 = section.ProjectPoint(guessPoint1.Value).Point;
                if (guessPoint2.HasValue)
                    guessPoint2 = section.ProjectPoint(guessPoint2.Value).Point;

                BridgeRib rib = BridgeRib.Create(section, first, second, guessPoint1, guessPoint2);
                if (rib != null)
                {
                    // The first accepted rib has no neighbour and is taken as is. A rejected rib
                    // leaves the guesses and history untouched, so the next plane is compared with
                    // the last accepted rib.
                    if (prevRib != null && !CheckAdjacentRibs(prevRib2, prevRib, rib))
                    {
                        ribs.Add(null);
                        continue;
                    }
                    // The first two ribs accepted going forward are remembered so the backward pass
                    // can continue the same trend from the middle.
                    if (firstRib == null)
                        firstRib = rib;
                    else if (secondRib == null)
                        secondRib = rib;
                    ++valid;
                    guessPoint1 = rib.FirstPoint;
                    guessPoint2 = rib.SecondPoint;
                    prevRib2 = prevRib;
                    prevRib = rib;
                }
                // Also records null when Create fails, keeping one entry per plane.
                ribs.Add(rib);
            }

            // Create the ribs starting from the center and going backward.
            if (firstRib != null)
            {
                // The backward pass restarts from the rib found at or nearest after the middle. If
                // none was accepted, the guesses remain as last projected in the forward pass.
                guessPoint1 = firstRib.FirstPoint;
                guessPoint2 = firstRib.SecondPoint;
            }
            prevRib = firstRib;
            // With secondRib as rib0, the step from it to firstRib points backward, which matches
            // the direction of the step to the next rib going down.
            prevRib2 = secondRib;
            for (int i = mid - 1; i >= 0; --i)
            {
                IPlane section = sectionPlanes[i];
                if (guessPoint1.HasValue)
                    guessPoint1 = section.ProjectPoint(guessPoint1.Value).Point;
                if (guessPoint2.HasValue)
                    guessPoint2 = section.ProjectPoint(guessPoint2.Value).Point;

                BridgeRib rib = BridgeRib.Create(section, first, second, guessPoint1, guessPoint2);
                if (rib != null)
                {
                    if (prevRib != null && !CheckAdjacentRibs(prevRib2, prevRib, rib))
                    {
                        // Inserting at the front while walking downward keeps ribs in plane order.
                        ribs.Insert(0, null);
                        continue;
                    }
                    ++valid;
                    guessPoint1 = rib.FirstPoint;
                    guessPoint2 = rib.SecondPoint;
                    prevRib2 = prevRib;
                    prevRib = rib;
                }
                ribs.Insert(0, rib);
            }

            return valid;
        }

        /// <summary>
        /// A candidate rib must agree with the previous accepted rib, and with the one before that
        /// when rib0 exists. Failing any test returns false and the rib is discarded. For example,
        /// perpendicular segments give a dot product of 0, which is below 0.7071 and is rejected.
        /// </summary>
        static bool CheckAdjacentRibs(BridgeRib rib0, BridgeRib rib1, BridgeRib rib2)
        {
            OblaLio.Geometry.LineSegment curve1 = rib1.TrimmedCurve;
            OblaLio.Geometry.LineSegment curve2 = rib2.TrimmedCurve;

            // Require the curves to be roughly parallel.
            if (Vector.Dot(curve1.Direction, curve2.Direction) < 0.7071)
                return false;

            // A null rib0 only occurs for the first comparison in a pass, where no step direction
            // exists yet.
            if (rib0 != null)
            {
                // And to be monotonically varying.
                Direction d1 = (rib1.FirstPoint - rib0.FirstPoint).Direction;
                Direction d2 = (rib2.FirstPoint - rib1.FirstPoint).Direction;
                if (Vector.Dot(d1, d2) < 0.7071)
                    return false;

                d1 = (rib1.SecondPoint - rib0.SecondPoint).Direction;
                d2 = (rib2.SecondPoint - rib1.SecondPoint).Direction;
                if (Vector.Dot(d1, d2) < 0.7071)
                    return false;
            }
            else
            {
                // Require the spacing between the planes to be almost the same as the spacing between the points.
                double d0 = Point3D.GetDistanceOfTwoPoints(rib1.Plane.Origin, rib2.Plane.Origin);
                double d = Point3D.GetDistanceOfTwoPoints(curve1.StartPoint, curve2.StartPoint);
                // With a plane spacing of 1 and a point jump of 5 the ratio is 0.2, which is
                // rejected; a jump of 3 gives 0.333, which is accepted. This limits a jump to
                // about 3.86 times the plane spacing.
                if (d0 / d < 0.2588)
                    return false;
                d = Point3D.GetDistanceOfTwoPoints(curve1.EndPoint, curve2.EndPoint);
                if (d0 / d < 0.2588)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Uses only non-null ribs, in plane order, and needs at least two. Every accepted rib has
        /// SecondParam set, because Initialize sets it before returning true.
        /// </summary>
        private bool MakeGrazingCurves()
        {
            // Create a spline through the grazing points.
            List<ParamUV> params1 = new List<ParamUV>();
            List<ParamUV> params2 = new List<ParamUV>();
            foreach (BridgeRib rib in ribs)
            {
                if (rib != null)
                {
                    params1.Add(rib.FirstParam);
                    params2.Add(rib.SecondParam.Value);
                }
            }
            if (params1.Count < 2)
                return false;
            // The spline runs through the grazing points' UV parameters on the first face's
            // surface.
            grazingCurve1 = DefaultModeler.Modeler.CreateSplineUV(params1, first.Surface);
            if (SecondFace != null)
                grazingCurve2 = DefaultModeler.Modeler.CreateSplineUV(params2, SecondFace.Surface);
            else if (SecondCurve != null)
            {
                Interval interval1 = SecondCurve.Interval;
                interval1 = SecondCurve.Curve.Parameterization.CreateInterval(interval1.Start, interval1.End);
                // For a curve, the U of SecondParam holds the curve parameter, so the first and
                // last ribs give the ends of the range.
                double max_a = params2[0].U;
                double max_b = params2[params2.Count - 1].U;
                Interval interval2 = SecondCurve.Curve.Parameterization.CreateInterval(max_a, max_b);
                // If the range built through the curve's parameterization does not lie inside the
                // curve's own interval, a plain interval with the ends in reverse order is used
                // instead.
                if (!interval1.Contains(interval2))
                    interval2 = new Interval(max_b, max_a);
                grazingCurve2 = new OblaLio.Geometry.TrimmedCurve(SecondCurve.Curve, interval2);
            }
            else
                return false;
            return true;
        }

        /// <summary>
        /// Builds two loft sections, each holding one loop made of a single grazing curve.
        /// RuledSegments joins them with straight lines, and only the first resulting body is
        /// returned.
        /// </summary>
        private ISolidBody MakeRuledSurface()
        {
            LoftSectionLoop section1 = new LoftSectionLoop(null, grazingCurve1, null);
            LoftSectionLoop section2 = new LoftSectionLoop(null, grazingCurve2, null);
            IList<NewLoftSection> newLoftSections = new List<NewLoftSection>(2);
            newLoftSections.Add(new NewLoftSection(Collections.CollectionHelper.Create<LoftSectionLoop>(section1)));
            newLoftSections.Add(new NewLoftSection(Collections.CollectionHelper.Create<LoftSectionLoop>(section2)));

            LoftUnit loftUnit = new LoftUnit(newLoftSections);
            UILoftOptions options = new UILoftOptions();
            options.RuledSegments = true;
            string error;
            IList<ISolidBody> b = loftUnit.DoLoft(options, null, null, out error);
            if (b == null || b.Count == 0)
                return null;
            return Collections.CollectionHelper.GetFirstMember<ISolidBody>(b);
        }

        /// <summary>
        /// Spaces nCount planes evenly between param[0] and param[1], which are the first face's
        /// bounding-box extremes; the second face's extremes are appended after them. For example,
        /// with [0, 8] and nCount 5 the planes sit at 0, 2, 4, 6 and 8.
        /// </summary>
        private bool InitializeSections(int nCount)
        {
            sectionPlanes.Clear();

            List<double> param = new List<double>();
            AddSectionsFormBoundingBox(first, param);
            AddSectionsFormBoundingBox(second as IFace, param);

            ILine line = ReferenceLine;
            double interval = (param[1] - param[0]) / (nCount - 1);
            double p = param[0];
            for (int i = 0; i < nCount; ++i)
            {
                sectionPlanes.Add(new Plane(line.Evaluate(p).Point, line.Direction));
                p += interval;
            }

            return true;
        }

        /// <summary>
        /// Takes the key parameters, densifies them for each face, and places one plane per
        /// parameter. Returns false and leaves no planes if the key parameters cannot be found.
        /// </summary>
        private bool InitializeSections(bool preview)
        {
            sectionPlanes.Clear();

            List<double> param;
            if (!FindKernelSections(out param))
                return false;
            InsertMoreSections(first, preview, ref param);
            InsertMoreSections(SecondFace, preview, ref param);

            ILine line = ReferenceLine;
            foreach (double p in param)
                sectionPlanes.Add(new Plane(line.Evaluate(p).Point, line.Direction));

            return true;
        }

        /// <summary>
        /// Merges both sides' key parameters. If either side has fewer than two, the lists are
        /// simply joined. Otherwise only values inside the overlap, widened by 10 percent and
        /// clipped to the union, are kept. For example, I = [0, 10] and II = [6, 20] overlap in [6,
        /// 10], which widens to [5.8, 10.2].
        /// </summary>
        private bool FindKernelSections(out List<double> param)
        {
            param = new List<double>();

            // Compute the vertex section parameters
            List<double> paramI = null;
            List<double> paramII = null;
            bool retI = FindKernelSections(first, out paramI);
            bool retII = FindKernelSections(second, out paramII);

            // Grab vertices from the faces, use only the extreme ones
            if (!retI || !retII)
            {
                param.AddRange(paramI);
                param.AddRange(paramII);
            }
            else
            {
                // Each list is sorted, so its first and last entries are its minimum and maximum.
                Interval intervalI = Interval.CreatePositive(paramI[0], Collections.CollectionHelper.GetLastMember<double>(paramI));
                Interval intervalII = Interval.CreatePositive(paramII[0], Collections.CollectionHelper.GetLastMember<double>(paramII));
                Interval intersect = Interval.Intersect(intervalI, intervalII, Accuracy.LengthAccuracy);
                Interval unite = Interval.Unite(intervalI, intervalII);
                if (!intersect.IsEmpty)
                {
                    intersect = intersect.ScaleAboutMidValue(1.1);
                    intersect = Interval.Intersect(intersect, unite, Accuracy.LengthAccuracy);
                }
                else
                    intersect = unite;

                foreach (double p in Collections.Walk.Over<double>(paramI, paramII))
                {
                    if (intersect.Contains(p))
                        param.Add(p);
                }
            }
            param.Sort();
            double interval = param[param.Count - 1] - param[0];
            // With a span of 2: 2/300 is about 0.0067 and min(0.01, 0.02) is 0.01, so the
            // precision is 0.01. The 0.0001 floor only matters for very short spans.
            double precision = Math.Max(0.0001, Math.Max(interval / 300, Math.Min(0.01, interval / 100.0)));

            int i = 1;
            // Removes one value from each pair closer than the precision but never drops the two
            // extremes: at i == 1 the later value goes, elsewhere the earlier one. For example,
            // [0, 0.005, 1, 1.003, 2] becomes [0, 1.003, 2]. The loop stops once only two values
            // remain.
            while (i != param.Count)
            {
                if (param.Count == 2)
                    return true;

                if (param[i] - param[i - 1] < precision)
                {
                    if (i == 1)
                        param.Remove(param[i]);
                    else
                        param.Remove(param[i - 1]);
                }
                else
                    ++i;
            }
            return true;
        }

        /// <summary>
        /// Projects characteristic points onto the reference line and returns them sorted. For a
        /// face these are its vertices and each edge's extreme points along both directions. For a
        /// curve they are its endpoints. Both then add the geometry's own extremes, unless the
        /// curve's interval equals the line's range. Returns true when at least two parameters
        /// result.
        /// </summary>
        private bool FindKernelSections(IBoundedGeometry geom, out List<double> param)
        {
            param = new List<double>();

            // Grab vertices from the faces
            Point3D p;
            ILine line = ReferenceLine;
            IFace face = geom as IFace;
            ITrimmedCurve curve = geom as ITrimmedCurve;
            bool bNeedBox = true;
            if (face != null)
            {
                foreach (IVertex v in FaceHelper.GetVertices(face))
                    param.Add(line.ProjectPoint(v.Position).Param);
                foreach (IEdge edge in face.Edges)
                {
                    IHasExtremePoints curv = edge as IHasExtremePoints;
                    if (curv.TryGetExtremePoint(alongDirection, Direction.Zero, Direction.Zero, out p))
                        param.Add(line.ProjectPoint(p).Param);
                    if (curv.TryGetExtremePoint(-alongDirection, Direction.Zero, Direction.Zero, out p))
                        param.Add(line.ProjectPoint(p).Param);
                }
            }
            else if (curve != null)
            {
                param.Add(line.ProjectPoint(curve.StartPoint).Param);
                param.Add(line.ProjectPoint(curve.EndPoint).Param);
                if (curve.Interval.Equals(line.Parameterization.Range))
                    bNeedBox = false;
            }
            else
                bNeedBox = false;

            if (bNeedBox)
            {
                if ((geom as IHasExtremePoints).TryGetExtremePoint(alongDirection, Direction.Zero, Direction.Zero, out p))
                    param.Add(line.ProjectPoint(p).Param);
                if ((geom as IHasExtremePoints).TryGetExtremePoint(-alongDirection, Direction.Zero, Direction.Zero, out p))
                    param.Add(line.ProjectPoint(p).Param);
            }

            param.Sort();
            double interval = param.Count > 0 ? param[param.Count - 1] - param[0] : 0;

            // In case of no normal curve found in the first face(eg. an acute kishape geometry is created )
            if (param.Count < 2 || interval < 0.0001)
            {
                AddSectionsFormBoundingBox(geom as IFace, param);
                param.Sort();
                interval = param.Count > 0 ? param[param.Count - 1] - param[0] : 0;
            }
            return param.Count > 1;
        }

        /// <summary>
        /// Projects each bounding-box corner onto the reference line and appends the minimum and
        /// then the maximum. A null or deleted face adds nothing.
        /// </summary>
        private void AddSectionsFormBoundingBox(IFace face, List<double> param)
        {
            if (face == null || face.IsDeleted)
                return;

            ILine line = ReferenceLine;
            double maxParam = -100000;
            double minParam = 100000;
            Box box = face.GetBoundingBox(Matrix.Identity);
            foreach (Point3D corner in box.WalkCorners)
            {
                double lineParam = line.ProjectPoint(corner).Param;
                maxParam = Math.Max(maxParam, lineParam);
                minParam = Math.Min(minParam, lineParam);
            }
            param.Add(minParam);
            param.Add(maxParam);
        }

        // Add more sections according to the parametric curves of the base face.
        private void InsertMoreSections(IFace face, bool preview, ref List<double> param)
        {
            if (face == null)
                return;

            ILine line = ReferenceLine;
            SurfaceType surfaceType = face.SurfaceType;
            List<double> paramList = new List<double>();
            while (surfaceType == SurfaceType.BSpline)
            {
                NurbsSurfaceData nurbsData = face.GetNurbsData(true);
                if (nurbsData == null || nurbsData.vKnotsList == null || nurbsData.uKnotsList == null)
                    break;
                ISurface surface = ModelerHelper.CreateNurbsSurface(nurbsData);
                if (surface == null)
                    break;

                foreach (double u in nurbsData.uKnotsList)
                {
                    foreach (double v in nurbsData.vKnotsList)
                    {
                        Point3D point = surface.Evaluate(new ParamUV(u, v)).Point;
                        paramList.Add(line.ProjectPoint(point).Param);
                    }
                }
                break;
            }

            double precision = 0.0001;
            double cutSections = 100;
            double previewSections = 10;
            double jitterSection = preview ? previewSections : cutSections;
            double interval = param[param.Count - 1] - param[0];
            double interval2 = Math.Max(precision, interval / jitterSection);
            // With a span of 10 and no preview: interval2 is 0.1, there are 100 steps, and the
            // spacing becomes 10/99. In preview mode: interval2 is 1, there are 10 steps, and the
            // spacing becomes 10/9, about 1.111.
            double intervalWid = Math.Max(Math.Floor((interval / interval2) + 0.5), previewSections);
            interval2 = interval / (intervalWid - 1.0);

            // The threshold is 20 candidates normally and 10 in preview. The even candidates reach
            // up to the span's end, but a value equal to the last entry is never inserted.
            if (paramList.Count < Math.Max(previewSections, jitterSection / 5.0))
            {
                for (int i = 1; i + 0.999 < intervalWid; ++i)
                    paramList.Add(interval2 * i + param[0]);
            }

            // A third of the even spacing is the minimum gap allowed between an inserted value and
            // its neighbours.
            interval2 /= 3;
            Interval interval3 = new Interval(param[0], param[param.Count - 1]);
            foreach (double p in paramList)
            {
                // Optimize the best insertion place
                for (int i = 0; i < param.Count; ++i)
                {
                    // Finds the first existing value above p and inserts p before it, only if p is
                    // more than the gap from both neighbours. In preview on [0, 10] the gap is
                    // 0.370, so 1.111 is inserted; each insertion affects later candidates'
                    // checks.
                    if (interval3.Contains(p) && param[i] > p)
                    {
                        if (i <= 0 || !(p > param[i - 1] + interval2) || !(p + interval2 < param[i]))
                            break;

                        param.Insert(i, p);
                        break;
                    }
                }
            }

            return;
        }
    }

    /// <summary>
    /// For one section plane, finds the intersection curves with the first face and either the
    /// curves with the second face or the points with the second curve. It then keeps the first
    /// pair of points that TangencyHelper accepts, and exposes them, their surface parameters, and
    /// the segment joining them.
    /// </summary>
    internal class BridgeRib
    {
        private readonly IPlane section;
        private readonly IFace first;
        private readonly IBoundedGeometry second;
        /// <summary>
        /// These stay undefined until Initialize succeeds. Create only returns ribs for which it
        /// did.
        /// </summary>
        private Point3D firstGrazingPoint = Point3D.UnDefined;
        private Point3D secondGrazingPoint = Point3D.UnDefined;
        private ParamUV firstParam;
        private ParamUV? secondParam;
        public Point3D FirstPoint { get { return this.firstGrazingPoint; } }
        public Point3D SecondPoint { get { return this.secondGrazingPoint; } }
        public ParamUV FirstParam { get { return this.firstParam; } }
        public ParamUV? SecondParam { get { return this.secondParam; } }

        private BridgeRib(IPlane section, IFace first, IBoundedGeometry second)
        {
            this.section = section;
            this.first = first;
            this.second = second;
        }

        /// <summary>
        /// Returns null instead of a partly filled rib, which InitializeRibs treats as an empty
        /// plane.
        /// </summary>
        public static BridgeRib Create(IPlane section, IFace first, IBoundedGeometry second, Point3D? guessPoint1, Point3D? guessPoint2)
        {
            BridgeRib bridgeRib = new BridgeRib(section, first, second);
            if (!bridgeRib.Initialize(guessPoint1, guessPoint2))
                return null;
            return bridgeRib;
        }

        /// <summary>
        /// Fails on null inputs, a deleted first face, or a second geometry that is neither a face
        /// nor a trimmed curve. Pairs are tried in intersection order and the first success wins.
        /// Each search starts from the projected guess parameter when a guess exists, and from the
        /// curve's interval start otherwise.
        /// </summary>
        bool Initialize(Point3D? guessPoint1, Point3D? guessPoint2)
        {
            if (first == null || first.IsDeleted || second == null || section == null)
                return false;

            IList<ITrimmedCurve> firstList = GetIntersecttionCurves(first);
            if(IsFaceFaceRib)
            {
                IList<ITrimmedCurve> secondList = GetIntersecttionCurves(second as IFace);
                foreach (ITrimmedCurve firstRibCurve in firstList)
                {
                    ICurveEvaluation guessCurveEvaluation1 = guessPoint1.HasValue ? firstRibCurve.ProjectPoint(guessPoint1.Value) : null;
                    foreach (ITrimmedCurve secondRibCurve in secondList)
                    {
                        ICurveEvaluation guessCurveEvaluation2 = guessPoint2.HasValue ? secondRibCurve.ProjectPoint(guessPoint2.Value) : null;
                        TangencyHelper.TangentTicket ticket1 = new TangencyHelper.TangentTicket(new ParamPoint(firstRibCurve, guessCurveEvaluation1 != null ? guessCurveEvaluation1.Param : firstRibCurve.Interval.Start));
                        TangencyHelper.TangentTicket ticket2 = new TangencyHelper.TangentTicket(new ParamPoint(secondRibCurve, guessCurveEvaluation2 != null ? guessCurveEvaluation2.Param : secondRibCurve.Interval.Start));
                        if (TangencyHelper.GetTangentPosition(ref ticket1, ref ticket2))
                        {
                            firstGrazingPoint = ticket1.ResultPoint;
                            secondGrazingPoint = ticket2.ResultPoint;
                            firstParam = (this.first.ProjectPointToSurface(this.firstGrazingPoint)).Param;
                            // The grazing points are projected back onto each surface to give the
                            // UV values that MakeGrazingCurves splines through.
                            secondParam = new ParamUV?((second as IFace).ProjectPointToSurface(secondGrazingPoint).Param);
                            return true;
                        }
                    }
                }
            }
            else if(IsFaceEdgeRib)
            {
                IList<ISurfaceCurveIntPoint> points = GetIntersecttionPoints(second as ITrimmedCurve);
                foreach (ITrimmedCurve firstRibCurve in firstList)
                {
                    ICurveEvaluation guessCurveEvaluation = guessPoint1.HasValue ? firstRibCurve.ProjectPoint(guessPoint1.Value) : null;
                    foreach (ISurfaceCurveIntPoint secondRibCurvePoint in points)
                    {
                        TangencyHelper.TangentTicket ticket = new TangencyHelper.TangentTicket(new ParamPoint(firstRibCurve, guessCurveEvaluation != null ? guessCurveEvaluation.Param : firstRibCurve.Interval.Start));
                        // Here the second point is fixed at the plane-curve intersection, and only
                        // the first curve's position is searched.
                        if (TangencyHelper.GetTangentPosition(secondRibCurvePoint.Point, ref ticket))
                        {
                            firstGrazingPoint = ticket.ResultPoint;
                            secondGrazingPoint = secondRibCurvePoint.Point;
                            firstParam = first.ProjectPointToSurface(firstGrazingPoint).Param;
                            // Both U and V hold the curve parameter; MakeGrazingCurves reads U as
                            // a parameter on the second curve.
                            secondParam = new ParamUV?(new ParamUV(secondRibCurvePoint.Second.Param, secondRibCurvePoint.Second.Param));
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        bool IsFaceFaceRib { get { return second is IFace; } }
        bool IsFaceEdgeRib { get { return second is ITrimmedCurve; } }

        /// <summary>
        /// Returns the face's intersection curves with the section plane, in the order the
        /// intersection lists them; the result is empty when they do not meet.
        /// </summary>
        IList<ITrimmedCurve> GetIntersecttionCurves(IFace face)
        {
            ISurfaceSurfaceIntersection ssi = face.IntersectSurface(section);
            IList<ITrimmedCurve> curveList1 = new List<ITrimmedCurve>();
            foreach (SurfaceIntersectionCurve intCurve in ssi.IntersectionCurves)
                curveList1.Add(intCurve.Curve);
            return curveList1;
        }

        IList<ISurfaceCurveIntPoint> GetIntersecttionPoints(ITrimmedCurve curve)
        {
            // An edge is replaced by a new trimmed curve on a clone of its underlying curve, with
            // the same interval, before intersecting.
            if (curve is IEdge)
                curve = OblaLio.Geometry.TrimmedCurve.Create(curve.Curve.Clone(), curve.Interval);
            return new List<ISurfaceCurveIntPoint>(DefaultModeler.Modeler.Intersect(section, curve));
        }

        /// <summary>
        /// A new segment is built on each access, running from the first grazing point to the
        /// second; CheckAdjacentRibs compares the directions and endpoints of these segments.
        /// </summary>
        public LineSegment TrimmedCurve
        {
            get
            {
                return new LineSegment(this.firstGrazingPoint, this.secondGrazingPoint);
            }
        }

        /// <summary>
        /// The origin lies on the reference line because the planes are built from points evaluated
        /// on it, so the distance between origins gives the plane spacing.
        /// </summary>
        public IPlane Plane { get { return this.section; } }
    }
}

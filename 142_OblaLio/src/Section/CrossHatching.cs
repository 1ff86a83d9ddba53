using System;
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;
using OblaLio.UserInterface;

namespace OblaLio.Section
{
    /// <summary>
    /// The hatch lines of a planar section: parallel lines at Angle, Spacing apart and shifted by
    /// Phase, clipped to the area the plane cuts out of a closed body (the solid hatch lines) and,
    /// by type, to the body's faces that lie in the plane (the surface hatch lines). The lines are
    /// worked out when first asked for and again after a setting or the section changes; each
    /// calculation raises HatchingCalculated. A spacing of zero asks for a spacing worked out from
    /// the size of the section.
    /// </summary>
    public class CrossHatching
    {
        /// <summary>
        /// An automatic spacing puts this many lines across the larger side of the hatched area.
        /// </summary>
        private const int DefaultHatchLineCount = 20;

        /// <summary>
        /// More lines than this are not drawn: the spacing is taken as unusable for the area.
        /// </summary>
        private const int MaximumHatchLineCount = 10000;

        private readonly PlanarSection section;
        private readonly CrossHatchingType type;
        private readonly int tessellationQuality;
        private bool ignoreSolidHatchLines;
        private double angle;
        private double spacing;
        private double phase;

        private bool calculated;
        // How the last explicit calculation laid the lines out; a calculation that a changed
        // setting or section calls for lays them out the same way.
        private Point3D? lastAnchor;
        private bool lastUseTargetAngle = true;
        private PlanarSectionUpdateState calculatedState;
        private ICollection<HatchLine> solidHatchLines = new HatchLine[0];
        private ICollection<HatchLine> surfaceHatchLines = new HatchLine[0];

        public CrossHatching(PlanarSection section, CrossHatchingType type, int tessellationQuality, bool ignoreSolidHatchLines, double spacing)
        {
            this.section = section;
            this.type = type;
            this.tessellationQuality = tessellationQuality;
            this.ignoreSolidHatchLines = ignoreSolidHatchLines;
            this.spacing = spacing;
            HatchAlgorithmVersion = 1;
            Scale = 1;
        }

        public event EventHandler HatchingCalculated;

        public PlanarSection Section
        {
            get { return section; }
        }

        public bool IgnoreSolidHatchLines
        {
            get { return ignoreSolidHatchLines; }
            set { SetAndInvalidate(ref ignoreSolidHatchLines, value); }
        }

        /// <summary>
        /// Angle of the lines, in radians, from the section plane's X direction.
        /// </summary>
        public double Angle
        {
            get { return angle; }
            set { SetAndInvalidate(ref angle, value); }
        }

        public double Spacing
        {
            get { return spacing; }
            set { SetAndInvalidate(ref spacing, value); }
        }

        /// <summary>
        /// Offset of the lines, across them, from the point they are laid out from.
        /// </summary>
        public double Phase
        {
            get { return phase; }
            set { SetAndInvalidate(ref phase, value); }
        }

        /// <summary>
        /// The hatch settings' algorithm version, kept with the hatching's other settings.
        /// </summary>
        public int HatchAlgorithmVersion { get; set; }

        /// <summary>
        /// Lower bound of an automatic spacing, in model units; no bound when not positive.
        /// </summary>
        public double MinimumHatchSpacing { get; set; }

        /// <summary>
        /// Upper bound of an automatic spacing, in model units; no bound when not positive.
        /// </summary>
        public double MaximumHatchSpacing { get; set; }

        /// <summary>
        /// The scale of the view the hatching is shown in, kept with the hatching's settings (the
        /// spacing bounds are already given in model units).
        /// </summary>
        public double Scale { get; set; }

        public ICollection<HatchLine> SolidHatchLines
        {
            get
            {
                EnsureCalculated();
                return solidHatchLines;
            }
        }

        public ICollection<HatchLine> SurfaceHatchLines
        {
            get
            {
                EnsureCalculated();
                return surfaceHatchLines;
            }
        }

        public bool IsEmpty
        {
            get { return SolidHatchLines.Count == 0 && SurfaceHatchLines.Count == 0; }
        }

        /// <summary>
        /// Lays the lines out from the section plane's origin, at Angle from its X direction.
        /// </summary>
        public void CalculateHatchLines()
        {
            CalculateHatchLines(true);
        }

        /// <summary>
        /// Lays the lines out from the section plane's origin. With useTargetAngle, Angle is taken
        /// from the plane's X direction; without, from the direction of the longest straight cut
        /// of the section (the plane's X direction when there is none).
        /// </summary>
        public void CalculateHatchLines(bool useTargetAngle)
        {
            double calculatedPhase;
            Direction lineDirection;
            if (section != null)
                CalculateHatchLines(section.SectionPlane.Origin, false, useTargetAngle, out calculatedPhase, out lineDirection);
        }

        private void Recalculate()
        {
            double calculatedPhase;
            Direction lineDirection;
            CalculateHatchLines(lastAnchor ?? section.SectionPlane.Origin, lastAnchor.HasValue, lastUseTargetAngle, out calculatedPhase, out lineDirection);
        }

        /// <summary>
        /// Calculates the lines. With anchorAtBasePoint the line pattern is laid out from basePoint
        /// (a point of the plane), otherwise from the plane's origin. Gives the pattern's phase
        /// measured from the plane's origin (in [0, Spacing)) and the direction of the lines. False
        /// when no lines can be laid out: no section, no area, or a spacing that is not usable.
        /// </summary>
        public bool CalculateHatchLines(Point3D basePoint, bool anchorAtBasePoint, bool useTargetAngle, out double calculatedPhase, out Direction lineDirection)
        {
            calculatedPhase = 0;
            lineDirection = Direction.Zero;
            solidHatchLines = new HatchLine[0];
            surfaceHatchLines = new HatchLine[0];
            calculated = true;
            lastAnchor = anchorAtBasePoint ? basePoint : (Point3D?)null;
            lastUseTargetAngle = useTargetAngle;
            if (section == null)
                return false;

            PlanarSectionUpdateState state;
            ICollection<SectionCut> cuts = section.GetCuts(out state);
            calculatedState = state;

            IPlane plane = section.SectionPlane;
            PolylineAccuracy accuracy = new PolylineAccuracy(tessellationQuality);

            List<Point3D[]> solidLoops = new List<Point3D[]>();
            if (!ignoreSolidHatchLines && IsClosedBody)
            {
                foreach (SectionCut cut in cuts)
                    solidLoops.Add(cut.Geometry.GetPolyline(accuracy));
            }
            List<List<Point3D[]>> faceLoops = new List<List<Point3D[]>>();
            if (type != CrossHatchingType.Coplanar)
                faceLoops = GetFacesInPlane(plane, accuracy);

            Direction reference = plane.DirX;
            if (!useTargetAngle)
            {
                Direction longest;
                if (TryGetLongestLineDirection(cuts, out longest))
                    reference = longest;
            }
            Direction referenceY = Direction.Cross(plane.DirZ, reference);
            lineDirection = (Math.Cos(angle) * reference + Math.Sin(angle) * referenceY).Direction;
            Direction across = Direction.Cross(plane.DirZ, lineDirection);

            Point3D anchor = anchorAtBasePoint ? basePoint : plane.Origin;
            double usedSpacing = spacing;
            if (!(usedSpacing > 0))
            {
                usedSpacing = GetAutomaticSpacing(solidLoops, faceLoops, lineDirection, across);
                if (!(usedSpacing > 0))
                    return false;
                spacing = usedSpacing;
            }

            double originOffset = Vector.Dot(anchor - plane.Origin, across) + phase;
            calculatedPhase = originOffset - usedSpacing * Math.Floor(originOffset / usedSpacing);

            bool ok = true;
            if (solidLoops.Count > 0)
                ok &= TryClipLines(solidLoops, anchor, lineDirection, across, usedSpacing, out solidHatchLines);
            List<HatchLine> surfaceLines = new List<HatchLine>();
            foreach (List<Point3D[]> loops in faceLoops)
            {
                ICollection<HatchLine> faceLines;
                ok &= TryClipLines(loops, anchor, lineDirection, across, usedSpacing, out faceLines);
                surfaceLines.AddRange(faceLines);
            }
            surfaceHatchLines = surfaceLines;

            HatchingCalculated?.Invoke(this, EventArgs.Empty);
            return ok && (solidLoops.Count > 0 || faceLoops.Count > 0);
        }

        private void SetAndInvalidate<T>(ref T field, T value)
        {
            if (!EqualityComparer<T>.Default.Equals(field, value))
            {
                field = value;
                calculated = false;
            }
        }

        private void EnsureCalculated()
        {
            if (section == null)
                return;
            PlanarSectionUpdateState state;
            section.GetCuts(out state);
            if (!calculated || state != calculatedState)
                Recalculate();
        }

        private bool IsClosedBody
        {
            get
            {
                if (((IDeleteStateProvider)section.MasterBody).IsDeleted)
                    return false;
                INominalForm form = section.MasterBody.Form;
                ISolidBody body = form == null ? null : ((IBodyForm)form).Body;
                return body != null && body.IsClosedBody;
            }
        }

        /// <summary>
        /// The boundary loops, as polylines, of each face of the master body that lies in the plane.
        /// </summary>
        private List<List<Point3D[]>> GetFacesInPlane(IPlane plane, PolylineAccuracy accuracy)
        {
            List<List<Point3D[]>> result = new List<List<Point3D[]>>();
            if (((IDeleteStateProvider)section.MasterBody).IsDeleted)
                return result;
            INominalBody body = section.MasterBody;
            foreach (INominalFace face in body.Faces)
            {
                IPlane facePlane = face.ModelerFace.Surface as IPlane;
                if (facePlane == null || !Plane.Coincident(facePlane, plane))
                    continue;
                List<Point3D[]> loops = new List<Point3D[]>();
                foreach (IEdge edge in face.ModelerFace.Edges)
                    loops.Add(edge.GetPolyline(accuracy));
                result.Add(loops);
            }
            return result;
        }

        private static bool TryGetLongestLineDirection(ICollection<SectionCut> cuts, out Direction direction)
        {
            direction = Direction.Zero;
            double longest = 0;
            foreach (SectionCut cut in cuts)
            {
                ILine line = cut.Geometry.Curve as ILine;
                if (line != null && cut.Geometry.Length > longest)
                {
                    longest = cut.Geometry.Length;
                    direction = line.Direction;
                }
            }
            return longest > 0;
        }

        /// <summary>
        /// DefaultHatchLineCount lines across the larger side of the area, kept within the minimum
        /// and maximum spacing.
        /// </summary>
        private double GetAutomaticSpacing(List<Point3D[]> solidLoops, List<List<Point3D[]>> faceLoops, Direction along, Direction across)
        {
            Interval alongExtent = Interval.Empty, acrossExtent = Interval.Empty;
            List<Point3D[]> all = new List<Point3D[]>(solidLoops);
            foreach (List<Point3D[]> loops in faceLoops)
                all.AddRange(loops);
            foreach (Point3D[] loop in all)
            {
                foreach (Point3D point in loop)
                {
                    Vector offset = point - Point3D.Origin;
                    alongExtent = Interval.Include(alongExtent, Vector.Dot(offset, along));
                    acrossExtent = Interval.Include(acrossExtent, Vector.Dot(offset, across));
                }
            }
            if (alongExtent.IsEmpty || acrossExtent.IsEmpty)
                return 0;

            double result = Math.Max(alongExtent.Span, acrossExtent.Span) / DefaultHatchLineCount;
            if (MinimumHatchSpacing > 0 && result < MinimumHatchSpacing)
                result = MinimumHatchSpacing;
            if (MaximumHatchSpacing > 0 && result > MaximumHatchSpacing)
                result = MaximumHatchSpacing;
            return result;
        }

        /// <summary>
        /// Clips the lines of the pattern (through anchor + (Phase + k Spacing) across, running
        /// along) to the region the loops bound, by the even-odd rule.
        /// </summary>
        private bool TryClipLines(List<Point3D[]> loops, Point3D anchor, Direction along, Direction across, double usedSpacing, out ICollection<HatchLine> lines)
        {
            List<HatchLine> result = new List<HatchLine>();
            lines = result;

            double low = double.MaxValue, high = double.MinValue;
            foreach (Point3D[] loop in loops)
            {
                foreach (Point3D point in loop)
                {
                    double offset = Vector.Dot(point - anchor, across);
                    low = Math.Min(low, offset);
                    high = Math.Max(high, offset);
                }
            }
            if (low > high)
                return true;

            double first = Math.Ceiling((low - phase) / usedSpacing);
            double last = Math.Floor((high - phase) / usedSpacing);
            if (last - first + 1 > MaximumHatchLineCount)
                return false;

            List<double> crossings = new List<double>();
            for (double k = first; k <= last; k++)
            {
                double offset = phase + k * usedSpacing;
                crossings.Clear();
                foreach (Point3D[] loop in loops)
                {
                    for (int i = 1; i < loop.Length; i++)
                    {
                        double startOffset = Vector.Dot(loop[i - 1] - anchor, across);
                        double endOffset = Vector.Dot(loop[i] - anchor, across);
                        // Half-open test, so a line through a polyline vertex crosses once.
                        if ((startOffset > offset) == (endOffset > offset))
                            continue;
                        double startAlong = Vector.Dot(loop[i - 1] - anchor, along);
                        double endAlong = Vector.Dot(loop[i] - anchor, along);
                        crossings.Add(startAlong + (offset - startOffset) / (endOffset - startOffset) * (endAlong - startAlong));
                    }
                }
                crossings.Sort();
                for (int i = 0; i + 1 < crossings.Count; i += 2)
                {
                    if (!Accuracy.LengthIsPositive(crossings[i + 1] - crossings[i]))
                        continue;
                    Point3D lineBase = anchor + offset * across;
                    result.Add(new HatchLine(lineBase + crossings[i] * along, lineBase + crossings[i + 1] * along));
                }
            }
            return true;
        }
    }
}

/*
 * Cuts a curved face with lines that follow one parameter direction of its surface while sweeping
 * along the other. The constructor projects the top and bottom of both bounding cut lines into
 * surface parameters and decides which direction the cut follows. For periodic or closed
 * parameters it also adjusts the end parameters so the sweep runs one way and may cover a full
 * turn. GetCutLine and GetProportion then map between a proportion and a point by linear
 * interpolation between the start and end top parameters. GetCutDirection gives the downward
 * tangent used for every cut line.
 */
namespace OblaLio.Api.V19.Unsupported.RuledCutting
{
    using Geometry;
    using JetBrains.Annotations;
    using Modeler;

    internal partial class NonPlanarCutter : Cutter
    {
        /// <summary>
        /// Surface in whose parameter space all the stored points lie; for ApproximateRuledCutter
        /// this is the loft, not the face geometry.
        /// </summary>
        internal readonly OblaLio.Api.V19.Geometry.Surface surface;

        /// <summary>
        /// The parameter direction the cut line follows; the sweep runs along the other one.
        /// </summary>
        private readonly DirectionUV cutDirection;

        /// <summary>
        /// Signed period of the sweep parameter, negative when the sweep runs toward decreasing
        /// values; null when that parameter is not periodic.
        /// </summary>
        private readonly double? period;

        /// <summary>
        /// True only when the sweep parameter is closed but not periodic.
        /// </summary>
        private readonly bool closed;

        /// <summary>
        /// Parameters of the cut lines' top and bottom points, which the constructor may shift by
        /// the period or replace with the parameter bounds.
        /// </summary>
        internal readonly PointUV stTop;

        private readonly PointUV stBottom;

        internal readonly PointUV enTop;

        private readonly PointUV enBottom;

        public NonPlanarCutter([NotNull] Bounds<CutLine> cutBounds, [NotNull] Face face,
        [NotNull] Surface surface) : base(face)
        {
            this.surface = surface;
            UV<bool> ruled = surface.IsRuled;

            var midVec = LineSegmentMethods.GetMidPoint(new LineSegment(cutBounds.Start.Top, cutBounds.Start.Bottom));
            SurfaceEvaluation stTopEval = surface.ProjectPoint(cutBounds.Start.Top);
            SurfaceEvaluation midStEval = surface.ProjectPoint(midVec);
            SurfaceEvaluation stBottomEval = surface.ProjectPoint(cutBounds.Start.Bottom);

            var midEnd = LineSegmentMethods.GetMidPoint(new LineSegment(cutBounds.End.Top, cutBounds.End.Bottom));
            SurfaceEvaluation enTopEval = surface.ProjectPoint(cutBounds.End.Top);
            SurfaceEvaluation midEndEval = surface.ProjectPoint(midEnd);
            SurfaceEvaluation enBottomEval = surface.ProjectPoint(cutBounds.End.Bottom);

            // Midpoint evaluations stand in when the top point gives a zero normal; for the normal
            // they also stand in when it is parallel to the start line's Down.
            Direction stNormal = Direction.Cross(stTopEval.Normal, cutBounds.Start.Down).IsZero || stTopEval.Normal.IsZero ? midStEval.Normal : stTopEval.Normal;
            Direction stDirU = stTopEval.Normal.IsZero ? midStEval.GetTangent(DirectionUV.DirU) : stTopEval.GetTangent(DirectionUV.DirU);
            Direction stDirV = stTopEval.Normal.IsZero ? midStEval.GetTangent(DirectionUV.DirV) : stTopEval.GetTangent(DirectionUV.DirV);

            Direction enDirU = enTopEval.Normal.IsZero ? midEndEval.GetTangent(DirectionUV.DirU) : enTopEval.GetTangent(DirectionUV.DirU);
            Direction enDirV = enTopEval.Normal.IsZero ? midEndEval.GetTangent(DirectionUV.DirV) : enTopEval.GetTangent(DirectionUV.DirV);

            this.stTop = stTopEval.Param;
            // A zero-length cut line reuses its top parameter for the bottom.
            this.stBottom = cutBounds.Start.Bottom == cutBounds.Start.Top ? this.stTop : stBottomEval.Param;

            this.enTop = enTopEval.Param;
            this.enBottom = cutBounds.End.Bottom == cutBounds.End.Top ? this.enTop : enBottomEval.Param;

            period = null;
            closed = false;

            UV<Parameterization> param = surface.Parameterization;
            // When U is periodic or closed, the cut follows V and sweeps in U. isPositive tells
            // whether the U tangent agrees with the cross of the normal, flipped for a reversed
            // face, with the Down direction.
            if (param.U.Form == ParamForm.Periodic || param.U.Form == ParamForm.Closed)
            {
                cutDirection = DirectionUV.DirV;

                Direction areaDir = stNormal;
                if (face.IsReversed)
                    areaDir = -areaDir;

                Direction downAreaCross = Direction.Cross(areaDir, cutBounds.Start.Down);
                Direction sDir = stDirU;
                var isPositive = Vector.Dot(downAreaCross.UnitVector, sDir.UnitVector) > 0;
                if (param.U.Form == ParamForm.Periodic)
                {
                    //surface may degenerate into a line... we need to choose the correct full sweep direction
                    period = isPositive ? param.U.GetPeriod() : -param.U.GetPeriod();
                    // The end moves one signed period ahead when the bounds coincide, giving a
                    // full turn, or when it lies behind the start in the sweep direction. With
                    // period 2π, isPositive true, stTop.U = 5 and enTop.U = 1, enTop.U becomes
                    // about 7.28.
                    if (cutBounds.Start == cutBounds.End || isPositive && enTop.U < stTop.U || !isPositive && enTop.U > stTop.U)
                    {
                        enTop = PointUV.Create(enTop.U + period.Value, enTop.V);
                        enBottom = PointUV.Create(enBottom.U + period.Value, enBottom.V);
                    }

                    return;
                }

                // A closed, non-periodic parameter is used as it is unless both bounds coincide.
                // In that case the sweep spans the whole parameter range, starting at the bound
                // that isPositive selects and keeping the end points' V values.
                closed = true;
                if (!(cutBounds.Start == cutBounds.End))
                    return;

                Bounds<double?> range = param.U.Bounds;
                if (isPositive)
                {
                    stTop = PointUV.Create(range.Start.Value, enTop.V);
                    stBottom = PointUV.Create(range.Start.Value, enBottom.V);
                    enTop = PointUV.Create(range.End.Value, enTop.V);
                    enBottom = PointUV.Create(range.End.Value, enBottom.V);
                }
                else
                {
                    stTop = PointUV.Create(range.End.Value, enTop.V);
                    stBottom = PointUV.Create(range.End.Value, enBottom.V);
                    enTop = PointUV.Create(range.Start.Value, enTop.V);
                    enBottom = PointUV.Create(range.Start.Value, enBottom.V);
                }

                return;
            }

            // The same handling applies with the roles of U and V exchanged.
            if (param.V.Form == ParamForm.Periodic || param.V.Form == ParamForm.Closed)
            {
                cutDirection = DirectionUV.DirU;

                Direction areaDir = stNormal;
                if (face.IsReversed)
                    areaDir = -areaDir;

                Direction downAreaCross = Direction.Cross(areaDir, cutBounds.Start.Down);
                Direction sDir = stDirV;
                var isPositive = Vector.Dot(downAreaCross.UnitVector, sDir.UnitVector) > 0;
                if (param.V.Form == ParamForm.Periodic)
                {
                    //surface may degenerate into a line... we need to choose the correct full sweep direction
                    period = isPositive ? param.V.GetPeriod() : -param.V.GetPeriod();
                    if (cutBounds.Start == cutBounds.End || isPositive && enTop.V < stTop.V || !isPositive && enTop.V > stTop.V)
                    {
                        enTop = PointUV.Create(enTop.U, enTop.V + period.Value);
                        enBottom = PointUV.Create(enBottom.U, enBottom.V + period.Value);
                    }

                    return;
                }

                closed = true;
                if (!(cutBounds.Start == cutBounds.End))
                    return;

                Bounds<double?> range = param.V.Bounds;
                if (isPositive)
                {
                    stTop = PointUV.Create(enTop.U, range.Start.Value);
                    stBottom = PointUV.Create(enBottom.U, range.Start.Value);
                    enTop = PointUV.Create(enTop.U, range.End.Value);
                    enBottom = PointUV.Create(enBottom.U, range.End.Value);
                }
                else
                {
                    stTop = PointUV.Create(enTop.U, range.End.Value);
                    stBottom = PointUV.Create(enBottom.U, range.End.Value);
                    enTop = PointUV.Create(enTop.U, range.Start.Value);
                    enBottom = PointUV.Create(enBottom.U, range.Start.Value);
                }

                return;
            }

            // With neither parameter periodic or closed and both ruled, the cut follows the
            // direction whose tangent is most nearly parallel to the start line's top-to-bottom
            // vector. The end line is used instead when the start line is shorter than the linear
            // resolution.
            if (ruled.U && ruled.V)
            {
                Vector transVecUV = stBottomEval.Point - stTopEval.Point;
                Direction dirU = stDirU;
                Direction dirV = stDirV;
                if (transVecUV.Magnitude < Accuracy.LinearResolution)
                {
                    dirU = enDirU;
                    dirV = enDirV;
                    transVecUV = enBottomEval.Point - enTopEval.Point;
                }

                Direction transDirUV = transVecUV.Direction;
                double alongUAngle = System.Math.Abs(Vector.Dot(dirU.UnitVector, transDirUV.UnitVector));
                double alongVAngle = System.Math.Abs(Vector.Dot(dirV.UnitVector, transDirUV.UnitVector));
                cutDirection = alongUAngle > alongVAngle ? DirectionUV.DirU : DirectionUV.DirV;
            }
            else
            {
                // With only one ruled direction, U is used when it is ruled and V otherwise.
                cutDirection = ruled.U ? DirectionUV.DirU : DirectionUV.DirV;
            }
        }

        public override bool IsPeriodic
        {
            get { return period != null; }
        }

        public override bool IsClosed
        {
            get { return closed; }
        }

        public override Line GetCutLine(double proportion)
        {
            // Interpolates the top parameters linearly: stTop (0, 0), enTop (2, 1) and proportion
            // 0.5 give (1, 0.5), and proportions outside [0, 1] extrapolate.
            var vecUV = enTop - stTop;
            PointUV uv = stTop + proportion * vecUV;
            Point point = surface.Evaluate(uv).Point; //still on surface
            return Line.Create(point, GetCutDirection(point));
        }

        /// <summary>
        /// The inverse of GetCutLine: the point's parameter along the sweep (the parameter the cut
        /// does not follow), measured from the start top to the end top. On a periodic sweep the
        /// parameter is first brought into the period that begins at the start top.
        /// </summary>
        public override double GetProportion(Point point)
        {
            PointUV uv = surface.ProjectPoint(point).Param;
            // A cut along V has a nonzero V component, so the sweep parameter is U.
            bool sweepU = cutDirection.V != 0;
            double start = sweepU ? stTop.U : stTop.V;
            double span = sweepU ? enTop.U - stTop.U : enTop.V - stTop.V;
            double value = sweepU ? uv.U : uv.V;
            if (period.HasValue)
            {
                // C# % keeps the dividend's sign, so a remainder opposite in sign to the period is
                // moved up by one period. With period 6.283, start 5 and value 0.5, the offset
                // -4.5 becomes 1.783 and the value becomes 6.783.
                double offset = (value - start) % period.Value;
                if (offset * period.Value < 0)
                    offset += period.Value;
                value = start + offset;
            }

            return (value - start) / span;
        }

        public override Direction GetCutDirection(Point point)
        {
            // The tangent is flipped so its Z is never positive and cut lines point downward; a
            // horizontal tangent is kept unchanged.
            Direction direction = surface.ProjectPoint(point).GetTangent(cutDirection);
            if (direction.Z > 0)
                return -direction;

            return direction;
        }
    }
}

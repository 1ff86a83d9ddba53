using OblaLio.Geometry;

namespace OblaLio.UserInterface.Snap
{
    /// <summary>
    /// Describes a snap that is tangent with another geometry.
    /// </summary>
    public class TangentSnapInstance : SnapInstance
    {
        /// <summary>
        /// Keeps the curve and parameter as well as the point, so the tangent direction can be
        /// redrawn and re-converted.
        /// </summary>
        private readonly ParamPoint tangentPoint;

        /// <summary>
        /// Creates a snap with information on snap info tangency.
        /// </summary>
        /// <param name="tangentPoint">Original snap info that tangent snapping
        /// computed from.</param>
        public TangentSnapInstance(ParamPoint tangentPoint, SnapCategory category)
            : base(tangentPoint.Point, category)
        {
            // The null check runs only after the base constructor has already read
            // tangentPoint.Point.
            Argument.IsNotNull("tangentPoint", tangentPoint);
            this.tangentPoint = tangentPoint;
        }

        /// <summary>
        /// Renders a guide showing tangency of the snap with respect to a curve.
        /// </summary>
        /// <param name="render">Graphics object.</param>
        /// <param name="renderMode">Render mode.</param>
        public override void Render(OblaLio.IGraphics render, RenderMode renderMode)
        {
            IndicatorHelper.DrawVertexTangentIndicator(render, this.tangentPoint.Point, this.tangentPoint.Tangent);
        }

        /// <inheritdoc />
        public override SnapInstance Clone()
        {
            return new TangentSnapInstance(this.tangentPoint, this.Category);
        }

        /// <inheritdoc />
        public override SnapInstance ConvertToContext(IInteractionContext context)
        {
            // The owning curve is transformed and the same parameter reused, so the point and
            // tangent are re-evaluated in the target space.
            return new TangentSnapInstance(
                new ParamPoint(
                    TrimmedCurve.Create(tangentPoint.TrimmedCurveOwner, context.TransformToContext),
                    this.tangentPoint.Param),
                this.Category);
        }

        /// <inheritdoc />
        public override SnapInstance ConvertToWindow(IInteractionContext context)
        {
            return new TangentSnapInstance(
                new ParamPoint(
                    TrimmedCurve.Create(tangentPoint.TrimmedCurveOwner, context.TransformToWindow),
                    this.tangentPoint.Param),
                this.Category);
        }

        /// <inheritdoc />
        public override string Name
        {
            get { return Properties.Resources.SnapToTangent; }
        }

        /// <inheritdoc />
        public override DCMSnapConstraint DcmConstraint
        {
            get { return DCMSnapConstraint.Tangent; }
        }
    }
}

using System;
using OblaLio.Geometry;
using OblaLio.Collections;

namespace OblaLio.Api.V23.Modeler
{
    /// <summary>
    /// Specifies the type and parameters for rounding along an edge that varies according to the underlying geometry.
    /// </summary>
    [Serializable]
    public abstract class EdgeRound
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EdgeRound"/> class.
        /// </summary>
        protected EdgeRound()
        {
        }

        /// <summary>
        /// Builds the modeler's blend request for one edge; each concrete rounding supplies its own
        /// radius description.
        /// </summary>
        internal abstract OblaLio.Modeler.BlendDetails CreateBlendDetails(OblaLio.Modeler.IEdge edge);
    }

    /// <summary>
    /// Specifies a fixed-radius, or constant, rounding.
    /// </summary>
    [Serializable]
    public class FixedRadiusRound : EdgeRound
    {
        /// <summary>
        /// Never negative, checked once in the constructor, so CreateBlendDetails can pass it on
        /// without another check.
        /// </summary>
        private readonly double radius;

        /// <summary>
        /// Initializes a new instance of the <see cref="FixedRadiusRound"/> class.
        /// </summary>
        /// <param name="radius">The radius for this rounding.</param>
        /// <exception cref="ArgumentException">
        /// <paramref name="radius"/> is negative.
        /// </exception>
        public FixedRadiusRound(double radius)
        {
            // Zero passes this check; only a negative radius is rejected.
            Argument.LengthIsNotNegative("radius", radius);
            this.radius = radius;
        }

        /// <summary>
        /// Gets the rounding radius.
        /// </summary>
        public double Radius
        {
            get { return radius; }
        }

        internal override OblaLio.Modeler.BlendDetails CreateBlendDetails(OblaLio.Modeler.IEdge edge)
        {
            // The blend covers just this one edge, wrapped as a single-item collection, with the
            // same radius along its whole length.
            return new OblaLio.Modeler.BlendDetails(CollectionHelper.Collection(edge), radius);
        }
    }

    /// <summary>
    /// Specifies a variable-radius rounding given at specific points along the edge.
    /// </summary>
    [Serializable]
    public class VariableRadiusRound : EdgeRound
    {
        /// <summary>
        /// A private array copy, so later changes to the caller's collection do not alter this
        /// rounding.
        /// </summary>
        private readonly RadiusPoint[] radiusPoints;

        /// <summary>
        /// Initializes a new instance of the <see cref="VariableRadiusRound"/> class.
        /// </summary>
        /// <param name="radiusPoints">The radius points specify the radius for this rounding.</param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="radiusPoints"/> is <see langword="null"/>.
        /// </exception>
        /// <exception cref="ArgumentException">
        /// <paramref name="radiusPoints"/> contains fewer than two points.
        /// </exception>
        public VariableRadiusRound(System.Collections.Generic.ICollection<RadiusPoint> radiusPoints)
        {
            Argument.ObjectIsNotNull("radiusPoints", radiusPoints);

            // A radius varying along an edge needs at least two values; with one point it would
            // describe a constant radius.
            if (radiusPoints.Count < 2)
                throw new ArgumentException("At least two radius points must be supplied.", "radiusPoints");

            // The order of the caller's collection is kept, and each point is later evaluated in
            // that same order.
            this.radiusPoints = CollectionHelper.ToArray(radiusPoints);
        }

        /// <summary>
        /// Gets the collection of radius points.
        /// </summary>
        public System.Collections.Generic.ICollection<RadiusPoint> RadiusPoints
        {
            // The array itself is returned as the collection; callers see a fixed-size view and
            // cannot add or remove points.
            get { return radiusPoints; }
        }

        internal override OblaLio.Modeler.BlendDetails CreateBlendDetails(OblaLio.Modeler.IEdge edge)
        {
            // The edge's curve is read once and each radius point's parameter is evaluated on it.
            ICurve curve = edge.Curve;
            MultiValueDictionary<OblaLio.Modeler.IEdge, OblaLio.Modeler.IFilletPoint> fillets = new MultiValueDictionary<OblaLio.Modeler.IEdge, OblaLio.Modeler.IFilletPoint>();
            foreach (RadiusPoint radiusPoint in radiusPoints)
            {
                // Each parameter becomes a 3D point on the curve, so Param must lie in the curve's
                // own parameter range; the middle argument is always 0.
                fillets.Add(edge, new OblaLio.Modeler.FilletPoint(((IHasCurve)curve).Evaluate(radiusPoint.Param).Point, 0, radiusPoint.Radius));
            }

            // All fillet points are keyed to the one edge passed in.
            return new OblaLio.Modeler.BlendDetails(fillets, true);
        }
    }

    /// <summary>
    /// Specifies a radius at a specific parameterization point along an edge.
    /// </summary>
    [Serializable]
    public struct RadiusPoint
    {
        /// <summary>
        /// Kept as a raw curve parameter, not a length or fraction; it is only turned into a
        /// position when the blend is built.
        /// </summary>
        private readonly double param;
        private readonly double radius;

        /// <summary>
        /// Initializes a new instance of the <see cref="RadiusPoint"/> structure.
        /// </summary>
        /// <param name="param">The parameterization point for the radius.</param>
        /// <param name="radius">The radius for this point.</param>
        /// <exception cref="ArgumentException">
        /// <paramref name="radius"/> is negative.
        /// </exception>
        public RadiusPoint(double param, double radius)
        {
            // Only the radius is checked here; any parameter value is accepted until it is
            // evaluated on a curve.
            Argument.LengthIsNotNegative("radius", radius);
            this.param = param;
            this.radius = radius;
        }

        /// <summary>
        /// Gets the parameterization point.
        /// </summary>
        public double Param
        {
            get { return param; }
        }

        /// <summary>
        /// Gets the radius.
        /// </summary>
        public double Radius
        {
            get { return radius; }
        }
    }
}

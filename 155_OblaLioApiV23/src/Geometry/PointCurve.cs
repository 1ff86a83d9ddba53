using ScriptFoundation;
using ScriptFoundation.Source;
using OblaLio.Geometry;
using System;
using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio.Api.V23.Geometry
{
    /// <summary>
    ///  A curve of definition and parameterization.
    /// A bounded point.
    /// </summary>
    [ScriptIntellisenseUsageAttribute(UsageFilter.Public)]
    public class PointCurve : Curve
    {
        /// <summary>
        /// Created lazily by Static on first use.
        /// </summary>
        private static PointCurveStatic factory;

        internal PointCurve(IPointCurve subject)
            : base(subject)
        {
        }

        /// <summary>
        /// Each access goes through Unwrap, so it applies the same checks as any wrapper argument.
        /// </summary>
        private IPointCurve Subject
        {
            get
            {
                return Unwrap("this", this);
            }
        }

        /// <summary>
        /// Relies on the base Curve.Wrap choosing the PointCurve wrapper for an IPointCurve; the
        /// cast throws if a different wrapper comes back.
        /// </summary>
        internal new static PointCurve Wrap(IPointCurve subject)
        {
            return (PointCurve)Curve.Wrap(subject);
        }

        /// <summary>
        /// Converts each element through Wrap into a new array, keeping element order.
        /// </summary>
        internal static ICollection<PointCurve> Wrap(ICollection<IPointCurve> subjects)
        {
            return CollectionHelper.ToArray<IPointCurve, PointCurve>(subjects, new Converter<IPointCurve, PointCurve>(PointCurve.Wrap));
        }

        internal static IList<PointCurve> Wrap(IList<IPointCurve> subjects)
        {
            return CollectionHelper.ToArray<IPointCurve, PointCurve>(subjects, new Converter<IPointCurve, PointCurve>(PointCurve.Wrap));
        }

        /// <summary>
        /// The cast throws if the wrapper does not hold an IPointCurve.
        /// </summary>
        internal new static IPointCurve Unwrap(string argName, PointCurve wrapper)
        {
            return (IPointCurve)Curve.Unwrap(argName, wrapper);
        }

        /// <summary>
        /// argName is passed to every element, so errors report the collection argument name.
        /// </summary>
        internal static ICollection<IPointCurve> Unwrap(string argName, ICollection<PointCurve> wrappers)
        {
            return CollectionHelper.ToArray<PointCurve, IPointCurve>(wrappers, (Converter<PointCurve, IPointCurve>)(wrapper => PointCurve.Unwrap(argName, wrapper)));
        }

        internal static IList<IPointCurve> Unwrap(string argName, IList<PointCurve> wrappers)
        {
            return CollectionHelper.ToArray<PointCurve, IPointCurve>(wrappers, (Converter<PointCurve, IPointCurve>)(wrapper => PointCurve.Unwrap(argName, wrapper)));
        }

        private static PointCurveStatic Static
        {
            get
            {
                // The lazy init is not locked. Concurrent first calls may each create a factory,
                // and the last assignment wins.
                return factory ?? (factory = SingleCall.Create<PointCurveStatic>());
            }
        }

        /// <summary>
        /// Transforms the specified geometry.
        /// </summary>
        public static PointCurve operator *(Matrix trans, PointCurve pointCurve)
        {
            // A null curve propagates as null instead of throwing.
            if (pointCurve != null)
                return pointCurve.CreateTransformedCopy(trans);
            return null;
        }

        /// <summary>
        /// Creates a copy of the specified geometry and applies the specified transformation to it.
        /// </summary>
        public PointCurve CreateTransformedCopy(Matrix trans)
        {
            // The transformation is applied to a copy of the point; this instance is left
            // unchanged.
            return Wrap(this.Subject.CreateTransformedCopy(Matrix.Unwrap("trans", trans)));
        }

        /// <summary>
        /// Creates a point curve.
        /// </summary>
        /// <param name="position">The position of the point.</param>
        public static PointCurve Create(Point position)
        {
            return Static.Create(position);
        }

        /// <summary>
        /// Gets the position of the point.
        /// </summary>
        public Point Position
        {
            get
            {
                return Point.Wrap(this.Subject.Origin);
            }
        }

        /// <summary>
        /// Sets a parameter value along the curve at a specified distance from a given reference parameter. If it is valid to ask for the distance farther away, this method will succeed. Otherwise, it will fail.
        ///             This can be used along any type of curve, whether or not it's parameterized as arc length, to move along the curve in a parameterization-independent way. If the curve is parameterized as arc length, the resulting parameter will be exactly the requested distance from the start parameter. For other parameterizations, the distance moved may be approximate.
        ///             This assumes the positive parameter direction and does not currently allow to compute derivatives along other directions, for example, for projecting points along the curve.
        ///             It is important to call methods like this with values that make sense in each parameterization. Passing arc length when not needed just hides a misunderstanding of the parameterization. For example, moving a parameter by 0.1 if it represents arc length rather than an angle can lead to completely wrong behavior.
        ///             The actual arc length functions will verify that any parameter passed in is within the curve bounds. Thus, if the start parameter is within the arc length bounds or is known to correspond to the start of the arc length domain (also allows for negative parameter shifts if the parameterization is a closed curve), then a caller can simply set distance to a very large (positive or negative) number to move to the end of the curve.
        ///             This is the only left/right-handed dependent method in the API. It assumes the curve is parameterized to the right. This is the direction you would proceed if you bent your right index finger into an arc shape, with your thumb pointing out to the side. When this method is used, the bending direction of your finger indicates the "positive" parameter direction. The parameterization will be such that the "straight finger" position represents parameter value 0.
        /// </summary>
        /// <param name="start">Initial parameter.</param>
        /// <param name="distance">Distance to move. Negative distances traverse the curve backwards.</param>
        /// <param name="result">Resulting parameter.</param>
        public override bool TryOffsetParam(double start, double distance, out double result)
        {
            // A point has no extent, so only a zero distance (within length accuracy) can succeed,
            // and it leaves the parameter unchanged.
            if (Accuracy.LengthIsZero(distance))
            {
                result = start;
                return true;
            }
            else
            {
                // Any nonzero distance fails through the usual try-pattern and reports false.
                return TryGetHelper.Failed<double>(out result);
            }
        }

        /// <summary>
        /// Registers the factory that builds a PointCurve for an IPointCurve subject.
        /// </summary>
        [Extension(typeof(IPointCurve))]
        internal class Creator : WrapperCreator<object, Base>
        {
            public override Base CreateWrapper(object subject)
            {
                return (Base)new PointCurve((IPointCurve)subject);
            }
        }
    }
}

/*
 * Describes a bend to apply along a trimmed curve by its signed angle, inner radius and an
 * optional bend-allowance override, and turns it into the command layer's bend specification. The
 * public Create forwards to a BendSpecificationStatic instance, whose Create validates the
 * arguments before calling the internal constructor. Unwrap later rebuilds the command-layer
 * object from the stored values.
 */
using System;
using System.AddIn;
using SC = OblaLio.Api.V19;
using SW = OblaLio.Api.V19.Geometry;
using OblaLio.Commands.SheetMetal;

namespace OblaLio.Api.V19
{
    [Serializable]
    public class BendSpecification : RemoteObject
    {
        private static BendSpecificationStatic Static
        {
            get { return BendSpecificationStatic.Instance; }
        }

        public static BendSpecification Create(
            SW.ITrimmedCurve bendLine,
            double angle,
            double innerRadius,
            double? bendAllowanceOverride)
        {
            return Static.Create(
                bendLine,
                angle,
                innerRadius,
                bendAllowanceOverride);
        }

        /// <summary>
        /// Does no checking of its own, so code outside the assembly can only get a validated
        /// instance through Create.
        /// </summary>
        internal BendSpecification(SW.ITrimmedCurve bendLine, double angle, double innerRadius, double? bendAllowanceOverride)
        {
            BendLine = bendLine;
            Angle = angle;
            InnerRadius = innerRadius;
            BendAllowanceOverride = bendAllowanceOverride;
        }

        /// <summary>
        /// Builds a new command-layer specification on each call: the stored bend line is unwrapped
        /// under argName, the other values pass through unchanged, and the last constructor
        /// argument is always null.
        /// </summary>
        internal OblaLio.Commands.SheetMetal.BendSpecification Unwrap(string argName)
        {
            return new OblaLio.Commands.SheetMetal.BendSpecification(
                SW.TrimmedCurve.Unwrap(argName, BendLine),
                Angle,
                InnerRadius,
                BendAllowanceOverride,
                null);
        }

        public SW.ITrimmedCurve BendLine { get; private set; }
        public double Angle { get; private set; }
        public double InnerRadius { get; private set; }
        public double? BendAllowanceOverride { get; private set; }
    }

    internal class BendSpecificationStatic : RemoteStatic
    {
        private static BendSpecificationStatic instance;

        public static BendSpecificationStatic Instance
        {
            // The instance is made on first access and cached in the static field for every later
            // call.
            get { return instance ?? (instance = SingleCall.Create<BendSpecificationStatic>()); }
        }

        public BendSpecification Create(
            SW.ITrimmedCurve bendLine,
            double angle,
            double innerRadius,
            double? bendAllowanceOverride)
        {
            Argument.ObjectIsNotNull("bendLine", bendLine);
            Argument.AngleIsNotZero("angle", angle);
            Argument.LengthIsNotNegative("innerRadius", innerRadius);

            // Together with the zero check above, this accepts angles from -π to π with zero
            // excluded, as judged by CompareAngles. For example, 3.2 compares above π (about
            // 3.1416) and throws, exactly π passes, and 0 has already been rejected.
            if ((Geometry.Accuracy.CompareAngles(angle, -Math.PI) < 0) ||
                (Geometry.Accuracy.CompareAngles(angle, Math.PI) > 0))
            {
                throw new ArgumentOutOfRangeException("angle", angle, "Bend angle is out of range.");
            }

            return new BendSpecification(bendLine, angle, innerRadius, bendAllowanceOverride);
        }
    }
}

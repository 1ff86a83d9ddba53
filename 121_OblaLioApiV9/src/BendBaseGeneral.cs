/*
 * Defines an immutable, serializable description of a bend: its line, angle, inner radius and
 * optional allowance override. The public Create routes through a lazily created
 * BendSpecificationStatic singleton, which validates the arguments before calling the internal
 * constructor. Unwrap converts the description into the command-layer BendSpecification.
 */
using System;
using OblaLio.Api.V9.Geometry;
using OblaLio.Api.V9.Modeler;
using OblaLio.Commands.SheetMetal;
using OblaLio.Modeler;
using OblaLio.SheetMetal;

namespace OblaLio.Api.V9
{
	[Serializable]
	public class BendSpecification : RemoteObject
	{
		private static BendSpecificationStatic Static { get { return BendSpecificationStatic.Instance; } }

		public static BendSpecification Create(ITrimmedCurve bendLine, double angle, double innerRadius, double? bendAllowanceOverride)
		{
			return Static.Create(bendLine, angle, innerRadius, bendAllowanceOverride);
		}

		internal BendSpecification(ITrimmedCurve bendLine, double angle, double innerRadius, double? bendAllowanceOverride)
		{
			BendLine = bendLine;
			Angle = angle;
			InnerRadius = innerRadius;
			BendAllowanceOverride = bendAllowanceOverride;
		}

		internal OblaLio.Commands.SheetMetal.BendSpecification Unwrap(string argName)
		{
			// The bend line is unwrapped under the caller's argument name; the fifth argument is
			// always null here.
			return new OblaLio.Commands.SheetMetal.BendSpecification(TrimmedCurve.Unwrap(argName, BendLine), Angle, InnerRadius, BendAllowanceOverride, null);
		}

		public ITrimmedCurve BendLine { get; private set; }

		public double Angle { get; private set; }

		public double InnerRadius { get; private set; }

		public double? BendAllowanceOverride { get; private set; }
	}

	internal class BendSpecificationStatic : RemoteStatic
	{
		#region Static
		static BendSpecificationStatic instance;
		public static BendSpecificationStatic Instance
		{ get { return instance ?? (instance = SingleCall.Create<BendSpecificationStatic>()); } }
		#endregion

		public BendSpecification Create(ITrimmedCurve bendLine, double angle, double innerRadius, double? bendAllowanceOverride)
		{
			Argument.ObjectIsNotNull("bendLine", bendLine);
			Argument.AngleIsNotZero("angle", angle);
			Argument.LengthIsNotNegative("innerRadius", innerRadius);
			// Angles below -π or above π are rejected after the zero check, so π/2 passes while
			// 4.0 fails; exactly ±π passes because only a strict comparison result rejects.
			if (Accuracy.CompareAngles(angle, -Math.PI) < 0 || Accuracy.CompareAngles(angle, Math.PI) > 0)
				throw new ArgumentOutOfRangeException("angle", angle, "Bend angle is out of range.");
			return new BendSpecification(bendLine, angle, innerRadius, bendAllowanceOverride);
		}
	}
}

/*
 * Measures the angle between two operands, each resolved to a line or a plane. With a reference
 * frame, the angle can instead be one Euler angle of the rotation between them. Create wraps the
 * operands and an optional frame, and records whether any operand is a reversed nominal face.
 * GetValue resolves everything for the context and picks reference directions by the pair type:
 * line–line, plane–plane or line–plane. Without a frame it returns a direct angle. With a frame it
 * builds the rotation that carries the first direction onto the second, expresses it in the frame
 * and returns the angle about the chosen axis. For line–line pairs, segment midpoints decide
 * whether the supplementary angle is used, and remapped and frozen copies keep the reversal flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Numeric;
using OblaLio.Properties;

namespace OblaLio
{
	[Serializable]
	public class LinePlaneAngleDerivedValue : DerivedValueBase<double>, IDerivedObjectWithExplicitArguments
	{
		private readonly IDerivedGeometry derivedGeometry1;
		private readonly IDerivedGeometry derivedGeometry2;
		private readonly IDerivedGeometry<IFrame> frameGeometry;
		private readonly AxisId axis;
		/// <summary>
		/// These are captured once in Create from INominalFace operands and are null for anything
		/// else; only the frameless plane–plane case reads them.
		/// </summary>
		private readonly bool? isFirstFaceReversed;
		private readonly bool? isSecondFaceReversed;

		private LinePlaneAngleDerivedValue() { }

		private LinePlaneAngleDerivedValue(
			IDerivedGeometry derivedGeometry1,
			bool? isFirstFaceReversed,
			IDerivedGeometry derivedGeometry2,
			bool? isSecondFaceReversed,
			IDerivedGeometry<IFrame> frameGeometry,
			AxisId axis)
		{
			this.derivedGeometry1 = derivedGeometry1;
			this.derivedGeometry2 = derivedGeometry2;
			this.frameGeometry = frameGeometry;
			this.axis = axis;
			this.isFirstFaceReversed = isFirstFaceReversed;
			this.isSecondFaceReversed = isSecondFaceReversed;
		}

		/// <summary>
		/// The reversal flags come from other because a copy has no nominal faces to inspect again.
		/// </summary>
		private LinePlaneAngleDerivedValue(LinePlaneAngleDerivedValue other, IDerivedGeometry newDerivedGeometry1, IDerivedGeometry newDerivedGeometry2, IDerivedGeometry<IFrame> newFrameGeometry, AxisId newAxis) : base(other)
		{
			derivedGeometry1 = newDerivedGeometry1;
			derivedGeometry2 = newDerivedGeometry2;
			frameGeometry = newFrameGeometry;
			axis = newAxis;
			isFirstFaceReversed = other.isFirstFaceReversed;
			isSecondFaceReversed = other.isSecondFaceReversed;
		}

		public static LinePlaneAngleDerivedValue Create(IGeometric first, IGeometric second, IGeometric hasFrame = null, IFrame freeFrame = null, AxisId axis = AxisId.X)
		{
			// A line is tried before a plane, so an operand that yields both is treated as a line;
			// the cast lets ?? combine the two wrapper types.
			var derivedGeomtry1 = (IDerivedGeometry)LineOfGeometric.TryCreate(first) ?? PlaneOfGeometric.TryCreate(first);
			var derivedGeomtry2 = (IDerivedGeometry)LineOfGeometric.TryCreate(second) ?? PlaneOfGeometric.TryCreate(second);

			if (derivedGeomtry1 == null || derivedGeomtry2 == null)
				return null;

			IDerivedGeometry<IFrame> derivedFrame = null;
			// hasFrame takes priority over freeFrame; with neither, frameGeometry stays null and
			// axis has no effect on the result.
			if (hasFrame != null)
				derivedFrame = GeometryOfGeometric<IFrame>.Create(hasFrame);
			else if (freeFrame != null)
				derivedFrame = new FreeGeometry<IFrame>(freeFrame);

			bool? isFirstFaceReversed = null;
			bool? isSecondFaceReversed = null;

			var face1 = first as INominalFace;
			var face2 = second as INominalFace;

			if (face1 != null)
			{
				isFirstFaceReversed = face1.IsReversed;
			}

			if (face2 != null)
			{
				isSecondFaceReversed = face2.IsReversed;
			}

			return new LinePlaneAngleDerivedValue(
				derivedGeomtry1,
				isFirstFaceReversed,
				derivedGeomtry2,
				isSecondFaceReversed,
				derivedFrame,
				axis);
		}

		protected override bool EqualData(IDerivedValue<double> other)
		{
			var that = other as LinePlaneAngleDerivedValue;
			if (that == null)
				return false;

			// A value with a frame never equals one without a frame.
			if ((frameGeometry == null) ^ (that.frameGeometry == null))
				return false;

			if (frameGeometry != null)
			{
				// The axis only matters when a frame is present, so it is compared only then.
				if (!frameGeometry.Equivalent(that.frameGeometry) || axis != that.axis)
					return false;
			}

			// Without a frame operand order is ignored, so A-to-B equals B-to-A.
			return derivedGeometry1.Equivalent(that.derivedGeometry1) && derivedGeometry2.Equivalent(that.derivedGeometry2)
					|| (frameGeometry == null && derivedGeometry2.Equivalent(that.derivedGeometry1) && derivedGeometry1.Equivalent(that.derivedGeometry2));
		}

		public override bool IsValid(IDocument doc) =>
			derivedGeometry1.IsValid(doc) && derivedGeometry2.IsValid(doc) && (frameGeometry == null || frameGeometry.IsValid(doc));

		public override ICollection<IEvaluation> Determinants(IEvalContext context)
		{
			var result = derivedGeometry1.Determinants(context).Concat(derivedGeometry2.Determinants(context));
			if (frameGeometry != null)
				result = result.Concat(frameGeometry.Determinants(context));
			return result.ToArray();
		}

		public override bool IsDependentOn(IEvaluation eval) => derivedGeometry1.IsDependentOn(eval) || derivedGeometry2.IsDependentOn(eval) ||
		                                                        (frameGeometry != null && frameGeometry.IsDependentOn(eval));

		/// <summary>
		/// Only line–line pairs qualify. Each line's first determinant must be a segment with a
		/// trimmed curve whose midpoint can be read; any missing piece gives false.
		/// </summary>
		private bool ReturnSupplementaryAngle(IEvalContext context)
		{
			var lineDG1 = derivedGeometry1 as LineOfGeometric;
			var lineDG2 = derivedGeometry2 as LineOfGeometric;

			if (lineDG1 == null || lineDG2 == null) return false;
			var ln1 = lineDG1.GetDerivedGeometry(context, false);
			var ln2 = lineDG2.GetDerivedGeometry(context, false);

			if (ln1 == null) return false;
			if (ln2 == null) return false;


			var ln1statement = lineDG1.Determinants(context).FirstOrDefault() as ISegment;
			var ln2statement = lineDG2.Determinants(context).FirstOrDefault() as ISegment;

			if (ln1statement == null || ln2statement == null) return false;

			ITrimmedCurve tc1, tc2;
			if (!ln1statement.TryGetTrimmedCurve(out tc1))
				return false;
			if (!ln2statement.TryGetTrimmedCurve(out tc2))
				return false;

			return ShouldReturnSupplementaryAngle(ln1, tc1.MidPoint, ln2, tc2.MidPoint);
		}

		/// <summary>
		/// Returns true when exactly one segment midpoint lies behind its line's direction, as seen
		/// from the intersection. For example, lines meeting at the origin with directions +X and
		/// +Y and midpoints (1,0,0) and (0,-1,0) give midDir2 = -Y, which opposes +Y, so the result
		/// is true.
		/// </summary>
		public static bool ShouldReturnSupplementaryAngle(ILine line1, Point3D midPoint1, ILine line2, Point3D midPoint2)
		{
			Point3D intersectionPoint;
			if (!line1.TryIntersectLine(line1.Parameterization.Range, line2, Accuracy.LengthAccuracy, out intersectionPoint))
			{
				// skew lines
				if (line1.Direction.IsParallelTo(line2.Direction))
					return false;
				// For skew lines, midPoint2 is projected onto a plane through midPoint1 built from
				// the common perpendicular. line2 is then rebuilt through that point so a second
				// intersection attempt can succeed.
				var direction = Direction.Cross(line1.Direction, line2.Direction);

				midPoint2 = new Plane(midPoint1, direction).ProjectPoint(midPoint2).Point;
				line2 = new Line(midPoint2, line2.Direction);
				if (!line1.TryIntersectLine(line1.Parameterization.Range, line2,
						Accuracy.LengthAccuracy, out intersectionPoint))
				{
					return false;
				}
			}

			var midDir1 = new Direction(intersectionPoint, midPoint1);
			var midDir2 = new Direction(intersectionPoint, midPoint2);
			// A midpoint at the intersection itself shows no side, so the angle is left unchanged.
			if (midDir1.IsZero || midDir2.IsZero)
				return false;
			return midDir1.IsOppositeTo(line1.Direction) && !midDir2.IsOppositeTo(line2.Direction)
			       || !midDir1.IsOppositeTo(line1.Direction) && midDir2.IsOppositeTo(line2.Direction);
		}

		public override double? GetValue(IEvalContext context)
		{
			var derivedGeometry1Value = derivedGeometry1.GetDerivedGeometry(context, false);
			var derivedGeometry2Value = derivedGeometry2.GetDerivedGeometry(context, false);
			IFrame frame = null;
			if (frameGeometry != null)
			{
				frame = frameGeometry.GetDerivedGeometry(context, false);
			}

			var line1 = derivedGeometry1Value as ILine;
			var line2 = derivedGeometry2Value as ILine;
			var frame1 = derivedGeometry1Value as IPlane;
			var frame2 = derivedGeometry2Value as IPlane;

			Direction refDir1 = Direction.Zero;
			Direction refDir2 = Direction.Zero;

			if (line1 != null && line2 != null)
			{
				refDir1 = line1.Direction;
				refDir2 = line2.Direction;

				if (frame == null)
				{
					// The acos of the dot product lies in [0, π]: a dot of 0.5 gives π/3, or 2π/3
					// when the supplement applies.
					var angle = AngleHelper.Acos(Vector.Dot(refDir1, refDir2));
					if (ReturnSupplementaryAngle(context))
						angle = Math.PI - angle;
					return angle;
				}
			}
			else if (frame1 != null && frame2 != null)
			{
				refDir1 = frame1.DirZ;
				refDir2 = frame2.DirZ;

				if (frame == null)
				{
					// Reversed faces flip their normals before the angle is taken. The result is π
					// minus the angle between the normals, so normals 60° apart give 120°.
					if (isFirstFaceReversed.HasValue && isFirstFaceReversed.Value)
					{
						refDir1 = -refDir1;
					}

					if (isSecondFaceReversed.HasValue && isSecondFaceReversed.Value)
					{
						refDir2 = -refDir2;
					}

					var angle = Math.PI - AngleHelper.GetAngle(refDir1, refDir2);
					return angle;
				}
			}
			else
			{
				IPlane plane;
				ILine line;
				// The operand order does not matter here: refDir1 is always the plane normal and
				// refDir2 the line direction.
				if (line1 != null && frame2 != null)
				{
					plane = frame2;
					line = line1;
				}
				else if (line2 != null && frame1 != null)
				{
					plane = frame1;
					line = line2;
				}
				else
				{
					return null;
				}
				refDir1 = plane.DirZ;
				refDir2 = line.Direction;

				if (frame == null)
				{
					var angle = AngleHelper.Acos(Vector.Dot(refDir1, refDir2)) + Math.PI / 2.0;
					if (angle > Math.PI / 2.0)
						angle = Math.Abs(Math.PI - angle);
					return angle;
				}
			}

			// From here on a frame is present, and both reference directions are needed to define
			// the rotation.
			if (refDir1.IsZero || refDir2.IsZero)
				return null;
			var rotAxis = Vector.Cross(refDir1, refDir2).Direction;
			var rotAngle = AngleHelper.GetAngle(refDir1, refDir2);
			// Parallel and antiparallel directions both give a zero axis, so both report 0 in the
			// frame case.
			if (rotAxis.IsZero)
				return 0.0;

			var xDir = Direction.DirX.UnitVector;
			var yDir = Direction.DirY.UnitVector;
			// Rotating the X and Y unit vectors by rotAngle about rotAxis gives r1 and r2, the
			// images of X and Y that define the rotation matrix.
			var r1 = rotAxis.RotateVector(xDir, rotAngle).Direction;
			var r2 = rotAxis.RotateVector(yDir, rotAngle).Direction;

			double angleX, angleY, angleZ;
			// The rotation is conjugated by the transform to the frame so that the Euler angles
			// are measured in the frame's coordinates.
			var m = Matrix.CreateTransformToFrame(frame).Inverse * Matrix.CreateRotation(r1, r2) * Matrix.CreateTransformToFrame(frame);
			m.GetEulerAngles(out angleX, out angleY, out angleZ);

			// Only line–line pairs can return true here, and the supplement is applied to all
			// three Euler angles alike.
			if (ReturnSupplementaryAngle(context))
			{
				angleX = Math.PI - angleX;
				angleY = Math.PI - angleY;
				angleZ = Math.PI - angleZ;
			}

			switch (axis)
			{
				case AxisId.X:
					return angleX;
				case AxisId.Y:
					return angleY;
				case AxisId.Z:
					return angleZ;
				default:
					// An axis value outside X, Y and Z throws.
					throw new ArgumentOutOfRangeException();
			}
		}

		public override IDerivedValue<double> GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
		{
			var firstGeometry = derivedGeometry1.GetFrozenCopy(context, freezePredicate) as IDerivedGeometry;
			var secondGeometry = derivedGeometry2.GetFrozenCopy(context, freezePredicate) as IDerivedGeometry;
			// If any operand cannot be frozen, there is no frozen copy at all.
			if (firstGeometry == null || secondGeometry == null)
			{
				return null;
			}

			IDerivedGeometry<IFrame> derivedFrame = null;
			if (frameGeometry != null)
			{
				derivedFrame = frameGeometry.GetFrozenCopy(context, freezePredicate) as IDerivedGeometry<IFrame>;
				if (derivedFrame == null)
				{
					return null;
				}
			}

			return new LinePlaneAngleDerivedValue(this, firstGeometry, secondGeometry,
				derivedFrame, axis);
		}

		public override ValueInfo<double> GetValueInfo(IEvalContext context) => LinePlaneAngleValueInfo.Instance;

		public override Func<double, double, double> Aggregator => null;


		public override bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate,
			out IDerivedValue<double> copy)
		{
			IDerivedObject result1, result2;
			// frameResult stays null when there is no frame, so the copy also has no frame.
			IDerivedObject frameResult = null;
			if (!derivedGeometry1.TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out result1)
				|| !derivedGeometry2.TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out result2)
				|| frameGeometry != null && !frameGeometry.TryCreateRemappedCopy(myOldContext, myNewContext, remapDelegate, out frameResult))
				return TryGetHelper.Failed(out copy);
			copy = new LinePlaneAngleDerivedValue(this, (IDerivedGeometry)result1, (IDerivedGeometry)result2,
				(IDerivedGeometry<IFrame>)frameResult, axis);
			return true;
		}

		public override bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedValue<double> copy)
		{
			IDerivedObject result1, result2;
			IDerivedObject frameResult = null;
			if (!derivedGeometry1.TryCreateRemappedCopy(remapDelegate, out result1)
				|| !derivedGeometry2.TryCreateRemappedCopy(remapDelegate, out result2)
				|| frameGeometry != null && !frameGeometry.TryCreateRemappedCopy(remapDelegate, out frameResult))
				return TryGetHelper.Failed(out copy);
			copy = new LinePlaneAngleDerivedValue(this, (IDerivedGeometry)result1, (IDerivedGeometry)result2,
				(IDerivedGeometry<IFrame>)frameResult, axis);
			return true;
		}

		/// <summary>
		/// Only the two measured operands are listed; the reference frame is not an explicit
		/// argument.
		/// </summary>
		public IList<IDerivedObject> InputArguments => new IDerivedObject[] { derivedGeometry1, derivedGeometry2 };

		private class LinePlaneAngleValueInfo : AngleValueInfo
		{
			public static readonly LinePlaneAngleValueInfo Instance = new LinePlaneAngleValueInfo();
			public override string LongName => Resources.ObjectToObjectAngle;

			/// <summary>
			/// Formatting and parsing use the suffixed angle helpers of AngleValueInfo.
			/// </summary>
			public override string Format(double value, IUnits units) => AngleValueInfo.FormatWithSuffix(value, units);

			public override bool TryParse(string valueString, IUnits units, out double value) => AngleValueInfo.TryParseSuffixed(valueString, units, out value);
		}
	}
}

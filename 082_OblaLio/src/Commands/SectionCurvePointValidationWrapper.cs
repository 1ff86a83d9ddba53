/*
 * Records a sketch curve point's position and a point type derived from its evaluation, taking
 * both from an ICurvePoint at construction. The position is stored as a Point3D and read or
 * written as an invariant-culture string, and the point type is an enum exposed as is. Compare
 * reports Point and PointType as Primary differences in a MatchResult when another wrapper of the
 * same type disagrees.
 */
#pragma warning disable 1591

using System;
using OblaLio.Geometry;

namespace OblaLio.Commands
{
	[Serializable]
	public class SectionCurvePointValidationWrapper : ValidationWrapper
	{
		public SectionCurvePointValidationWrapper() { }
		public SectionCurvePointValidationWrapper(OblaLio.Sketch.ICurvePoint sectionCurvePoint)
			: base(sectionCurvePoint)
		{
			this.point = sectionCurvePoint.Point;
			// The point type is computed by PointHelper.GetPointType from the curve point's
			// Evaluation, and only the resulting enum is kept.
			this.pointType = OblaLio.Geometry.PointHelper.GetPointType(sectionCurvePoint.Evaluation);
		}
		public override string Label
		{
			get { return Properties.Resources.ValidationSectionCurvePointLabel; }
		}
		public override string LabelPlural
		{
			get { return Properties.Resources.ValidationSectionCurvePointsLabel; }
		}

		[ValidationProperty]
		public string Point
		{
			get { return StringHelper.ConvertToInvariantString(this.point); }
			set { this.point = StringHelper.ConvertFromInvariantStringTo<OblaLio.Geometry.Point3D>(value); }
		}
		private OblaLio.Geometry.Point3D point;

		[ValidationProperty]
		public OblaLio.Geometry.PointType PointType
		{
			get { return this.pointType; }
			set { this.pointType = value; }
		}
		private OblaLio.Geometry.PointType pointType;

		/// <summary>
		/// Both compared fields are Primary, so any difference here lists the point itself or its
		/// type, and an empty result means both agree.
		/// </summary>
		public override MatchResult Compare(ValidationWrapper otherWrapper, ValidationWrapper.CompareTolerance tolerance)
		{
			SectionCurvePointValidationWrapper other = otherWrapper as SectionCurvePointValidationWrapper;
			// A null argument or a wrapper of another type throws NotPossibleException.
			if (other == null) throw new NotPossibleException();

			MatchResult result = new MatchResult();

			// Point
			if (!ValidationWrapper.EqualPoints(this.point, other.point))
				result.AddDifference("Point", PropertyDifference.Type.Primary);

			// PointType
			if (this.pointType != other.pointType)
				result.AddDifference("PointType", PropertyDifference.Type.Primary);

			// Return the result
			return result;
		}
	}
}

#pragma warning restore 1591

/*
 * Snapshots a sketch section curve's start point, end point, curve type and display colour from an
 * ISectionCurve. The points and colour are held as Point3D and System.Drawing.Color and exposed as
 * invariant-culture strings. The curve type is derived from the trimmed curve and exposed as an
 * enum. Compare checks another SectionCurveValidationWrapper and puts differing endpoints or curve
 * type as Primary entries, and a differing colour as a Secondary entry, into one MatchResult.
 */
#pragma warning disable 1591

using System;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
	[Serializable]
	public class SectionCurveValidationWrapper : ValidationWrapper
	{
		public SectionCurveValidationWrapper() { }
		public SectionCurveValidationWrapper(OblaLio.Sketch.ISectionCurve sectionCurve)
			: base(sectionCurve)
		{
			this.startPoint = sectionCurve.StartPoint;
			this.endPoint = sectionCurve.EndPoint;
			// The curve type is derived by TrimmedCurve.GetCurveType from the curve's trimmed
			// geometry.
			this.curveType = OblaLio.Geometry.TrimmedCurve.GetCurveType(sectionCurve.TrimmedCurve);
			// The colour is whatever AppearanceHelper.GetColor resolves for the curve when given
			// null as its second argument.
			this.color = AppearanceHelper.GetColor(sectionCurve, null);
		}
		public override string Label
		{
			get { return Properties.Resources.ValidationSectionCurveLabel; }
		}
		public override string LabelPlural
		{
			get { return Properties.Resources.ValidationSectionCurvesLabel; }
		}

		[ValidationProperty]
		public OblaLio.Geometry.CurveType CurveType
		{
			get { return this.curveType; }
			set { this.curveType = value; }
		}
		private OblaLio.Geometry.CurveType curveType;

		[ValidationProperty]
		public string StartPoint
		{
			get { return StringHelper.ConvertToInvariantString(this.startPoint); }
			set { this.startPoint = StringHelper.ConvertFromInvariantStringTo<OblaLio.Geometry.Point3D>(value); }
		}
		private OblaLio.Geometry.Point3D startPoint;

		[ValidationProperty]
		public string EndPoint
		{
			get { return StringHelper.ConvertToInvariantString(this.endPoint); }
			set { this.endPoint = StringHelper.ConvertFromInvariantStringTo<OblaLio.Geometry.Point3D>(value); }
		}
		private OblaLio.Geometry.Point3D endPoint;

		[ValidationProperty]
		public string Color
		{
			get { return StringHelper.ConvertToInvariantString(this.color); }
			// Parses text into a System.Drawing.Color from the same invariant form that the getter
			// writes.
			set { this.color = StringHelper.ConvertFromInvariantStringTo<System.Drawing.Color>(value); }
		}
		private System.Drawing.Color color;

		/// <summary>
		/// Start and end points are compared separately, so a curve whose ends are swapped reports
		/// both StartPoint and EndPoint, provided the two points are distinct. For example, ends
		/// (0,0,0)-(1,0,0) against (1,0,0)-(0,0,0) gives two Primary entries.
		/// </summary>
		public override MatchResult Compare(ValidationWrapper otherWrapper, ValidationWrapper.CompareTolerance tolerance)
		{
			SectionCurveValidationWrapper other = otherWrapper as SectionCurveValidationWrapper;
			if (other == null) throw new NotPossibleException();

			MatchResult result = new MatchResult();

			// StartPoint
			if (!ValidationWrapper.EqualPoints(this.startPoint, other.startPoint))
				result.AddDifference("StartPoint", PropertyDifference.Type.Primary);

			// EndPoint
			if (!ValidationWrapper.EqualPoints(this.endPoint, other.endPoint))
				result.AddDifference("EndPoint", PropertyDifference.Type.Primary);

			// CurveType
			if (this.curveType != other.curveType)
				result.AddDifference("CurveType", PropertyDifference.Type.Primary);

			// Color
			if (!ValidationWrapper.EqualColors(this.color, other.color))
				result.AddDifference("Color", PropertyDifference.Type.Secondary);

			// Return the result
			return result;
		}
	}
}

#pragma warning restore 1591

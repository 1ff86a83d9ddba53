/*
 * Snapshots a nominal hole and compares two snapshots. The snapshot holds its reference face as a
 * nested wrapper, its location point and UV, the face count, series and fastener names, and the
 * drilling dimensions. Point and UV are stored as geometry values but exposed as invariant-culture
 * strings, so the XML text does not depend on the current culture. Each optional dimension has an
 * XmlIgnore'd Specified flag, so absent values are left out of the XML. In Compare only the
 * location point is a Primary difference; every other checked property is Secondary.
 */
using System;
using System.Xml.Serialization;
using Geometry = OblaLio.Geometry;

namespace OblaLio.Commands
{
	#region Hole Validation Wrapper

	[Serializable]
	public class HoleValidationWrapper : ValidationWrapper
	{
		private FaceNestedValidationWrapper faceWrapper;
		private Geometry.Point3D point;
		private Geometry.ParamUV uv;
		private int facesCount;
		private string seriesName;
		private string fastenerName;
		private double holeDiameter;
		private double? holeDepth;
		private double? counterboreDepth;
		private double? counterboreDiameter;
		private double? countersinkAngle;
		private double? countersinkDiameter;
		private double? drillPointAngle;
		private HoleDepthMeasurementType? depthMeasurement;
		private double? tapDepth;

		/// <summary>
		/// One converter per wrapper, used by the UV getter and setter to format and parse values.
		/// </summary>
		readonly ValidationHelper.ParamUVConverter paramUVConverter = new ValidationHelper.ParamUVConverter();

		[ValidationProperty]
		public FaceNestedValidationWrapper Face
		{
			get { return faceWrapper; }
			set { faceWrapper = value; }
		}

		[ValidationProperty]
		public string Point
		{
			// The getter formats the point and the setter parses it back. Serialized text
			// therefore round-trips only if both use the same invariant format.
			get { return StringHelper.ConvertToInvariantString(point); }
			set { point = StringHelper.ConvertFromInvariantStringTo<Geometry.Point3D>(value); }
		}

		[ValidationProperty]
		public string UV
		{
			get { return paramUVConverter.ConvertToInvariantString(uv); }
			// The converter returns an object, hence the cast. The cast throws if the parsed value
			// is of another type.
			set { uv = (Geometry.ParamUV)paramUVConverter.ConvertFromInvariantString(value); }
		}

		[ValidationProperty]
		public int FacesCount
		{
			get { return facesCount; }
			set { facesCount = value; }
		}

		[ValidationProperty]
		public string SeriesName
		{
			get { return seriesName; }
			set { seriesName = value; }
		}

		[ValidationProperty]
		public string FastenerName
		{
			get { return fastenerName; }
			set { fastenerName = value; }
		}

		[ValidationProperty]
		public double HoleDiameter
		{
			get { return holeDiameter; }
			set { holeDiameter = value; }
		}

		[ValidationProperty]
		public double? HoleDepth
		{
			get { return holeDepth; }
			set { holeDepth = value; }
		}
		/// <summary>
		/// HasValue gives the same result as the != null test used elsewhere. A missing depth is
		/// not written.
		/// </summary>
		[XmlIgnoreAttribute]
		public bool HoleDepthSpecified { get { return holeDepth.HasValue; } }

		[ValidationProperty]
		public double? CounterboreDepth
		{
			get { return counterboreDepth; }
			set { counterboreDepth = value; }
		}
		[XmlIgnoreAttribute]
		public bool CounterboreDepthSpecified { get { return counterboreDepth.HasValue; } }

		[ValidationProperty]
		public double? CounterboreDiameter
		{
			get { return counterboreDiameter; }
			set { counterboreDiameter = value; }
		}
		[XmlIgnoreAttribute]
		public bool CounterboreDiameterSpecified { get { return counterboreDiameter.HasValue; } }

		[ValidationProperty]
		public double? CountersinkAngle
		{
			get { return countersinkAngle; }
			set { countersinkAngle = value; }
		}
		[XmlIgnoreAttribute]
		public bool CountersinkAngleSpecified { get { return countersinkAngle.HasValue; } }

		[ValidationProperty]
		public double? CountersinkDiameter
		{
			get { return countersinkDiameter; }
			set { countersinkDiameter = value; }
		}
		[XmlIgnoreAttribute]
		public bool CountersinkDiameterSpecified { get { return countersinkDiameter.HasValue; } }

		[ValidationProperty]
		public double? DrillPointAngle
		{
			get { return drillPointAngle; }
			set { drillPointAngle = value; }
		}
		[XmlIgnoreAttribute]
		public bool DrillPointAngleSpecified { get { return drillPointAngle.HasValue; } }

		[ValidationProperty]
		public HoleDepthMeasurementType? DepthMeasurement
		{
			get { return depthMeasurement; }
			set { depthMeasurement = value; }
		}
		[XmlIgnoreAttribute]
		public bool DepthMeasurementSpecified { get { return depthMeasurement.HasValue; } }

		[ValidationProperty]
		public double? TapDepth
		{
			get { return tapDepth; }
			set { tapDepth = value; }
		}
		[XmlIgnoreAttribute]
		public bool TapDepthSpecified { get { return tapDepth.HasValue; } }


		public HoleValidationWrapper()
		{
		}

		/// <summary>
		/// The nullable dimensions are copied as they are, so a dimension the hole does not report
		/// stays null.
		/// </summary>
		public HoleValidationWrapper(INominalHole hole)
			: base(hole)
		{
			faceWrapper = new FaceNestedValidationWrapper(hole.ReferenceFace);
			point = hole.Point;
			uv = hole.UV;
			facesCount = hole.Faces.Count;
			seriesName = hole.SeriesName;
			fastenerName = hole.FastenerName;
			holeDiameter = hole.HoleDiameter;
			holeDepth = hole.HoleDepth;
			counterboreDepth = hole.CounterboreDepth;
			counterboreDiameter = hole.CounterboreDiameter;
			countersinkAngle = hole.CountersinkAngle;
			countersinkDiameter = hole.CountersinkDiameter;
			drillPointAngle = hole.DrillPointAngle;
			depthMeasurement = hole.DepthMeasurement;
			tapDepth = hole.TapDepth;
		}

		public override string Label
		{
			get { return Properties.Resources.ValidationHoleLabel; }
		}

		public override string LabelPlural
		{
			get { return Properties.Resources.ValidationHolesLabel; }
		}

		public override MatchResult Compare(ValidationWrapper otherWrapper, CompareTolerance tolerance)
		{
			HoleValidationWrapper otherHoleWrapper = otherWrapper as HoleValidationWrapper;
			if (otherHoleWrapper == null)
			{
				throw new NotPossibleException();
			}

			MatchResult result = new MatchResult();
			// The location is the only Primary criterion. EqualPoints compares the points instead
			// of using exact equality.
			if (!EqualPoints(point, otherHoleWrapper.point))
			{
				result.AddDifference("Point", PropertyDifference.Type.Primary);
			}
			if (facesCount != otherHoleWrapper.facesCount)
			{
				result.AddDifference("FacesCount", PropertyDifference.Type.Secondary);
			}
			if (seriesName != otherHoleWrapper.seriesName)
			{
				result.AddDifference("SeriesName", PropertyDifference.Type.Secondary);
			}
			if (fastenerName != otherHoleWrapper.fastenerName)
			{
				result.AddDifference("FastenerName", PropertyDifference.Type.Secondary);
			}
			// The non-nullable diameter goes through the same EqualLengths helper as the nullable
			// values below.
			if (!EqualLengths(holeDiameter, otherHoleWrapper.holeDiameter))
			{
				result.AddDifference("HoleDiameter", PropertyDifference.Type.Secondary);
			}
			if (!EqualLengths(holeDepth, otherHoleWrapper.holeDepth))
			{
				result.AddDifference("HoleDepth", PropertyDifference.Type.Secondary);
			}
			if (!EqualLengths(counterboreDepth, otherHoleWrapper.counterboreDepth))
			{
				result.AddDifference("CounterboreDepth", PropertyDifference.Type.Secondary);
			}
			if (!EqualLengths(counterboreDiameter, otherHoleWrapper.counterboreDiameter))
			{
				result.AddDifference("CounterboreDiameter", PropertyDifference.Type.Secondary);
			}
			// Angles are compared with EqualLengths as well, not with a separate angle helper.
			if (!EqualLengths(countersinkAngle, otherHoleWrapper.countersinkAngle))
			{
				result.AddDifference("CountersinkAngle", PropertyDifference.Type.Secondary);
			}
			if (!EqualLengths(countersinkDiameter, otherHoleWrapper.countersinkDiameter))
			{
				result.AddDifference("CountersinkDiameter", PropertyDifference.Type.Secondary);
			}
			if (!EqualLengths(drillPointAngle, otherHoleWrapper.drillPointAngle))
			{
				result.AddDifference("DrillPointAngle", PropertyDifference.Type.Secondary);
			}
			// The lifted != on the nullable enum treats null and null as equal, and null and any
			// value as different.
			if (depthMeasurement != otherHoleWrapper.depthMeasurement)
			{
				result.AddDifference("DepthMeasurement", PropertyDifference.Type.Secondary);
			}
			if (!EqualLengths(tapDepth, otherHoleWrapper.tapDepth))
			{
				result.AddDifference("TapDepth", PropertyDifference.Type.Secondary);
			}

			return result;
		}
	}
	#endregion
}

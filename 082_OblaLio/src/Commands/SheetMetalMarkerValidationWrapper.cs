/*
 * Snapshots a sheet metal marker's face, 3D point, surface parameter UV and frame from an
 * ISheetMetalMarker. The face is wrapped in a FaceNestedValidationWrapper when the marker has one,
 * and the frame is always wrapped in a FrameNestedValidationWrapper. The point is shown as an
 * invariant-culture string, and the UV goes through a ParamUVConverter held per instance. Compare
 * gathers the face's and frame's nested differences into one MatchResult, along with a Primary
 * entry for the point and a Secondary entry for UV.
 */
#pragma warning disable 1591

using System;
using OblaLio.Geometry;

namespace OblaLio.Commands
{
	[Serializable]
	public class SheetMetalMarkerValidationWrapper : ValidationWrapper
	{
		/// <summary>
		/// The field initialiser runs for both constructors, so every instance has a converter
		/// before the UV property is read or written.
		/// </summary>
		private readonly ValidationHelper.ParamUVConverter paramUVConverter = new ValidationHelper.ParamUVConverter();

		public SheetMetalMarkerValidationWrapper() { }
		public SheetMetalMarkerValidationWrapper(OblaLio.SheetMetal.ISheetMetalMarker marker)
			: base(marker)
		{
			// A marker without a face leaves faceWrapper null, and Compare treats null as a state
			// of its own.
			this.faceWrapper = (marker.Face != null ? new FaceNestedValidationWrapper(marker.Face) : null);
			this.point = marker.Point;
			this.uv = marker.UV;
			this.frameWrapper = new FrameNestedValidationWrapper(marker.Frame);
		}
		public override string Label
		{
			get { return Properties.Resources.ValidationSheetMetalMarkerLabel; }
		}
		public override string LabelPlural
		{
			get { return Properties.Resources.ValidationSheetMetalMarkersLabel; }
		}

		[ValidationProperty]
		public FaceNestedValidationWrapper Face
		{
			get { return this.faceWrapper; }
			set { this.faceWrapper = value; }
		}
		private FaceNestedValidationWrapper faceWrapper;

		[ValidationProperty]
		public string Point
		{
			get { return StringHelper.ConvertToInvariantString(this.point); }
			set { this.point = StringHelper.ConvertFromInvariantStringTo<OblaLio.Geometry.Point3D>(value); }
		}
		private OblaLio.Geometry.Point3D point;

		[ValidationProperty]
		public string UV
		{
			get { return this.paramUVConverter.ConvertToInvariantString(this.uv); }
			// The converter returns object, so the cast assumes the text converts to a ParamUV.
			set { this.uv = (ParamUV)this.paramUVConverter.ConvertFromInvariantString(value); }
		}
		private OblaLio.Geometry.ParamUV uv;

		[ValidationProperty]
		public FrameNestedValidationWrapper Frame
		{
			get { return this.frameWrapper; }
			set { this.frameWrapper = value; }
		}
		private FrameNestedValidationWrapper frameWrapper;

		/// <summary>
		/// Faces are compared nested when both exist. When only one side has a face, a single
		/// Primary Face entry is added, and when neither does nothing is added. The frame is always
		/// compared nested, and UV mismatches count only as Secondary.
		/// </summary>
		public override MatchResult Compare(ValidationWrapper otherWrapper, ValidationWrapper.CompareTolerance tolerance)
		{
			SheetMetalMarkerValidationWrapper other = otherWrapper as SheetMetalMarkerValidationWrapper;
			if (other == null) throw new NotPossibleException();

			MatchResult result = new MatchResult();

			// Face
			if (this.faceWrapper != null && other.faceWrapper != null)
				this.faceWrapper.CompareNested(result, "Face", other.faceWrapper, ValidationWrapper.CompareTolerance.Normal);
			else if (this.faceWrapper != other.faceWrapper)
				result.AddDifference("Face", PropertyDifference.Type.Primary);

			// Point
			if (!ValidationWrapper.EqualPoints(this.point, other.point))
				result.AddDifference("Point", PropertyDifference.Type.Primary);

			// UV
			if (!ValidationWrapper.EqualParamUVs(this.uv, other.uv))
				result.AddDifference("UV", PropertyDifference.Type.Secondary);

			// Frame
			this.frameWrapper.CompareNested(result, "Frame", other.frameWrapper, ValidationWrapper.CompareTolerance.Normal);

			// Return the result
			return result;
		}
	}
}

#pragma warning restore 1591

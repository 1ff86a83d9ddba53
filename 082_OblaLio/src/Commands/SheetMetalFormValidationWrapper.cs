/*
 * Snapshots a sheet metal form's type, shape, optional frame, and the counts of its faces and
 * parameters from an ISheetMetalForm. The frame, when present, is wrapped in a
 * FrameNestedValidationWrapper. The faces and parameters are reduced to counts, so only how many
 * there are is compared, not their contents. Compare fills one MatchResult with Primary entries
 * for type, shape, frame and face count, and a Secondary entry for parameter count.
 */
#pragma warning disable 1591

using System;
using OblaLio.Geometry;

namespace OblaLio.Commands
{
	[Serializable]
	public class SheetMetalFormValidationWrapper : ValidationWrapper
	{
		public SheetMetalFormValidationWrapper() { }
		public SheetMetalFormValidationWrapper(OblaLio.SheetMetal.ISheetMetalForm form)
			: base(form)
		{
			this.type = form.Type;
			this.shape = form.Shape;
			// A form without a frame leaves frameWrapper null, and Compare treats null as a state
			// of its own.
			this.frameWrapper = (form.Frame != null ? new FrameNestedValidationWrapper(form.Frame) : null);
			// Only the count is kept, so two forms with three faces each match on FaceCount even
			// if the faces themselves differ.
			this.faceCount = form.Faces.Count;
			this.parameterCount = form.Parameters.Count;
		}
		public override string Label
		{
			get { return Properties.Resources.ValidationSheetMetalFormLabel; }
		}
		public override string LabelPlural
		{
			get { return Properties.Resources.ValidationSheetMetalFormsLabel; }
		}

		[ValidationProperty]
		public OblaLio.SheetMetal.SheetMetalFormType Type
		{
			get { return this.type; }
			set { this.type = value; }
		}
		private OblaLio.SheetMetal.SheetMetalFormType type;

		[ValidationProperty]
		public OblaLio.SheetMetal.SheetMetalFormShape Shape
		{
			get { return this.shape; }
			set { this.shape = value; }
		}
		private OblaLio.SheetMetal.SheetMetalFormShape shape;

		[ValidationProperty]
		public FrameNestedValidationWrapper Frame
		{
			get { return this.frameWrapper; }
			set { this.frameWrapper = value; }
		}
		private FrameNestedValidationWrapper frameWrapper;

		[ValidationProperty]
		public int FaceCount
		{
			get { return this.faceCount; }
			set { this.faceCount = value; }
		}
		private int faceCount;

		[ValidationProperty]
		public int ParameterCount
		{
			get { return this.parameterCount; }
			set { this.parameterCount = value; }
		}
		private int parameterCount;

		/// <summary>
		/// The frame is compared field by field through CompareNested only when both sides have
		/// one. When exactly one side is null, the reference inequality adds a Primary Frame entry,
		/// and when both are null nothing is added. For example, a framed form against an unframed
		/// one yields a single Frame entry.
		/// </summary>
		public override MatchResult Compare(ValidationWrapper otherWrapper, ValidationWrapper.CompareTolerance tolerance)
		{
			SheetMetalFormValidationWrapper other = otherWrapper as SheetMetalFormValidationWrapper;
			if (other == null) throw new NotPossibleException();

			MatchResult result = new MatchResult();

			// Type
			if (this.type != other.type)
				result.AddDifference("Type", PropertyDifference.Type.Primary);

			// Shape
			if (this.shape != other.shape)
				result.AddDifference("Shape", PropertyDifference.Type.Primary);

			// Frame
			if (this.frameWrapper != null && other.frameWrapper != null)
				this.frameWrapper.CompareNested(result, "Frame", other.frameWrapper, ValidationWrapper.CompareTolerance.Normal);
			else if (this.frameWrapper != other.frameWrapper)
				result.AddDifference("Frame", PropertyDifference.Type.Primary);

			// FaceCount
			if (this.faceCount != other.faceCount)
				result.AddDifference("FaceCount", PropertyDifference.Type.Primary);

			// ParameterCount
			if (this.parameterCount != other.parameterCount)
				result.AddDifference("ParameterCount", PropertyDifference.Type.Secondary);

			// Return the result
			return result;
		}
	}
}

#pragma warning restore 1591

/*
 * Records only the number of faces on a sheet metal joggle, taken from its Faces collection when
 * built from an ISheetMetalJoggle. Compare reports FaceCount as a Primary difference when another
 * joggle wrapper holds a different number. It returns an empty MatchResult when the counts agree.
 */
#pragma warning disable 1591

using System;
using OblaLio.Geometry;

namespace OblaLio.Commands
{
	[Serializable]
	public class SheetMetalJoggleValidationWrapper : ValidationWrapper
	{
		public SheetMetalJoggleValidationWrapper() { }
		public SheetMetalJoggleValidationWrapper(OblaLio.SheetMetal.ISheetMetalJoggle joggle)
			: base(joggle)
		{
			// Face identity is not kept, so a joggle with four faces matches any other four-face
			// joggle.
			this.faceCount = joggle.Faces.Count;
		}

		[ValidationProperty]
		public int FaceCount
		{
			get { return this.faceCount; }
			set { this.faceCount = value; }
		}
		private int faceCount;

		public override string Label
		{
			get { return Properties.Resources.ValidationSheetMetalJoggleLabel; }
		}
		public override string LabelPlural
		{
			get { return Properties.Resources.ValidationSheetMetalJogglesLabel; }
		}

		public override MatchResult Compare(ValidationWrapper otherWrapper, ValidationWrapper.CompareTolerance tolerance)
		{
			SheetMetalJoggleValidationWrapper other = otherWrapper as SheetMetalJoggleValidationWrapper;
			// A null argument or a wrapper of another type throws NotPossibleException.
			if (other == null) throw new NotPossibleException();

			MatchResult result = new MatchResult();

			// FaceCount
			if (this.faceCount != other.faceCount)
				result.AddDifference("FaceCount", PropertyDifference.Type.Primary);

			// Return the result
			return result;
		}
	}
}

#pragma warning restore 1591

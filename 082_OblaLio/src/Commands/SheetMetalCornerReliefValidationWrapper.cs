/*
 * Holds the type of a sheet metal corner relief, copied from an ISheetMetalCornerRelief at
 * construction and exposed as a ValidationProperty-marked enum. Compare requires another
 * SheetMetalCornerReliefValidationWrapper and throws NotPossibleException when the argument is
 * null or of any other type. It records a Primary Type difference in the MatchResult only when the
 * relief types disagree.
 */
#pragma warning disable 1591

using System;
using OblaLio.Geometry;

namespace OblaLio.Commands
{
	[Serializable]
	public class SheetMetalCornerReliefValidationWrapper : ValidationWrapper
	{
		public SheetMetalCornerReliefValidationWrapper() { }
		public SheetMetalCornerReliefValidationWrapper(OblaLio.SheetMetal.ISheetMetalCornerRelief cornerRelief)
			: base(cornerRelief)
		{
			this.type = cornerRelief.Type;
		}

		[ValidationProperty]
		public OblaLio.SheetMetal.SheetMetalCornerReliefType Type
		{
			get { return this.type; }
			set { this.type = value; }
		}
		private OblaLio.SheetMetal.SheetMetalCornerReliefType type;

		public override string Label
		{
			get { return Properties.Resources.ValidationSheetMetalCornerReliefLabel; }
		}
		public override string LabelPlural
		{
			get { return Properties.Resources.ValidationSheetMetalCornerReliefsLabel; }
		}

		/// <summary>
		/// With one compared field, the result holds at most one difference, named Type.
		/// </summary>
		public override MatchResult Compare(ValidationWrapper otherWrapper, ValidationWrapper.CompareTolerance tolerance)
		{
			SheetMetalCornerReliefValidationWrapper other = otherWrapper as SheetMetalCornerReliefValidationWrapper;
			if (other == null) throw new NotPossibleException();

			MatchResult result = new MatchResult();

			// Type
			if (this.type != other.Type)
				result.AddDifference("Type", PropertyDifference.Type.Primary);

			// Return the result
			return result;
		}
	}
}

#pragma warning restore 1591

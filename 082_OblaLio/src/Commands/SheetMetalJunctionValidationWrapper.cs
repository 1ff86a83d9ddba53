/*
 * Captures a sheet metal junction's type from an ISheetMetalJunction and exposes it as a
 * ValidationProperty-marked enum with a public setter. Compare accepts only another
 * SheetMetalJunctionValidationWrapper and throws NotPossibleException on null or any other type.
 * It adds a Primary Type difference to the MatchResult when the junction types differ.
 */
#pragma warning disable 1591

using System;
using OblaLio.Geometry;

namespace OblaLio.Commands
{
	[Serializable]
	public class SheetMetalJunctionValidationWrapper : ValidationWrapper
	{
		public SheetMetalJunctionValidationWrapper() { }
		public SheetMetalJunctionValidationWrapper(OblaLio.SheetMetal.ISheetMetalJunction junction)
			: base(junction)
		{
			this.type = junction.Type;
		}

		[ValidationProperty]
		public OblaLio.SheetMetal.SheetMetalJunctionType Type
		{
			get { return this.type; }
			set { this.type = value; }
		}
		private OblaLio.SheetMetal.SheetMetalJunctionType type;

		public override string Label
		{
			get { return Properties.Resources.ValidationSheetMetalJunctionLabel; }
		}
		public override string LabelPlural
		{
			get { return Properties.Resources.ValidationSheetMetalJunctionsLabel; }
		}

		/// <summary>
		/// Type is the sole compared field, so the result is either empty or holds one Type entry.
		/// </summary>
		public override MatchResult Compare(ValidationWrapper otherWrapper, ValidationWrapper.CompareTolerance tolerance)
		{
			SheetMetalJunctionValidationWrapper other = otherWrapper as SheetMetalJunctionValidationWrapper;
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

/*
 * Records a sheet metal gusset's type from an ISheetMetalGusset and exposes it as a
 * ValidationProperty-marked enum property. Compare casts the other wrapper to this type, throwing
 * NotPossibleException if it is null or of another wrapper class. It returns a MatchResult with a
 * Primary Type difference when the gusset types differ, and an empty one otherwise.
 */
#pragma warning disable 1591

using System;
using OblaLio.Geometry;

namespace OblaLio.Commands
{
	[Serializable]
	public class SheetMetalGussetValidationWrapper : ValidationWrapper
	{
		public SheetMetalGussetValidationWrapper() { }
		public SheetMetalGussetValidationWrapper(OblaLio.SheetMetal.ISheetMetalGusset gusset)
			: base(gusset)
		{
			this.type = gusset.Type;
		}

		[ValidationProperty]
		public OblaLio.SheetMetal.SheetMetalGussetType Type
		{
			get { return this.type; }
			set { this.type = value; }
		}
		private OblaLio.SheetMetal.SheetMetalGussetType type;

		public override string Label
		{
			get { return Properties.Resources.ValidationSheetMetalGussetLabel; }
		}
		public override string LabelPlural
		{
			get { return Properties.Resources.ValidationSheetMetalGussetsLabel; }
		}

		/// <summary>
		/// The gusset type is the only compared value, so one differing enum yields exactly one
		/// entry.
		/// </summary>
		public override MatchResult Compare(ValidationWrapper otherWrapper, ValidationWrapper.CompareTolerance tolerance)
		{
			SheetMetalGussetValidationWrapper other = otherWrapper as SheetMetalGussetValidationWrapper;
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

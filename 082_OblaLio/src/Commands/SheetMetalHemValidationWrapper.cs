/*
 * Keeps a sheet metal hem's type, copied from an ISheetMetalHem at construction, behind a
 * ValidationProperty-marked enum property. Compare works only against another
 * SheetMetalHemValidationWrapper and throws NotPossibleException for null or other types. It
 * returns a MatchResult containing a Primary Type difference when the hem types differ.
 */
#pragma warning disable 1591

using System;
using OblaLio.Geometry;

namespace OblaLio.Commands
{
	[Serializable]
	public class SheetMetalHemValidationWrapper : ValidationWrapper
	{
		public SheetMetalHemValidationWrapper() { }
		public SheetMetalHemValidationWrapper(OblaLio.SheetMetal.ISheetMetalHem hem)
			: base(hem)
		{
			this.type = hem.Type;
		}

		[ValidationProperty]
		public OblaLio.SheetMetal.SheetMetalHemType Type
		{
			get { return this.type; }
			set { this.type = value; }
		}
		private OblaLio.SheetMetal.SheetMetalHemType type;

		public override string Label
		{
			get { return Properties.Resources.ValidationSheetMetalHemLabel; }
		}
		public override string LabelPlural
		{
			get { return Properties.Resources.ValidationSheetMetalHemsLabel; }
		}

		/// <summary>
		/// An empty result means both hems have the same SheetMetalHemType, since nothing else is
		/// compared.
		/// </summary>
		public override MatchResult Compare(ValidationWrapper otherWrapper, ValidationWrapper.CompareTolerance tolerance)
		{
			SheetMetalHemValidationWrapper other = otherWrapper as SheetMetalHemValidationWrapper;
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

using System;

namespace OblaLio.Commands
{
	/// <summary>
	/// Snapshot of a (fillet) weld for validation: how many wires its geometry has.
	/// </summary>
	[Serializable]
	public class WeldValidationWrapper : ValidationWrapper
	{
		private int numWires;

		[ValidationProperty]
		public int NumWires
		{
			get { return numWires; }
			set { numWires = value; }
		}

		public WeldValidationWrapper()
		{
		}

		/// <summary>
		/// Invalid or missing geometry counts as no wires.
		/// </summary>
		public WeldValidationWrapper(IWeldObject weld) : base(weld)
		{
			IWeldGeometry geometry = weld.Geometry;
			numWires = (geometry == null || !geometry.IsValid || geometry.Wires == null) ? 0 : geometry.Wires.Count;
		}

		public override string Label
		{
			get { return "Fillet Weld"; }
		}

		public override string LabelPlural
		{
			get { return "Fillet Welds"; }
		}

		public override MatchResult Compare(ValidationWrapper otherWrapper, ValidationWrapper.CompareTolerance tolerance)
		{
			WeldValidationWrapper other = otherWrapper as WeldValidationWrapper;
			if (other == null) { throw new NotPossibleException(); }

			MatchResult result = new MatchResult();
			if (numWires != other.numWires)
			{
				result.AddDifference("NumWires", PropertyDifference.Type.Primary);
			}
			return result;
		}
	}
}

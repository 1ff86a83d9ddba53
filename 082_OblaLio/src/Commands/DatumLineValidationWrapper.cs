/*
 * Snapshots a datum line's origin, direction, implicit flag and pinned flag from an IDatumLine,
 * and exposes each through a property marked ValidationProperty. The origin and direction are held
 * as Point3D and Direction but read and written as invariant-culture strings. The two flags are
 * plain bools. Compare checks another wrapper of the same type field by field and records the name
 * of each differing field in a MatchResult. A Pinned mismatch is graded Secondary and the other
 * three are graded Primary.
 */
#pragma warning disable 1591

using System;
using OblaLio.Geometry;

namespace OblaLio.Commands
{
	[Serializable]
	public class DatumLineValidationWrapper : ValidationWrapper
	{
		/// <summary>
		/// Leaves every field at its default, so values arrive only through the property setters.
		/// </summary>
		public DatumLineValidationWrapper() { }
		public DatumLineValidationWrapper(OblaLio.IDatumLine datumLine)
			: base(datumLine)
		{
			this.origin = datumLine.Line.Origin;
			this.direction = datumLine.Line.Direction;
			// IsDynamic is filled from the line's IsImplicit flag, so the wrapper's name for this
			// value differs from the source member.
			this.isDynamic = datumLine.IsImplicit;
			this.pinned = datumLine.Pinned;
		}
		public override string Label
		{
			get { return Properties.Resources.ValidationDatumLineLabel; }
		}
		public override string LabelPlural
		{
			get { return Properties.Resources.ValidationDatumLinesLabel; }
		}

		[ValidationProperty]
		public string Origin
		{
			get { return StringHelper.ConvertToInvariantString(this.origin); }
			// Expects text in the invariant-culture form that the getter writes.
			set { this.origin = StringHelper.ConvertFromInvariantStringTo<OblaLio.Geometry.Point3D>(value); }
		}
		private OblaLio.Geometry.Point3D origin;

		[ValidationProperty]
		public string Direction
		{
			get { return StringHelper.ConvertToInvariantString(this.direction); }
			set { this.direction = StringHelper.ConvertFromInvariantStringTo<OblaLio.Geometry.Direction>(value); }
		}
		private OblaLio.Geometry.Direction direction;

		[ValidationProperty]
		public bool IsDynamic
		{
			get { return this.isDynamic; }
			set { this.isDynamic = value; }
		}
		private bool isDynamic;

		[ValidationProperty]
		public bool Pinned
		{
			get { return this.pinned; }
			set { this.pinned = value; }
		}
		private bool pinned;

		public override MatchResult Compare(ValidationWrapper otherWrapper, ValidationWrapper.CompareTolerance tolerance)
		{
			DatumLineValidationWrapper other = otherWrapper as DatumLineValidationWrapper;
			// The as-cast yields null both for a null argument and for a wrapper of another type,
			// and either case throws NotPossibleException instead of returning a result.
			if (other == null) throw new NotPossibleException();

			MatchResult result = new MatchResult();

			// Origin
			if (!ValidationWrapper.EqualPoints(this.origin, other.origin))
				result.AddDifference("Origin", PropertyDifference.Type.Primary);

			// Direction
			if (!ValidationWrapper.EqualDirections(this.direction, other.direction))
				result.AddDifference("Direction", PropertyDifference.Type.Primary);

			// IsDynamic
			if (this.isDynamic != other.IsDynamic)
				result.AddDifference("IsDynamic", PropertyDifference.Type.Primary);

			// Pinned
			if (this.pinned != other.pinned)
				result.AddDifference("Pinned", PropertyDifference.Type.Secondary);

			// Return the result
			return result;
		}
	}
}

#pragma warning restore 1591

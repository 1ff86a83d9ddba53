/*
 * Captures a datum's plane origin, Z direction, type and pinned flag so that two snapshots can be
 * compared for validation. The datum constructor fills the fields from a live datum. The
 * parameterless constructor and the property setters rebuild a snapshot from stored data. Compare
 * reports geometric changes as primary differences and type or pin changes as secondary ones.
 */
using System;
using OblaLio.Geometry;
using OblaLio.Properties;

namespace OblaLio.Commands
{
	[Serializable]
	public class DatumValidationWrapper : ValidationWrapper
	{
		private Point3D origin;
		private Direction dirZ;
		private DatumType type;
		private bool pinned;

		/// <summary>
		/// Geometry is exposed as invariant-culture strings, so a stored value reads back the same
		/// whatever the machine's locale.
		/// </summary>
		[ValidationProperty]
		public string Origin
		{
			get
			{
				return StringHelper.ConvertToInvariantString(origin);
			}
			set
			{
				origin = value.ConvertFromInvariantStringTo<Point3D>();
			}
		}

		[ValidationProperty]
		public string DirZ
		{
			get
			{
				return StringHelper.ConvertToInvariantString(dirZ);
			}
			set
			{
				dirZ = value.ConvertFromInvariantStringTo<Direction>();
			}
		}

		[ValidationProperty]
		public DatumType Type
		{
			get
			{
				return type;
			}
			set
			{
				type = value;
			}
		}

		[ValidationProperty]
		public bool Pinned
		{
			get
			{
				return pinned;
			}
			set
			{
				pinned = value;
			}
		}

		public DatumValidationWrapper()
		{
		}

		public DatumValidationWrapper(IDatum datum)
			: base(datum)
		{
			origin = datum.Plane.Origin;
			dirZ = datum.Plane.DirZ;
			type = datum.Type;
			pinned = datum.Pinned;
		}

		public override string Label
		{
			get
			{
				return Resources.ValidationDatumLabel;
			}
		}

		public override string LabelPlural
		{
			get
			{
				return Resources.ValidationDatumsLabel;
			}
		}

		public override MatchResult Compare(ValidationWrapper otherWrapper, CompareTolerance tolerance)
		{
			// Comparing against another kind of wrapper is treated as impossible and throws,
			// rather than reporting differences.
			DatumValidationWrapper wrapper = otherWrapper as DatumValidationWrapper;
			if (wrapper == null)
			{
				throw new NotPossibleException();
			}
			MatchResult matchResult = new MatchResult();
			if (!EqualPoints(origin, wrapper.origin))
			{
				matchResult.AddDifference("Origin", PropertyDifference.Type.Primary);
			}
			if (!EqualDirections(dirZ, wrapper.dirZ))
			{
				matchResult.AddDifference("DirZ", PropertyDifference.Type.Primary);
			}
			if (type != wrapper.Type)
			{
				matchResult.AddDifference("Type", PropertyDifference.Type.Secondary);
			}
			if (pinned != wrapper.pinned)
			{
				matchResult.AddDifference("Pinned", PropertyDifference.Type.Secondary);
			}
			return matchResult;
		}
	}
}

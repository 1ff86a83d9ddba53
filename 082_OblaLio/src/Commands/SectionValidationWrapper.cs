/*
 * Snapshots a planar cross section as its plane origin, its plane DirZ, its datum type and its
 * name. Origin and DirZ are exposed as invariant-culture strings so that they serialize as text.
 * Compare grades the name, origin and direction as Primary differences and the datum type as
 * Secondary.
 */
using System;
using System.CodeDom.Compiler;
using Geometry = OblaLio.Geometry;

namespace OblaLio.Commands
{
	#region SectionValidationWrapper

	[Serializable]
	public class SectionValidationWrapper : ValidationWrapper
	{
		Geometry.Point3D origin;
		Geometry.Direction dirZ;
		DatumType type;
		string name;

		[ValidationProperty]
		public string Origin
		{
			get { return StringHelper.ConvertToInvariantString(origin); }
			set { origin = StringHelper.ConvertFromInvariantStringTo<Geometry.Point3D>(value); }
		}

		[ValidationProperty]
		public string DirZ
		{
			// The direction goes through the same invariant string round-trip as Origin, parsed
			// back as a Geometry.Direction.
			get { return StringHelper.ConvertToInvariantString(dirZ); }
			set { dirZ = StringHelper.ConvertFromInvariantStringTo<Geometry.Direction>(value); }
		}

		[ValidationProperty]
		public DatumType Type
		{
			get { return type; }
			set { type = value; }
		}

		[ValidationProperty]
		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		public SectionValidationWrapper()
		{
		}

		public SectionValidationWrapper(IPlanarCrossSection section)
			: base(section)
		{
			// Only the origin and DirZ of the plane are kept. Nothing else about the plane enters
			// the comparison.
			origin = section.Plane.Origin;
			dirZ = section.Plane.DirZ;
			type = section.Type;
			name = section.Name;
		}

		public override string Label
		{
			get { return Properties.Resources.ValidationSectionLabel; }
		}

		public override string LabelPlural
		{
			get { return Properties.Resources.ValidationSectionsLabel; }
		}

		public override MatchResult Compare(ValidationWrapper otherWrapper, CompareTolerance tolerance)
		{
			SectionValidationWrapper otherSectionWrapper = otherWrapper as SectionValidationWrapper;
			if (otherSectionWrapper == null)
			{
				throw new NotPossibleException();
			}

			MatchResult result = new MatchResult();
			// The name is compared first and exactly. A renamed section is a Primary difference
			// even when its plane is unchanged.
			if (name != otherSectionWrapper.name)
			{
				result.AddDifference("Name", PropertyDifference.Type.Primary);
			}
			if (!EqualPoints(origin, otherSectionWrapper.origin))
			{
				result.AddDifference("Origin", PropertyDifference.Type.Primary);
			}
			// EqualDirections is used instead of EqualPoints, because DirZ is a direction and not
			// a position.
			if (!EqualDirections(dirZ, otherSectionWrapper.dirZ))
			{
				result.AddDifference("DirZ", PropertyDifference.Type.Primary);
			}
			// This reads the other wrapper's Type property, which returns the same value as its
			// field.
			if (type != otherSectionWrapper.Type)
			{
				result.AddDifference("Type", PropertyDifference.Type.Secondary);
			}

			return result;
		}
	}

	#endregion
}

/*
 * Records a mesh point's code and its number of facets, and reports a mismatch in either as a
 * Primary difference.
 */
using System;
using System.CodeDom.Compiler;
using Geometry = OblaLio.Geometry;

namespace OblaLio.Commands
{
	#region MeshPointValidationWrapper

	[Serializable]
	public class MeshPointValidationWrapper : ValidationWrapper
	{
		MeshPointCode type;
		int facetCount;


		[ValidationProperty]
		public MeshPointCode Type
		{
			get { return type; }
			set { type = value; }
		}

		[ValidationProperty]
		public int FacetCount
		{
			get { return facetCount; }
			set { facetCount = value; }
		}

		public MeshPointValidationWrapper()
		{
		}

		public MeshPointValidationWrapper(IMeshPoint meshPoint)
			: base(meshPoint)
		{
			type = meshPoint.Code;
			// A null Facets collection counts as 1. Such a point therefore compares equal to one
			// with exactly one facet.
			facetCount = meshPoint.Facets == null ? 1 : meshPoint.Facets.Count;
		}

		public override string Label
		{
			get { return Properties.Resources.ValidationMeshPointLabel; }
		}

		public override string LabelPlural
		{
			get { return Properties.Resources.ValidationMeshPointsLabel; }
		}

		/// <summary>
		/// Throws NotPossibleException for any other wrapper class. Both properties are compared
		/// exactly.
		/// </summary>
		public override MatchResult Compare(ValidationWrapper otherWrapper, CompareTolerance tolerance)
		{
			MeshPointValidationWrapper otherMeshPointWrapper = otherWrapper as MeshPointValidationWrapper;
			if (otherMeshPointWrapper == null)
			{
				throw new NotPossibleException();
			}

			MatchResult result = new MatchResult();
			if (type != otherMeshPointWrapper.type)
			{
				result.AddDifference("Type", PropertyDifference.Type.Primary);
			}
			if (facetCount != otherMeshPointWrapper.facetCount)
			{
				result.AddDifference("FacetCount", PropertyDifference.Type.Primary);
			}

			return result;
		}
	}

	#endregion
}

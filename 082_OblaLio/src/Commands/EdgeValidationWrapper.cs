/*
 * Records an edge's length and curve type, plus a nested mesh snapshot when the owning body
 * carries an analysis mesh, then compares two such records. The live-edge constructor reads these
 * from the modeler edge, the trimmed curve and the parent's first analysis-mesh aspect. Compare
 * checks length and curve type as primary differences and hands mesh comparison to the nested
 * wrapper.
 */
using System;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Properties;

namespace OblaLio.Commands
{
	[Serializable]
	public class EdgeValidationWrapper : ValidationWrapper
	{
		private double length;
		private CurveType curveType;
		private AnalysisMeshEdgeNestedValidationWrapper analysisMeshWrapper;

		[ValidationProperty]
		public double Length
		{
			get
			{
				return length;
			}
			set
			{
				length = value;
			}
		}

		[ValidationProperty]
		public CurveType CurveType
		{
			get
			{
				return curveType;
			}
			set
			{
				curveType = value;
			}
		}

		[ValidationProperty]
		public AnalysisMeshEdgeNestedValidationWrapper AnalysisMesh
		{
			get
			{
				return analysisMeshWrapper;
			}
			set
			{
				analysisMeshWrapper = value;
			}
		}

		public EdgeValidationWrapper()
		{
		}

		public EdgeValidationWrapper(INominalEdge nomEdge)
			: base(nomEdge)
		{
			length = nomEdge.ModelerEdge.Length;
			curveType = nomEdge.TrimmedCurve.GetCurveType();
			// Only the parent's first analysis-mesh aspect is used; with none, source is null and
			// the mesh wrapper stays null. A non-null mesh body that is not an IMelmedexBodyMesh
			// makes the explicit cast throw.
			IAnalysisMeshAspect source = nomEdge.Parent.GetChildren<IAnalysisMeshAspect>().FirstOrDefault();
			IMelmedexBodyMesh melmedexBodyMesh = (IMelmedexBodyMesh)(source?.MeshBody);
			if (melmedexBodyMesh != null)
			{
				analysisMeshWrapper = new AnalysisMeshEdgeNestedValidationWrapper(melmedexBodyMesh, nomEdge);
			}
			else
			{
				analysisMeshWrapper = null;
			}
		}

		public override string Label
		{
			get
			{
				return Resources.ValidationEdgeLabel;
			}
		}

		public override string LabelPlural
		{
			get
			{
				return Resources.ValidationEdgesLabel;
			}
		}

		public override MatchResult Compare(ValidationWrapper otherWrapper, CompareTolerance tolerance)
		{
			EdgeValidationWrapper wrapper = otherWrapper as EdgeValidationWrapper;
			if (wrapper == null)
			{
				throw new NotPossibleException();
			}
			MatchResult matchResult = new MatchResult();
			// Lengths within 1E-14 of each other count as equal without calling EqualLengths; for
			// example, 2.0 and 2.0 + 1E-15 skip the call.
			double num = 1E-14;
			if (Math.Abs(length - wrapper.length) > num && !EqualLengths(length, wrapper.length))
			{
				matchResult.AddDifference("Length", PropertyDifference.Type.Primary);
			}
			if (curveType != wrapper.curveType)
			{
				matchResult.AddDifference("CurveType", PropertyDifference.Type.Primary);
			}
			// Mesh data is compared only when the integration option is on and both snapshots have
			// it, and always at Normal tolerance.
			if (IncubatorOptions.MelmedexMeshingIntegration && analysisMeshWrapper != null && wrapper.analysisMeshWrapper != null)
			{
				analysisMeshWrapper.CompareNested(matchResult, "AnalysisMesh", wrapper.analysisMeshWrapper, CompareTolerance.Normal);
			}
			return matchResult;
		}
	}
}

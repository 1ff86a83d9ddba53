/*
 * Snapshots a face's area, surface type, edge count, caption name, fill style, display colour and
 * optional analysis-mesh data, and compares two snapshots property by property. The live-face
 * constructor reads geometry from the face and presentation values from its parent. The
 * parameterless constructor leaves defaults for the setters to fill. Compare grades the area by
 * tolerance as a primary or secondary difference and treats the other scalar properties as
 * secondary. It hands mesh comparison to the nested wrapper.
 */
using System;
using System.Drawing;
using System.Linq;
using OblaLio.Geometry;
using OblaLio.Properties;
using OblaLio.UserInterface;

namespace OblaLio.Commands
{
	[Serializable]
	public class FaceValidationWrapper : ValidationWrapper
	{
		/// <summary>
		/// The value -1 marks an edge count that was never set; Compare skips the edge-count check
		/// while this snapshot still holds it.
		/// </summary>
		private int edgeCount = -1;

		private double area;
		private SurfaceType surfaceType;
		private string name;
		private FillStyle fillStyle;
		private Color color;
		private AnalysisMeshFaceNestedValidationWrapper analysisMeshWrapper;

		[ValidationProperty]
		public double Area
		{
			get
			{
				return area;
			}
			set
			{
				area = value;
			}
		}

		[ValidationProperty]
		public SurfaceType SurfaceType
		{
			get
			{
				return surfaceType;
			}
			set
			{
				surfaceType = value;
			}
		}

		[ValidationProperty]
		public int EdgeCount
		{
			get
			{
				return edgeCount;
			}
			set
			{
				edgeCount = value;
			}
		}

		[ValidationProperty]
		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}

		[ValidationProperty]
		public FillStyle FillStyle
		{
			get
			{
				return fillStyle;
			}
			set
			{
				fillStyle = value;
			}
		}

		/// <summary>
		/// Stored as an invariant-culture string so that saved snapshots read back the same
		/// regardless of locale.
		/// </summary>
		[ValidationProperty]
		public string Color
		{
			get
			{
				return StringHelper.ConvertToInvariantString(color);
			}
			set
			{
				color = value.ConvertFromInvariantStringTo<Color>();
			}
		}

		[ValidationProperty]
		public AnalysisMeshFaceNestedValidationWrapper AnalysisMesh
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

		public FaceValidationWrapper()
		{
		}

		public FaceValidationWrapper(INominalFace nomFace)
			: base(nomFace)
		{
			area = nomFace.Area;
			surfaceType = nomFace.ModelerFace.SurfaceType;
			edgeCount = nomFace.Edges.Count;
			name = nomFace.Parent.GetCaption().Name;
			fillStyle = nomFace.Parent.GetFillStyle();
			// An override colour set on the face wins; otherwise the parent's colour is used.
			Color? overrideColor = nomFace.GetOverrideColor();
			if (overrideColor.HasValue)
			{
				color = overrideColor.GetValueOrDefault();
			}
			else
			{
				color = nomFace.Parent.GetColor();
			}
			// As for edges, only the parent's first analysis-mesh aspect counts, and the mesh
			// wrapper stays null when there is none.
			IAnalysisMeshAspect source = nomFace.Parent.GetChildren<IAnalysisMeshAspect>().FirstOrDefault();
			IMelmedexBodyMesh melmedexBodyMesh = (IMelmedexBodyMesh)(source?.MeshBody);
			if (melmedexBodyMesh != null)
			{
				analysisMeshWrapper = new AnalysisMeshFaceNestedValidationWrapper(melmedexBodyMesh, nomFace);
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
				return Resources.ValidationFaceLabel;
			}
		}

		public override string LabelPlural
		{
			get
			{
				return Resources.ValidationFacesLabel;
			}
		}

		public override MatchResult Compare(ValidationWrapper otherWrapper, CompareTolerance tolerance)
		{
			FaceValidationWrapper wrapper = otherWrapper as FaceValidationWrapper;
			if (wrapper == null)
			{
				throw new NotPossibleException();
			}
			MatchResult matchResult = new MatchResult();
			// The area starts as equal and is graded by CompareAreas only when the raw difference
			// exceeds 1E-14.
			CompareResult compareResult = CompareResult.Equal;
			double num = 1E-14;
			if (Math.Abs(area - wrapper.area) > num)
			{
				compareResult = ValidationWrapper.CompareAreas(area, wrapper.area, tolerance);
			}
			// Equal adds nothing, a match within the loose tolerance is a secondary difference,
			// and Different is a primary one.
			switch (compareResult)
			{
			case CompareResult.EqualWithinLooseTolerance:
				matchResult.AddDifference("Area", PropertyDifference.Type.Secondary);
				break;
			case CompareResult.Different:
				matchResult.AddDifference("Area", PropertyDifference.Type.Primary);
				break;
			}
			if (surfaceType != wrapper.surfaceType)
			{
				matchResult.AddDifference("SurfaceType", PropertyDifference.Type.Secondary);
			}
			// Only this snapshot's count is checked for -1, so a -1 stored on the other side still
			// counts as a difference.
			if (edgeCount != -1 && edgeCount != wrapper.edgeCount)
			{
				matchResult.AddDifference("EdgeCount", PropertyDifference.Type.Secondary);
			}
			if (name != wrapper.name)
			{
				matchResult.AddDifference("Name", PropertyDifference.Type.Secondary);
			}
			if (fillStyle != wrapper.fillStyle)
			{
				matchResult.AddDifference("FillStyle", PropertyDifference.Type.Secondary);
			}
			if (!EqualColors(color, wrapper.color))
			{
				matchResult.AddDifference("Color", PropertyDifference.Type.Secondary);
			}
			// Nested mesh differences go into the same result, with AnalysisMesh passed as the
			// property name; Normal tolerance is used instead of the caller's tolerance.
			if (IncubatorOptions.MelmedexMeshingIntegration && analysisMeshWrapper != null && wrapper.analysisMeshWrapper != null)
			{
				analysisMeshWrapper.CompareNested(matchResult, "AnalysisMesh", wrapper.analysisMeshWrapper, CompareTolerance.Normal);
			}
			return matchResult;
		}
	}
}

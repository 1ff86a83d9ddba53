/*
 * Takes a snapshot of a spot weld's face and edge counts, its mating settings, a summed face area
 * and the start, end and direction values of its dimensions, so that two snapshots can be
 * compared. The constructor that takes an ISpotWeld reads the weld and its geometry. If the
 * geometry is missing or invalid, it stores zeros, origins and zero directions instead. The
 * ValidationProperty members expose the fields, with points and directions passed as strings
 * through StringHelper, so a wrapper made with the parameterless constructor can be filled from
 * those strings. Compare checks each stored value against another wrapper and records each
 * mismatch under a property name.
 */
using System;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.Commands
{
	[Serializable]
	public class SpotWeldValidationWrapper : ValidationWrapper
	{
		/// <summary>
		/// Filled from the geometry's TotalMatesGenerated, and reported by Compare under that name
		/// rather than NumMates.
		/// </summary>
		private int numMates;
		/// <summary>
		/// Holds 0 when the geometry has no first-loop point count, so an unset count and an
		/// explicit 0 compare as equal.
		/// </summary>
		private int numPts;
		private int numMateFaces;
		private int numBaseFaces;
		private int numGuideEdges;
		private double searchRange;
		private bool explicitMating;
		private bool useNumPts;
		/// <summary>
		/// Sum of the areas of the nominal faces found for every base and mating point in the weld
		/// pairs. A face reached by several points is added once per point.
		/// </summary>
		private double mateArea;
		/// <summary>
		/// Dimension values come in start/end point pairs, and each has a direction except the
		/// count dimension.
		/// </summary>
		private Point3D startOffStart;
		private Point3D startOffEnd;
		private Point3D endOffStart;
		private Point3D endOffEnd;
		private Point3D edgeOffStart;
		private Point3D edgeOffEnd;
		private Point3D countStart;
		private Point3D countEnd;
		private Point3D incStart;
		private Point3D incEnd;
		private Direction startOffDir;
		private Direction endOffDir;
		private Direction edgeOffDir;
		private Direction incDir;

		[ValidationProperty]
		public int NumMates
		{
			get { return numMates; }
			set { numMates = value; }
		}

		[ValidationProperty]
		public int NumPts
		{
			get { return numPts; }
			set { numPts = value; }
		}

		[ValidationProperty]
		public int NumMateFaces
		{
			get { return numMateFaces; }
			set { numMateFaces = value; }
		}

		[ValidationProperty]
		public int NumBaseFaces
		{
			get { return numBaseFaces; }
			set { numBaseFaces = value; }
		}

		[ValidationProperty]
		public int NumGuideEdges
		{
			get { return numGuideEdges; }
			set { numGuideEdges = value; }
		}

		[ValidationProperty]
		public double SearchRange
		{
			get { return searchRange; }
			set { searchRange = value; }
		}

		[ValidationProperty]
		public bool ExplicitMating
		{
			get { return explicitMating; }
			set { explicitMating = value; }
		}

		[ValidationProperty]
		public bool UseNumPts
		{
			get { return useNumPts; }
			set { useNumPts = value; }
		}

		[ValidationProperty]
		public double MateArea
		{
			get { return mateArea; }
			set { mateArea = value; }
		}

		[ValidationProperty]
		public string StartOffStart
		{
			// Each point or direction is a structured value in its field but a string at the
			// property. The getter and setter call the matching StringHelper pair, so reading a
			// value and writing it back converts it once in each direction.
			get { return StringHelper.ConvertToInvariantString(startOffStart); }
			set { startOffStart = StringHelper.ConvertFromInvariantStringTo<Point3D>(value); }
		}
		[ValidationProperty]
		public string StartOffEnd
		{
			get { return StringHelper.ConvertToInvariantString(startOffEnd); }
			set { startOffEnd = StringHelper.ConvertFromInvariantStringTo<Point3D>(value); }
		}
		[ValidationProperty]
		public string EndOffStart
		{
			get { return StringHelper.ConvertToInvariantString(endOffStart); }
			set { endOffStart = StringHelper.ConvertFromInvariantStringTo<Point3D>(value); }
		}
		[ValidationProperty]
		public string EndOffEnd
		{
			get { return StringHelper.ConvertToInvariantString(endOffEnd); }
			set { endOffEnd = StringHelper.ConvertFromInvariantStringTo<Point3D>(value); }
		}
		[ValidationProperty]
		public string EdgeOffStart
		{
			get { return StringHelper.ConvertToInvariantString(edgeOffStart); }
			set { edgeOffStart = StringHelper.ConvertFromInvariantStringTo<Point3D>(value); }
		}
		[ValidationProperty]
		public string EdgeOffEnd
		{
			get { return StringHelper.ConvertToInvariantString(edgeOffEnd); }
			set { edgeOffEnd = StringHelper.ConvertFromInvariantStringTo<Point3D>(value); }
		}
		[ValidationProperty]
		public string CountStart
		{
			get { return StringHelper.ConvertToInvariantString(countStart); }
			set { countStart = StringHelper.ConvertFromInvariantStringTo<Point3D>(value); }
		}
		[ValidationProperty]
		public string CountEnd
		{
			get { return StringHelper.ConvertToInvariantString(countEnd); }
			set { countEnd = StringHelper.ConvertFromInvariantStringTo<Point3D>(value); }
		}
		[ValidationProperty]
		public string IncStart
		{
			get { return StringHelper.ConvertToInvariantString(incStart); }
			set { incStart = StringHelper.ConvertFromInvariantStringTo<Point3D>(value); }
		}
		[ValidationProperty]
		public string IncEnd
		{
			get { return StringHelper.ConvertToInvariantString(incEnd); }
			set { incEnd = StringHelper.ConvertFromInvariantStringTo<Point3D>(value); }
		}
		[ValidationProperty]
		public string StartOffDir
		{
			get { return StringHelper.ConvertToInvariantString(startOffDir); }
			set { startOffDir = StringHelper.ConvertFromInvariantStringTo<Direction>(value); }
		}
		[ValidationProperty]
		public string EndOffDir
		{
			get { return StringHelper.ConvertToInvariantString(endOffDir); }
			set { endOffDir = StringHelper.ConvertFromInvariantStringTo<Direction>(value); }
		}
		[ValidationProperty]
		public string EdgeOffDir
		{
			get { return StringHelper.ConvertToInvariantString(edgeOffDir); }
			set { edgeOffDir = StringHelper.ConvertFromInvariantStringTo<Direction>(value); }
		}
		[ValidationProperty]
		public string IncDir
		{
			get { return StringHelper.ConvertToInvariantString(incDir); }
			set { incDir = StringHelper.ConvertFromInvariantStringTo<Direction>(value); }
		}

        /// <summary>
        /// Leaves every field at its language default until the properties are set.
        /// </summary>
        public SpotWeldValidationWrapper()
        {

        }
		public SpotWeldValidationWrapper(ISpotWeld spotWeld) : base((IEvaluation) spotWeld)
		{
			ISpotWeldGeometry geometry = spotWeld.Geometry;

			// This branch returns early, so the weld's own settings and face counts are zeroed
			// too. For example, a weld with three base faces but invalid geometry stores
			// numBaseFaces = 0.
			if (geometry == null || !geometry.IsValid)
			{
				numMates = 0;
				numPts = 0;
				numMateFaces = 0;
				numBaseFaces = 0;
				numGuideEdges = 0;
				mateArea = 0;

				startOffStart = Point3D.Origin;
				startOffEnd = Point3D.Origin;
				startOffDir = Direction.Zero;

				endOffStart = Point3D.Origin;
				endOffEnd = Point3D.Origin;
				endOffDir = Direction.Zero;

				edgeOffStart = Point3D.Origin;
				edgeOffEnd = Point3D.Origin;
				edgeOffDir = Direction.Zero;

				countStart = Point3D.Origin;
				countEnd = Point3D.Origin;

				incStart = Point3D.Origin;
				incEnd = Point3D.Origin;
				incDir = Direction.Zero;

				useNumPts = false;
				explicitMating = false;
				searchRange = 0.0;
				return;
			}

			this.numMates = geometry.TotalMatesGenerated;
			// Uses HasValue so that a null point count becomes 0 instead of throwing.
			this.numPts = geometry.NumberOfPointsForFirstLoop.HasValue ? geometry.NumberOfPointsForFirstLoop.Value : 0;
			// A null collection leaves its count at 0, the same as an empty one.
			if (spotWeld.MatingFaces != null)
			{
				numMateFaces = spotWeld.MatingFaces.Count;
			}
			if (spotWeld.BaseFaces != null)
			{
				numBaseFaces = spotWeld.BaseFaces.Count;
			}
			if (spotWeld.GuidingEdges != null)
			{
				numGuideEdges = spotWeld.GuidingEdges.Count;
			}

			this.useNumPts = spotWeld.UseNumberOfPoints;
			this.explicitMating = spotWeld.ExplicitMating;
			this.searchRange = spotWeld.SearchRange;

			this.startOffStart = geometry.DimStartOffset_StartPt;
			this.startOffEnd = geometry.DimStartOffset_EndPt;
			this.startOffDir = geometry.DimStartOffset_Direction;

			this.endOffStart = geometry.DimEndOffset_StartPt;
			this.endOffEnd = geometry.DimEndOffset_EndPt;
			this.endOffDir = geometry.DimEndOffset_Direction;

			this.edgeOffStart = geometry.DimEdgeOffset_StartPt;
			this.edgeOffEnd = geometry.DimEdgeOffset_EndPt;
			this.edgeOffDir = geometry.DimEdgeOffset_Direction;

			this.countStart = geometry.DimCount_StartPt;
			this.countEnd = geometry.DimCount_EndPt;

			this.incStart = geometry.DimIncrement_StartPt;
			this.incEnd = geometry.DimIncrement_EndPt;
			this.incDir = geometry.DimIncrement_Direction;

			// Example: one pair whose base point lies on a face of area 2.0 and whose two mating
			// points both lie on one face of area 1.5 gives 2.0 + 1.5 + 1.5 = 5.0.
			mateArea = 0;
			foreach (Pair<SpotWeldPoint, SpotWeldPoint[]> weldPair in geometry.WeldPairs)
			{
				// Base Point Area
				INominalFace face = weldPair.First.GetNominalFace(spotWeld.Context);
				if (face != null && !face.IsDeleted)
				{
					mateArea += face.ModelerFace.Area;
				}

				// Mating Point Area
				if (weldPair.Second != null && weldPair.Second.Length > 0)
				{
					// Only reached when the mating array is neither null nor empty. Each mating
					// point's face is tested the same way as the base face.
					foreach (SpotWeldPoint point in weldPair.Second)
					{
						face = point.GetNominalFace(spotWeld.Context);
						if (face != null && !face.IsDeleted)
						{
							mateArea += face.ModelerFace.Area;
						}
					}
				}
			}
		}

		/// <summary>
		/// Singular display name taken from the resource strings. LabelPlural supplies the plural
		/// form.
		/// </summary>
		public override string Label
		{
			get { return Properties.Resources.ValidationSpotWeldLabel; }
		}

		public override string LabelPlural
		{
			get { return Properties.Resources.ValidationSpotWeldsLabel; }
		}
		
		/// <summary>
		/// Throws NotPossibleException when the other wrapper is null or of another wrapper type.
		/// Every check below always runs, so the result lists all differing properties, not just
		/// the first.
		/// </summary>
		public override OblaLio.Commands.MatchResult Compare(ValidationWrapper otherWrapper, ValidationWrapper.CompareTolerance tolerance)
		{
			SpotWeldValidationWrapper other = otherWrapper as SpotWeldValidationWrapper;
			if (other == null) { throw new NotPossibleException(); }

			MatchResult result = new MatchResult();
			// Area of Mate Faces
			switch (CompareAreas(mateArea, other.mateArea, tolerance))
			{
				// CompareAreas gives a three-way result. A plain difference is Primary and a match
				// only within the loose tolerance is Secondary. Any other result adds nothing.
				case CompareResult.Different:
					result.AddDifference("MateArea", PropertyDifference.Type.Primary);
					break;
				case CompareResult.EqualWithinLooseTolerance:
					result.AddDifference("MateArea", PropertyDifference.Type.Secondary);
					break;
			}

			// Counts and flags are compared exactly, with no tolerance.
			if (numBaseFaces != other.numBaseFaces)
			{
				result.AddDifference("NumBaseFaces", PropertyDifference.Type.Primary);
			}
			if (numMateFaces != other.numMateFaces)
			{
				result.AddDifference("NumMateFaces", PropertyDifference.Type.Primary);
			}
			if (numGuideEdges != other.numGuideEdges)
			{
				result.AddDifference("NumGuideEdges", PropertyDifference.Type.Primary);
			}

			if (numMates != other.numMates)
			{
				// Recorded under the geometry's name TotalMatesGenerated, not the property name
				// NumMates.
				result.AddDifference("TotalMatesGenerated", PropertyDifference.Type.Primary);
			}
			if (numPts != other.numPts)
			{
				result.AddDifference("NumPts", PropertyDifference.Type.Primary);
			}
			if (explicitMating != other.explicitMating)
			{
				result.AddDifference("ExplicitMating", PropertyDifference.Type.Primary);
			}
			// Reads the other wrapper through its UseNumPts property, which returns the same
			// field.
			if (useNumPts != other.UseNumPts)
			{
				result.AddDifference("UseNumPts", PropertyDifference.Type.Primary);
			}
			// The search range, points and directions use EqualLengths, EqualPoints and
			// EqualDirections, which take no tolerance argument. Only the mate area uses the
			// tolerance passed in.
			if (!EqualLengths(searchRange, other.searchRange))
			{
				result.AddDifference("SearchRange", PropertyDifference.Type.Primary);
			}
			if (!EqualPoints(startOffStart, other.startOffStart))
			{
				result.AddDifference("StartOffStart", PropertyDifference.Type.Primary);
			}
			if (!EqualPoints(startOffEnd, other.startOffEnd))
			{
				result.AddDifference("StartOffEnd", PropertyDifference.Type.Primary);
			}
			if (!EqualDirections(startOffDir, other.startOffDir))
			{
				result.AddDifference("StartOffDir", PropertyDifference.Type.Primary);
			}
			if (!EqualPoints(endOffStart, other.endOffStart))
			{
				result.AddDifference("EndOffStart", PropertyDifference.Type.Primary);
			}
			if (!EqualPoints(endOffEnd, other.endOffEnd))
			{
				result.AddDifference("EndOffEnd", PropertyDifference.Type.Primary);
			}
			if (!EqualDirections(endOffDir, other.endOffDir))
			{
				result.AddDifference("EndOffDir", PropertyDifference.Type.Primary);
			}
			if (!EqualPoints(edgeOffStart, other.edgeOffStart))
			{
				result.AddDifference("EdgeOffStart", PropertyDifference.Type.Primary);
			}
			if (!EqualPoints(edgeOffEnd, other.edgeOffEnd))
			{
				result.AddDifference("EdgeOffEnd", PropertyDifference.Type.Primary);
			}
			if (!EqualDirections(edgeOffDir, other.edgeOffDir))
			{
				result.AddDifference("EdgeOffDir", PropertyDifference.Type.Primary);
			}
			// The count dimension is checked on its two points only, since it stores no direction.
			if (!EqualPoints(countStart, other.countStart))
			{
				result.AddDifference("CountStart", PropertyDifference.Type.Primary);
			}
			if (!EqualPoints(countEnd, other.countEnd))
			{
				result.AddDifference("CountEnd", PropertyDifference.Type.Primary);
			}
			if (!EqualPoints(incStart, other.incStart))
			{
				result.AddDifference("IncStart", PropertyDifference.Type.Primary);
			}
			if (!EqualPoints(incEnd, other.incEnd))
			{
				result.AddDifference("IncEnd", PropertyDifference.Type.Primary);
			}
			if (!EqualDirections(incDir, other.incDir))
			{
				result.AddDifference("IncDir", PropertyDifference.Type.Primary);
			}
			// An empty result means every checked property matched.
			return result;
		}
	}
}

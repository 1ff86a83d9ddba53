/*
 * Captures a snapshot of a nominal thread so that two snapshots can be compared and their
 * differences reported. The constructor that takes an INominalThread copies names, counts, flags,
 * dimensions and nested edge and face wrappers into private fields. The parameterless constructor
 * and the public setters let XML deserialization fill the same fields back in. Compare checks
 * another wrapper of the same class field by field. It grades the name, the counts, the nested
 * seeds, the thread kind and the size as primary differences, and the satisfaction flag, measured
 * values and depth type as secondary ones.
 */
using System;
using System.Xml.Serialization;

namespace OblaLio.Commands
{
	#region CosmeticThreadValidationWrapper

	[Serializable]
	public class CosmeticThreadValidationWrapper : ValidationWrapper
	{
		private string name;
		private int faceCount;
		private int edgeCount;
		private NominalThreadType threadType;
		private NominalThreadType effectiveThreadType;
		private bool isBlind;
		private bool isInner;
		private bool isSatisified;
		/// <summary>
		/// Null means no value. For the diameters, null is stored when the thread's TryGet lookup
		/// fails (see GetSafeInnerDiameter and GetSafeOuterDiameter).
		/// </summary>
		private double? depth;
		private double? innerDiameter;
		private double? outerDiameter;
		/// <summary>
		/// Display text derived from the thread type by GetSizeChoiceString: "Custom", "Unknown",
		/// "series size" for standard threads, or an empty string.
		/// </summary>
		private string sizeChoice;
		private double effectiveOffset;
		private NominalThreadDepthType depthType;
		/// <summary>
		/// Compare calls CompareNested on both nested wrappers without a null check, so they must
		/// be set before Compare runs.
		/// </summary>
		private EdgeNestedValidationWrapper lastSeedEdgeWrapper;
		private FaceNestedValidationWrapper lastSeedFaceWrapper;

		[ValidationProperty]
		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		[ValidationProperty]
		public int FaceCount
		{
			get { return faceCount; }
			set { faceCount = value; }
		}

		[ValidationProperty]
		public int EdgeCount
		{
			get { return edgeCount; }
			set { edgeCount = value; }
		}

		[ValidationProperty]
		public NominalThreadType ThreadType
		{
			get { return threadType; }
			set { threadType = value; }
		}

		[ValidationProperty]
		public NominalThreadType EffectiveThreadType
		{
			get { return effectiveThreadType; }
			set { effectiveThreadType = value; }
		}


		[ValidationProperty]
		public bool IsBlind
		{
			get { return isBlind; }
			set { isBlind = value; }
		}

		[ValidationProperty]
		public bool IsInner
		{
			get { return isInner; }
			set { isInner = value; }
		}

		[ValidationProperty]
		public bool IsSatisfied
		{
			get { return isSatisified; }
			set { isSatisified = value; }
		}

		[ValidationProperty]
		public double? Depth
		{
			get { return depth; }
			set { depth = value; }
		}
		/// <summary>
		/// XmlSerializer reads a public XxxSpecified bool to decide whether to write Xxx. Because
		/// this returns false for a null depth, a missing depth is left out of the XML instead of
		/// being written. XmlIgnore keeps the flag itself out of the output.
		/// </summary>
		[XmlIgnore]
		public bool DepthSpecified
		{
			get { return depth != null; }
		}

		[ValidationProperty]
		public double? InnerDiameter
		{
			get { return innerDiameter; }
			set { innerDiameter = value; }
		}
		[XmlIgnore]
		public bool InnerDiameterSpecified
		{
			get { return innerDiameter != null; }
		}

		[ValidationProperty]
		public double? OuterDiameter
		{
			get { return outerDiameter; }
			set { outerDiameter = value; }
		}
		[XmlIgnore]
		public bool OuterDiameterSpecified
		{
			get { return outerDiameter != null; }
		}

		[ValidationProperty]
		public string SizeChoice
		{
			get { return sizeChoice; }
			set { sizeChoice = value; }
		}

		[ValidationProperty]
		public double EffectiveOffset
		{
			get { return effectiveOffset; }
			set { effectiveOffset = value; }
		}

		[ValidationProperty]
		public NominalThreadDepthType DepthType
		{
			get { return depthType; }
			set { depthType = value; }
		}

		[ValidationProperty]
		public EdgeNestedValidationWrapper LastSeedEdgeWrapper
		{
			get { return lastSeedEdgeWrapper; }
			set { lastSeedEdgeWrapper = value; }
		}

		[ValidationProperty]
		public FaceNestedValidationWrapper LastSeedFaceWrapper
		{
			get { return lastSeedFaceWrapper; }
			set { lastSeedFaceWrapper = value; }
		}

		/// <summary>
		/// XmlSerializer needs a parameterless constructor. It leaves every field at its default
		/// until the setters run.
		/// </summary>
		public CosmeticThreadValidationWrapper()
		{
		}

		public CosmeticThreadValidationWrapper(INominalThread nomThread)
			: base(nomThread)
		{
			// main stuff
			name = CaptionHelper.GetName(nomThread, true);
			faceCount = nomThread.Faces.Count;
			edgeCount = nomThread.Edges.Count;
			threadType = nomThread.ThreadType;
			effectiveThreadType = nomThread.EffectiveThreadType;
			isBlind = nomThread.IsBlind;
			isInner = nomThread.IsInner;
			isSatisified = nomThread.IsSatisfied;
			depth = nomThread.Depth;
			// The helpers turn a failed diameter lookup into null, so the out value of a failed
			// call is never kept.
			innerDiameter = GetSafeInnerDiameter(nomThread);
			outerDiameter = GetSafeOuterDiameter(nomThread);
			sizeChoice = GetSizeChoiceString(nomThread);
			effectiveOffset = nomThread.EffectiveOffset;
			depthType = nomThread.DepthType;
			// The edge and face seeds are wrapped separately. Compare later hands them their own
			// comparison through CompareNested.
			lastSeedEdgeWrapper = new EdgeNestedValidationWrapper(nomThread.LastSeedThreadedEdge);
			lastSeedFaceWrapper = new FaceNestedValidationWrapper(nomThread.LastSeedThreadedFace);
		}

		/// <summary>
		/// Returns the out value only when TryGetInnerDiameter reports success. Otherwise it
		/// returns null and discards whatever was written to the out parameter.
		/// </summary>
		private static double? GetSafeInnerDiameter(INominalThread nomThread)
		{
			double innerDiameter;
			if(!nomThread.TryGetInnerDiameter(out innerDiameter))
			{
				return null;
			}
			return innerDiameter;
		}

		/// <summary>
		/// Same rule as GetSafeInnerDiameter, applied to the outer diameter.
		/// </summary>
		private static double? GetSafeOuterDiameter(INominalThread nomThread)
		{
			double outerDiameter;
			if (!nomThread.TryGetOuterDiameter(out outerDiameter))
			{
				return null;
			}
			return outerDiameter;
		}

		/// <summary>
		/// Builds the text stored in sizeChoice from the thread type. For example, a standard
		/// thread whose choice has SeriesName "M" and SizeName "M6x1" yields "M M6x1".
		/// </summary>
		private static string GetSizeChoiceString(INominalThread nomThread)
		{
			switch (nomThread.ThreadType)
			{
				case NominalThreadType.Custom:
					return "Custom";
				case NominalThreadType.Standard:

					// GetSizeChoice is asked for the base choice type. A null result, meaning no
					// choice of that type, gives an empty string.
					NominalThreadStandardSizeChoiceBase choice = nomThread.GetSizeChoice<NominalThreadStandardSizeChoiceBase>();
					if(choice == null)
					{
						return string.Empty;
					}
					else
					{
						return choice.SeriesName + " " + choice.SizeName;
					}
				case NominalThreadType.Unknown:
					return "Unknown";
				// Any other ThreadType value also gives an empty string. Compare therefore sees it
				// as equal to a standard thread that has no size choice.
				default:
					return string.Empty;
			}
		}

		public override string Label
		{
			get { return Properties.Resources.ValidationCosmeticThreadLabel; }
		}

		public override string LabelPlural
		{
			get { return Properties.Resources.ValidationCosmeticThreadsLabel; }
		}

		/// <summary>
		/// Throws NotPossibleException when otherWrapper is not a CosmeticThreadValidationWrapper,
		/// including when it is null. Otherwise it collects every mismatch into one new
		/// MatchResult.
		/// </summary>
		public override MatchResult Compare(ValidationWrapper otherWrapper, CompareTolerance tolerance)
		{
			CosmeticThreadValidationWrapper otherCosmeticThreadWrapper = otherWrapper as CosmeticThreadValidationWrapper;
			if (otherCosmeticThreadWrapper == null)
			{
				throw new NotPossibleException();
			}

			MatchResult result = new MatchResult();

			// main stuff
			if (name != otherCosmeticThreadWrapper.name)
			{
				// C# string != compares by value, so two names with the same characters match, and
				// null only matches null.
				result.AddDifference("Name", PropertyDifference.Type.Primary);
			}
			if (faceCount != otherCosmeticThreadWrapper.faceCount)
			{
				result.AddDifference("FaceCount", PropertyDifference.Type.Primary);
			}
			if (edgeCount != otherCosmeticThreadWrapper.edgeCount)
			{
				result.AddDifference("EdgeCount", PropertyDifference.Type.Primary);
			}
			// Each nested wrapper adds its own differences to the shared result, labelled "Edge"
			// or "Face". Both calls pass CompareTolerance.Normal.
			lastSeedEdgeWrapper.CompareNested(result, "Edge", otherCosmeticThreadWrapper.lastSeedEdgeWrapper, CompareTolerance.Normal);
			lastSeedFaceWrapper.CompareNested(result, "Face", otherCosmeticThreadWrapper.lastSeedFaceWrapper, CompareTolerance.Normal);
			if (threadType != otherCosmeticThreadWrapper.threadType)
			{
				result.AddDifference("ThreadType", PropertyDifference.Type.Primary);
			}
			if (effectiveThreadType != otherCosmeticThreadWrapper.effectiveThreadType)
			{
				result.AddDifference("EffectiveThreadType", PropertyDifference.Type.Primary);
			}
			if (isBlind != otherCosmeticThreadWrapper.isBlind)
			{
				result.AddDifference("IsBlind", PropertyDifference.Type.Primary);
			}
			if (isInner != otherCosmeticThreadWrapper.isInner)
			{
				result.AddDifference("IsInner", PropertyDifference.Type.Primary);
			}
			if (sizeChoice != otherCosmeticThreadWrapper.sizeChoice)
			{
				result.AddDifference("SizeChoice", PropertyDifference.Type.Primary);
			}
			// The satisfaction flag and everything after it are graded Secondary. Above this
			// point, only identity-like properties are Primary.
			if (isSatisified != otherCosmeticThreadWrapper.isSatisified)
			{
				result.AddDifference("IsSatisified", PropertyDifference.Type.Secondary);
			}
			// Lengths go through EqualLengths instead of exact equality. The non-nullable
			// effectiveOffset below goes through the same helper.
			if (!EqualLengths(depth, otherCosmeticThreadWrapper.depth))
			{
				result.AddDifference("Depth", PropertyDifference.Type.Secondary);
			}
			if (!EqualLengths(innerDiameter, otherCosmeticThreadWrapper.innerDiameter))
			{
				result.AddDifference("InnerDiameter", PropertyDifference.Type.Secondary);
			}
			if (!EqualLengths(outerDiameter, otherCosmeticThreadWrapper.outerDiameter))
			{
				result.AddDifference("OuterDiameter", PropertyDifference.Type.Secondary);
			}
			if (!EqualLengths(effectiveOffset, otherCosmeticThreadWrapper.effectiveOffset))
			{
				result.AddDifference("EffectiveOffset", PropertyDifference.Type.Secondary);
			}
			// The depth type is an enum, so it is compared exactly.
			if (depthType != otherCosmeticThreadWrapper.depthType)
			{
				result.AddDifference("DepthType", PropertyDifference.Type.Secondary);
			}

			return result;
		}
	}

	#endregion
}

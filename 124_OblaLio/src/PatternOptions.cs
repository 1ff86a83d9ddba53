/*
 * Holds the pattern settings for a transform and turns the along-curve transforms, when present,
 * into a CurvedPatternGenerator started from the identity matrix.
 */
using System.Collections.Generic;

namespace OblaLio
{
	public class PatternOptions
	{
		public bool CopyAsPattern = false;
		public bool LightweightPattern = false;
		public bool TransformOtherPatternMembers = true;
		public ICollection<INominalFace> AnchoredPatternFaces = new List<INominalFace>();
		public TransformsAlongCurve TransformsAlongCurve;

		public PatternOptions(bool copyAsPattern, bool lightweightPattern, bool transformOtherPatternMembers, TransformsAlongCurve transformsAlongCurve, ICollection<INominalFace> anchoredPatternFaces)
		{
			CopyAsPattern = copyAsPattern;
			LightweightPattern = lightweightPattern;
			TransformOtherPatternMembers = transformOtherPatternMembers;
			this.TransformsAlongCurve = transformsAlongCurve;
			// Replaces the default empty list with the caller's collection reference, which may be
			// null.
			AnchoredPatternFaces = anchoredPatternFaces;
		}

		/// <summary>
		/// Keeps the field defaults: no copy or lightweight pattern, other members transformed, an
		/// empty anchored list and no curve.
		/// </summary>
		public PatternOptions()
		{
		}

		public CurvedPatternGenerator GetCurvedPatternGenerator(IEvalContext context)
		{
			// No along-curve transforms means no generator.
			if (this.TransformsAlongCurve == null)
			{
				return null;
			}
			var baseTransform = Geometry.Matrix.Identity;
			CurvedPatternGenerator generator = CurvedPatternGenerator.TryCreate(context, this.TransformsAlongCurve, baseTransform, 2);
			return generator;
		}
	}
}

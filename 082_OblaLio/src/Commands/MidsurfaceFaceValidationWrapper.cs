/*
 * Extends the face snapshot with the wall thickness that the parent midsurface body reports for
 * the face. The comparison adds a Thickness check on top of the face comparison.
 */
using System;
using System.CodeDom.Compiler;

namespace OblaLio.Commands
{
	#region MidsurfaceFaceValidationWrapper

	[Serializable]
	public class MidsurfaceFaceValidationWrapper : FaceValidationWrapper
	{
		private double thickness;

		/// <summary>
		/// This has no Specified flag, so the thickness is always written, including a value of 0.
		/// </summary>
		[ValidationProperty]
		public double Thickness
		{
			get { return thickness; }
			set { thickness = value; }
		}

		public override string Label
		{
			get { return Properties.Resources.ValidationMidsurfaceFaceLabel; }
		}

		public override string LabelPlural
		{
			get { return Properties.Resources.ValidationMidsurfaceFacesLabel; }
		}

		public MidsurfaceFaceValidationWrapper()
		{
		}

		public MidsurfaceFaceValidationWrapper(INominalFace nomFace)
			: base(nomFace)
		{
			// If the parent is not a midsurface body, or TryGetFaceThickness fails, thickness
			// stays 0. A missing thickness then compares equal to a real zero.
			INominalMidsurfaceBody mbody = nomFace.Parent as INominalMidsurfaceBody;
			if (mbody != null)
			{
				double wallThick;
				if (mbody.TryGetFaceThickness(nomFace, out wallThick))
				{
					thickness = wallThick;
				}
			}
		}

		public override MatchResult Compare(ValidationWrapper otherWrapper, CompareTolerance tolerance)
		{
			// The class is checked before base.Compare runs, so a plain face wrapper is rejected
			// here.
			MidsurfaceFaceValidationWrapper otherMidsurfaceFaceWrapper = otherWrapper as MidsurfaceFaceValidationWrapper;
			if (otherMidsurfaceFaceWrapper == null)
			{
				throw new NotPossibleException();
			}

			// Starts from the base face result and only adds to it, so every base difference is
			// kept.
			MatchResult result = base.Compare(otherWrapper, tolerance);
			if (!EqualLengths(thickness, otherMidsurfaceFaceWrapper.thickness))
			{
				result.AddDifference("Thickness", PropertyDifference.Type.Secondary);
			}

			return result;
		}
	}

	#endregion
}

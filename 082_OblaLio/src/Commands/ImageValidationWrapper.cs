/*
 * Captures a reference image's frame, anchor point, transparency, aspect flag, media source and
 * video flag from an IRefImage, exposing each through a ValidationProperty-marked property. The
 * frame is held as a FrameNestedValidationWrapper, and the anchor as a Point3D shown as an
 * invariant-culture string. Compare walks another ImageValidationWrapper in a fixed order and
 * fills one MatchResult. The nested frame wrapper writes its own differences under the name Frame.
 * Anchor and media source mismatches count as Primary, and transparency, aspect and video
 * mismatches count as Secondary.
 */
#pragma warning disable 1591

using System;
using OblaLio.Geometry;

namespace OblaLio.Commands
{
	[Serializable]
	public class ImageValidationWrapper : ValidationWrapper
	{
		public ImageValidationWrapper() { }
		public ImageValidationWrapper(OblaLio.IRefImage image)
			: base(image)
		{
			// The nested wrapper is built straight from image.Frame, so the frame's own fields are
			// captured at the same moment as the rest.
			this.frameWrapper = new FrameNestedValidationWrapper(image.Frame);
			this.anchor = image.Anchor;
			this.transparency = image.Transparency;
			this.keepAspect = image.KeepAspect;
			// The media source string is stored as given, and Compare matches it through
			// EqualFilenames rather than plain string equality.
			this.mediaSource = image.MediaSource;
			this.isVideo = image.IsVideo;
		}
		public override string Label
		{
			get { return Properties.Resources.ValidationImageLabel; }
		}
		public override string LabelPlural
		{
			get { return Properties.Resources.ValidationImagesLabel; }
		}

		[ValidationProperty]
		public FrameNestedValidationWrapper Frame
		{
			get { return this.frameWrapper; }
			set { this.frameWrapper = value; }
		}
		private FrameNestedValidationWrapper frameWrapper;

		[ValidationProperty]
		public string Anchor
		{
			get { return StringHelper.ConvertToInvariantString(this.anchor); }
			set { this.anchor = StringHelper.ConvertFromInvariantStringTo<OblaLio.Geometry.Point3D>(value); }
		}
		private OblaLio.Geometry.Point3D anchor;

		[ValidationProperty]
		public float Transparency
		{
			get { return this.transparency; }
			set { this.transparency = value; }
		}
		private float transparency;

		[ValidationProperty]
		public bool KeepAspect
		{
			get { return this.keepAspect; }
			set { this.keepAspect = value; }
		}
		private bool keepAspect;

		[ValidationProperty]
		public string MediaSource
		{
			get { return this.mediaSource; }
			set { this.mediaSource = value; }
		}
		private string mediaSource;

		[ValidationProperty]
		public bool IsVideo
		{
			get { return this.isVideo; }
			set { this.isVideo = value; }
		}
		private bool isVideo;

		/// <summary>
		/// Builds the result in order: frame first through CompareNested, then anchor, media
		/// source, transparency, aspect and video. An empty result means the two images match.
		/// </summary>
		public override MatchResult Compare(ValidationWrapper otherWrapper, ValidationWrapper.CompareTolerance tolerance)
		{
			ImageValidationWrapper other = otherWrapper as ImageValidationWrapper;
			// A null argument or a wrapper of another type throws NotPossibleException.
			if (other == null) throw new NotPossibleException();

			MatchResult result = new MatchResult();

			// Frame
			this.frameWrapper.CompareNested(result, "Frame", other.frameWrapper, ValidationWrapper.CompareTolerance.Normal);

			// Anchor
			if (!ValidationWrapper.EqualPoints(this.anchor, other.anchor))
				result.AddDifference("Anchor", PropertyDifference.Type.Primary);

			// MediaSource
			if (!ValidationWrapper.EqualFilenames(this.mediaSource, other.mediaSource))
				result.AddDifference("MediaSource", PropertyDifference.Type.Primary);

			// Transparency
			if (!ValidationWrapper.EqualFloats(this.transparency, other.transparency))
				result.AddDifference("Transparency", PropertyDifference.Type.Secondary);

			// KeepAspect
			if (this.keepAspect != other.keepAspect)
				result.AddDifference("KeepAspect", PropertyDifference.Type.Secondary);

			// IsVideo
			if (this.isVideo != other.isVideo)
				result.AddDifference("IsVideo", PropertyDifference.Type.Secondary);

			// Return the result
			return result;
		}
	}
}

#pragma warning restore 1591

#pragma warning disable 1591

namespace OblaLio.Sketch
{
	using System.Linq;

	using Core;
	using Collections;
	using Geometry;

#pragma warning disable 434, 108

	/// <summary>
	/// Represents a section curve
	/// </summary>
	public interface ISectionCurve : ISketchCurve, IHasLinkedColor
	{
		/// <summary>
		/// Gets the <see cref="ISectionSketch">ISectionSketch</see> that contains this SectionCurve.
		/// </summary>
		ISectionSketch Parent { get; set; }

		/// <summary>
		/// Gets the FaceAndIndex that can be used to get this SectionCurve from the Parent sketch.
		/// </summary>
		FaceAndIndex FaceAndIndex { get; }

		/// <summary>
		/// Gets the face that this curve is for.
		/// </summary>
		INominalFace Face { get; }

		/// <summary>
		/// Gets the index that can be used to get the right section curve from the SectionSketch.
		/// </summary>
		int SegmentIndex { get; }

		/// <summary>
		/// Compares the FaceAndIndex values of this SectionCurve with the original curve that the proxy represents.
		/// </summary>
		/// <param name="other"></param>
		/// <returns>1 if this proxy's FaceAndIndex is greater, 0 for equal and -1 if less.</returns>
		int CompareFaceAndIndexToOther(ISectionCurve other);
	}
}
#pragma warning restore 1591

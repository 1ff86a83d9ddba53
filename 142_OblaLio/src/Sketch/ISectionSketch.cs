/*
 * A sketch tied to one nominal body and a slicer plane, whose section curves are found per face or
 * by a FaceAndIndex key.
 */
#pragma warning disable 1591

namespace OblaLio.Sketch
{
	using System.Collections.Generic;

	using Core;
	using Collections;
	using Geometry;

#pragma warning disable 434, 108

	public interface ISectionSketch : ISketch
	{
		INominalBody Body { get; }

		IPlane SlicerPlane { get; }

		/// <summary>
		/// Can return several curves, because one face may give more than one section curve.
		/// </summary>
		ICollection<ISectionCurve> GetSectionCurves(INominalFace face);

		/// <summary>
		/// Returns only the bare trimmed geometry; GetSectionCurve returns the full ISectionCurve
		/// for the same key.
		/// </summary>
		ITrimmedCurve GetSingleSectionCurve(FaceAndIndex index);

		ISectionCurve GetSectionCurve(FaceAndIndex index);

		bool SectionCurveExists(ISectionCurve curve);
	}
}
#pragma warning restore 1591

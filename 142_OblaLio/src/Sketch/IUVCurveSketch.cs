#pragma warning disable 1591

namespace OblaLio.Sketch
{
	using Core;
	using Collections;
	using Geometry;

#pragma warning disable 434, 108

	/// <summary>
	/// A curve container on a nominal face, whose curves are found by a Pair of UorV and an int
	/// index.
	/// </summary>
	public interface IUVCurveSketch : ISketchCurveContainer, IHasMoniker<IUVCurveSketch>
	{
		INominalFace Face { get; }
		INominalFace Parent { get; set; }
		/// <summary>
		/// Returns false when the two curves have no common point; point holds the result only when
		/// it returns true.
		/// </summary>
		bool TryGetCommonPoint(IUVSketchCurve curve1, IUVSketchCurve curve2, out Point3D point);
		/// <summary>
		/// Takes the same Pair key that IUVSketchCurve exposes as its implicit eval index.
		/// </summary>
		IUVSketchCurve GetUVCurve(Pair<UorV, int> index);
		/// <summary>
		/// Returns only the trimmed geometry for the key.
		/// </summary>
		ITrimmedCurve GetUVTrimmedCurve(Pair<UorV, int> index);
		bool IsUVCurveOnSurface(Pair<UorV, int> index);
	}
}
#pragma warning restore 1591

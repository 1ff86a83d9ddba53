/*
 * Settable size and angle for an annotation block. SetLocation takes a UV position together with
 * the LocationPoint it anchors, and GetLocation returns the UV point for any LocationPoint.
 */
using OblaLio.Api.V13.Geometry;

namespace OblaLio.Api.V13;

public interface IBlockAnnotation
{
	double Width { get; set; }

	double Height { get; set; }

	LocationPoint AnchorPoint { get; set; }

	double Angle { get; set; }

	PointUV GetLocation(LocationPoint locationPoint);

	void SetLocation(PointUV anchorLocation, LocationPoint anchorPoint);
}

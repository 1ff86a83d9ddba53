/*
 * Read-only data for drawing a location annotation: an anchor point, a direction, whether the
 * arrow is flipped, a colour and a display type.
 */
using System.Drawing;
using OblaLio.Geometry;
using OblaLio.Properties;

namespace OblaLio
{
	public interface ILocationDisplayInfo
	{
		Point3D Anchor { get; }

		Direction Direction { get; }

		bool IsArrowFlipped { get; }

		Color AnnotationColor { get; }

		AnnotationDisplayType DisplayType { get; }
	}
}

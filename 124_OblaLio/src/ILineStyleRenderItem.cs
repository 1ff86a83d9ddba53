/*
 * Produces line-style rendering as nested collections of point arrays. It offers an IsValid flag
 * and a requestFast switch.
 */
using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Properties;

namespace OblaLio
{
	public interface ILineStyleRenderItem
	{
		bool IsValid { get; }

		ICollection<ICollection<Point3D[]>> GetRendering(bool requestFast);
	}
}

using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio
{
    /// <summary>
    /// The shorter form of <see cref="ILineStyle.GetLineChains"/> that 087 ObjectLineStyleData calls.
    /// </summary>
    public static class LineStyleExtensions
    {
        /// <summary>
        /// The chains of a polyline drawn with its line weight: a closed polyline ends its dashes as a
        /// closed dash pattern does, an open one ends them normally.
        /// </summary>
        public static ICollection<ICollection<Point3D[]>> GetLineChains(this ILineStyle lineStyle, Direction dirZ, Point3D[] polyline, bool closed, double lineWeight, double trimBack, double? secondaryLineWeight)
        {
            return lineStyle.GetLineChains(dirZ, polyline, true, lineWeight, trimBack, secondaryLineWeight,
                closed ? DashedLineEndType.Closed : DashedLineEndType.Normal, null);
        }
    }
}

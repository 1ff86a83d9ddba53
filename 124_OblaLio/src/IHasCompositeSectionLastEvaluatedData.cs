/*
 * Settable snapshot of the last evaluation of a composite section: plane, arrow view orientation,
 * valid segment point pairs and intersections.
 */
using OblaLio.Collections;
using OblaLio.Geometry;
namespace OblaLio{
    public partial interface IHasCompositeSectionLastEvaluatedData {
        
        IPlane LastEvaluatedPlane { get; set; }
        Matrix LastEvaluatedArrowViewOrientation { get; set; }
        /// <summary>
        /// Array entries are nullable, so a position can hold no point pair.
        /// </summary>
        Pair<Point3D, Point3D>?[] LastEvaluatedValidSegmentPoints { get; set; }
        double?[] LastEvaluatedValidIntersections { get; set; }
    }
}

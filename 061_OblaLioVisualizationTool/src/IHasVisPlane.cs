/*
 * Gives implementers a gettable and settable Frame, an IFrame from OblaLio.Geometry.
 */
using OblaLio.Geometry;

namespace OblaLio.VisualizationTool {
    public interface IHasVisPlane {
        IFrame Frame { get; set; }
    }
}

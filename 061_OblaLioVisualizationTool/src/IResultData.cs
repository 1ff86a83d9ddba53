/*
 * Extends the shared tool data with the settings of a result display, kept as plain values and
 * enums.
 */
using OblaLio.Geometry;

namespace OblaLio.VisualizationTool {
    public interface IResultData : IVisualizationToolData {
        //results vis
        int ResultType { get; set; }

        bool CutPlaneOn { get; set; }

        /// <summary>
        /// RenderMethod also takes the voxel methods, numbered from 14 up in ResultsRenderMethod.
        /// </summary>
        ResultsRenderMethod RenderMethod { get; set; }

        /// <summary>
        /// Magnitude and ScComponentTypeMaximum are aliases of SUM, so all three store the same
        /// value.
        /// </summary>
        ScComponentType Component { get; set; }

        bool ShowMaxMin { get; set; }

        double CompositeBandwidth { get; set; }

        double CompositeCenter { get; set; }

        double Isovalue { get; set; }

        int ModalSet { get; set; }
    }
}

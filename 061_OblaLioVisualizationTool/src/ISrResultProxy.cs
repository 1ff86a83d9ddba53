/*
 * Declares the result proxy's settings, mirroring IResultData's members, plus
 * EnsureSrPlaneLocation and a ray-caster mode.
 */
namespace OblaLio.VisualizationTool {
    public interface ISrResultProxy : IVisualizationToolProxy, System.IDisposable {
        int ResultType { get; set; }

        bool CutPlaneOn { get; set; }

        ResultsRenderMethod RenderMethod { get; set; }

        ScComponentType Component { get; set; }

        bool ShowMaxMin { get; set; }

        double CompositeBandwidth { get; set; }

        double CompositeCenter { get; set; }

        double Isovalue { get; set; }

        int ModalSet { get; set; }

        void EnsureSrPlaneLocation();

        /// <summary>
        /// RayCasterMode aliases share values, so ApolloOnly and CPU read back as Uniform, and
        /// Hybrid as UniformFacetedHybrid.
        /// </summary>
        RayCasterMode RayCasterMode { get; set; }
    }
}

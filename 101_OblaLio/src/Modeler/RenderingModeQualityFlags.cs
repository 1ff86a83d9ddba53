using System;

namespace OblaLio.Modeler
{
    [Flags]
    public enum RenderingModeQualityFlags
    {
        /// <summary>
        /// Zero value: HasFlag(PreciseRendering) is always true, so test for it by equality with
        /// zero.
        /// </summary>
        PreciseRendering = 0,
        EdgesAsPolylines = 0x000001,
        AnalyticSilhouettesAsPolylines = 0x000002,
        NumericalSilhouettesAsPolylines = 0x000004,
        /// <summary>
        /// Also 0, so export defaults to precise rendering with no polyline flags set.
        /// </summary>
        DefaltExportRenderingOptions = 0,

        /// <summary>
        /// Equals 4, so only numerical silhouettes are drawn as polylines by default.
        /// </summary>
        DefaultRenderingOptions = NumericalSilhouettesAsPolylines,
        None = PreciseRendering,
        Default = DefaultRenderingOptions,
        /// <summary>
        /// A fixed number of passes for 2D (drawing) rendering (the next bit).
        /// </summary>
        FixedPassCount2D = 0x000008,
        /// <summary>
        /// The quality a scene's hidden-line and post-processing contexts are brought up to before it
        /// draws from them (the next bit).
        /// </summary>
        Touch = 0x000010
    }
}

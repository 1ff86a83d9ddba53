using OblaLio.Geometry;

namespace OblaLio.VisualizationTool {
    /// <summary>
    /// Unlike IResultData, the render choice here is made through DisplayMode and ColorMode.
    /// </summary>
    public interface ISrResult :
        IVisualizationTool,
        System.IDisposable,
        IHasVisPlane {
        int ResultType { get; set; }

        bool CutPlaneOn { get; set; }

        /// <summary>
        /// Surface object's display mode. 0 is Render, 
        /// 1 is wireframe, 2 is hidden line.
        /// </summary>
        int DisplayMode { get; set; }

        /// <summary>
        /// the color method of the result on the Surface object
        /// </summary>
        DisplayColorMode ColorMode { get; set; }

        /// <summary>
        /// Applies the current cut plane settings to the displayed slice.
        /// </summary>
        void SetSlicePlaneDisplay();

        ScComponentType Component { get; set; }

        bool ShowMaxMin { get; set; }

        double CompositeBandwidth { get; set; }

        double CompositeCenter { get; set; }

        double Isovalue { get; set; }

        int ModalSet { get; set; }

        double PercentVoxel { get; set; }

        RayCasterMode RayCasterMode { get; set; }
    }
}

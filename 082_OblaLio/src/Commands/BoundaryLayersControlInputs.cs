using BriveVik.MeshModeler;

namespace OblaLio.Commands
{
    /// <summary>
    /// The inputs of a boundary layers (inflation) control, as the boundary layer scripts pass them to
    /// AmiCreateBoundaryLayersControlCommand. A value type: copies are independent.
    /// </summary>
    public struct BoundaryLayersControlInputs
    {
        /// <summary>
        /// How the layers are sized: total thickness, first layer thickness, smooth transition, first or last
        /// aspect ratio.
        /// </summary>
        public InflationOptions InflationOptions;

        public int NumLayers;

        public int MaxLayers;

        public double FirstLayerHeight;

        public double FirstAspectRatio;

        public double InflationGrowthRate;

        public double TransitionRatio;

        public double MaxThickness;

        public double AspectRatio;
    }
}

namespace OblaLio
{
    /// <summary>
    /// Every field is nullable, so null means "leave this option unchanged" rather than zero; a
    /// struct default has every option unset.
    /// </summary>
    public struct AmiAddModifyMeshOptions
    {
        public ElementShapeType? SolidElementShape;
        public ElementShapeType? SurfaceElementShape;
        public BlockingDecompositionType? BlockingType;
        public double? ElementSize;
        public double? DefeatureSize;
        public double? ConnectTolerance;
        public double? GrowthRate;
        public SizeFunctionType? SizeFunctionType;
        public double? CurvatureMinimumSize;
        public double? CurvatureNormalAngle;
        public double? ProximityMinimumSize;
        /// <summary>
        /// An int here, whereas IMelmedexMeshSettingsParameters uses uint? for the same setting;
        /// convert with care so negative values are not passed across.
        /// </summary>
        public int? NumberOfCellsAcrossGap;
        public ProximitySizeFunctionSourcesType? ProximitySizeFunctionSources;
        public MidsideNodesType? MidsideNodes;
        public double? Thickness;
        public int? SweepNumDivisions;
    }
}

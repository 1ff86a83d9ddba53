using System;
using System.Collections.Generic;
using Apollo;
using UnitsNet;
using OblaLio;
using OblaLio.VisualizationTool;
using OblaLio.Geometry;

namespace OblaLio
{
    public interface ISrResultDataDef : ISrVisualizationToolDataDef, IDefinition, System.ICloneable
    {
        int ResultType { get; set; }
        bool CutPlaneOn { get; set; }
        /// <summary>
        /// Stored through ExtensibleEnum, so persisted data depends on the numeric values of
        /// ResultsRenderMethod.
        /// </summary>
        ExtensibleEnum<OblaLio.VisualizationTool.ResultsRenderMethod> RenderMethod { get; set; }
        ExtensibleEnum<OblaLio.VisualizationTool.ScComponentType> Component { get; set; }
        bool ShowMaxMin { get; set; }
        double CompositeBandwidth { get; set; }
        double CompositeCenter { get; set; }
        double Isovalue { get; set; }
        int ModalSet { get; set; }
        /// <summary>
        /// Keyed by an int, which is read-only here; callers change entries in place rather than
        /// replacing the dictionary.
        /// </summary>
        IDictionary<int, StoredLegendSettings> LegendSettings { get; }
    }

    /// <summary>
    /// Values 0..2 match axis order X, Y, Z; SUM is 3 and sits outside that range.
    /// </summary>
    public enum ScComponentType
    {
        X = 0,
        Y = 1,
        Z = 2,
        SUM = 3,
        // The result proxy's spelling of SUM: the magnitude of the components.
        Magnitude = SUM,
        // The results option mapping's spellings (as the visualization tool's enum has them).
        ScComponentTypeMaximum = SUM,
        ScComponentTypeX = X,
        ScComponentTypeY = Y,
        ScComponentTypeZ = Z
    }

    // Do not change this order.
    [Serializable()]
    public enum ResultsRenderMethod
    {
        Surface = 0,
        IsoSurface,
        Composite,
        CompositeSurface,
        IsoSurfSurf,
        MIP,
        SphereCut,
        PlaneCut,
        InverseSurface,
        Compare,
        Morph,
        None,
        PlaneOnly,
        Minip,

        // Spellings the special results module and results manager use: the continuous surface,
        // the iso surface, the composite, the inverse surface and the maximum and minimum
        // intensity projections of the volume.
        SR_VIS_RENDER_CONT_SURFACE = Surface,
        SR_VIS_RENDER_COMPOSITE = Composite,
        SR_VIS_RENDER_INVSURFACE = InverseSurface,
        SR_VIS_RENDER_ISOSURFACE = IsoSurface,
        SR_VIS_RENDER_MIP_VOLUME = MIP,
        SR_VIS_RENDER_MINIP_VOLUME = Minip,
        Continuous = Surface,
        ISO = IsoSurface,
        // The voxel results' spellings (the rendering methods the module offers): the volume is the composite,
        // the maximum projection the MIP, the clipping plane the plane cut; the difference colouring is the display's density difference (14, after Minip there); the voxel iso surface, vectors,
        // edges, points, points and edges, the slice and feature detection are new, appended.
        Volume = Composite,
        MaxProjection = MIP,
        ClippingPlane = PlaneCut,
        Isosurface = IsoSurface,
        VoxelIso = 15,
        Vectors = 16,
        DiffMagnitudeColor = 14,
        Edges = 17,
        Points = 18,
        PointsAndEdges = 19,
        Slice = 20,
        FeatureDetection = 21,
    };

    [Flags]
    public enum SrSolutionType
    {
        /// <summary>
        /// Undefined is zero, so testing HasFlag(Undefined) is always true; compare with equality
        /// instead.
        /// </summary>
        Undefined = 0x00,
        StructuralSolutionType = 0x01,
        ThermalSolutionType = 0x02,
        ModalSolutionType = 0x04,
        FluidSolutionType = 0x08,
        /// <summary>
        /// ElectricSolutionType is 0x80, not the next free bit 0x10, so values are bit masks and
        /// not a dense sequence; a solution can combine types, e.g. Structural | Thermal is 0x03.
        /// </summary>
        ElectricSolutionType = 0x80,
        NonLinearStructural = 0x100,
        NonLinearThermal = 0x200,
        TopologyOptimization = 0x400,
        TopologyOptimizationVolumeOnly = 0x800,
        AdditiveOptimization = 0x1000,
        CoupledFluid = 0x2000,
        Fatigue = 0x4000,
        EMag = 0x8000,
        // The transient (time-dependent) fluid solution the results module filters time-averaged results for; the next bit.
        Transient = 0x10000,
    }

    public enum SrTimeIntegrationType
    {
        /// <summary>
        /// Values are explicit and out of declaration order; Undefined is -1, so a
        /// default-initialized field reads as Static (0), not Undefined.
        /// </summary>
        Transient = 1,
        Static = 0,
        Undefined = -1,

        /// <summary>
        /// The solution settings' spelling of Static: a steady (not time-dependent) solution, as
        /// against Transient.
        /// </summary>
        Steady = Static,
    }
}

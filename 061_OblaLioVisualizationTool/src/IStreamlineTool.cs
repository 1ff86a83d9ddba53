using OblaLio.Geometry;
using System.Collections.Generic;
using System.Numerics;

namespace OblaLio.VisualizationTool {
    /// <summary>
    /// The scale along each axis maps onto the radii in the streamline data and proxy.
    /// </summary>
    public interface IStreamlineTool :
        IVisualizationTool,
        System.IDisposable,
        IVisualizationAnimatable,
        IHasVisPlane {

        /// <summary>
        /// Temporal length of a streamline segment.
        /// </summary>
        float DeltaT { get; set; }

        /// <summary>
        /// Max length of a streamline.
        /// The length of a streamline cannot exceed this Length
        /// </summary>
        float Length { get; set; }

        /// <summary>
        /// Width of a streamline.
        /// </summary>
        float Width { get; set; }

        /// <summary>
        /// The length a streamline recedes from its emitter.
        /// </summary>
        float TailLength { get; set; }

        /// <summary>
        /// Determines whether or not streamlines will flow backward (negative) or forward (positive)
        /// </summary>
        bool Reverse { get; set; }

        /// <summary>
        /// Scale of the tool along X axis
        /// </summary>
        float ScaleX { get; set; }

        /// <summary>
        /// Scale of the tool along Y axis
        /// </summary>
        float ScaleY { get; set; }

        /// <summary>
        /// Determines whether or not to draw arrows at the end of each streamline.
        /// </summary>
        bool DrawArrows { get; set; }

        /// <summary>
        /// Exports this streamline tool to a SimLab dataset textfile at the given file path.
        /// </summary>
        /// <param name="fileName">Full path name of the file to export.</param>
        /// <returns>True if the file was written successfully.</returns>
        bool Export(string fileName);

        #region Advanced Parameters

        /// <summary>
        /// Caps the integration steps of each streamline together with Length.
        /// </summary>
        int MaxSteps { get; set; }
        /// <summary>
        /// Number of seeds emitted across the seeding region.
        /// </summary>
        int SeedCount { get; set; }

        StreamlineToolSeedingRegionShape SeedingRegionShape { get; set; }

        /// <summary>
        /// For the streamline tool with StreamlineToolSeedingRegionShape.Custom.
        /// A readonly collection of points that represent where the streams will emit from.
        /// 
        /// Doing anything to this collection after it has been set will have no affect on the tool.
        /// </summary>
        IEnumerable<Vector3> SeedCoordinates { set; }

        /// <summary>
        /// Float here; the data and proxy store the same value as double.
        /// </summary>
        float AnimationSpeed { get; set; }

        /// <summary>
        /// When true, seeds keep being emitted at each Interval.
        /// </summary>
        bool Continuous { get; set; }

        /// <summary>
        /// Time between emissions when Continuous is on.
        /// </summary>
        float Interval { get; set; }

        StreamlineToolCullingMode CullingMode { get; set; }

        /// <summary>
        /// used with StreamlineToolCullingMode to cull seeds based on value.
        /// if MinCulling is -FLT_MAX, no culling using this parameter.
        /// </summary>
        float MinCulling { get; set; }

        /// <summary>
        /// Used with StreamlineToolCullingMode to cull seeds based on value. if MaxCulling is
        /// FLT_MAX, no culling using this parameter.
        /// </summary>
        float MaxCulling { get; set; }

        #endregion
    }
}

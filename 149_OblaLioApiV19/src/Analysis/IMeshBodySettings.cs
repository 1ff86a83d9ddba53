using System.Collections.Generic;
using ScriptFoundation.Source;

namespace OblaLio.Api.V19.Analysis
{
    /// <summary>
    /// Per-body mesh settings. Nullable properties mean unset; Apply commits the settings.
    /// </summary>
    public interface IMeshBodySettings : IDocObject
    {
        [ScriptIntellisenseUsage(UsageFilter.Scripting)]
        Moniker<IMeshBodySettings> Moniker { get; }

        MeshBodySettings Master { get; }
        [ScriptIntellisenseUsage(UsageFilter.Scripting)]
        IMeshBodySettings Original { get; }

        [ScriptIntellisenseUsage(UsageFilter.Scripting)]
        IMeshBodySettings GetOccurrence(IList<Instance> pathToMaster);
        [ScriptIntellisenseUsage(UsageFilter.Scripting)]
        IMeshBodySettings GetOccurrence(Instance instance);
        [ScriptIntellisenseUsage(UsageFilter.Scripting)]
        IMeshBodySettings GetOccurrence(IDocObject companionOcc);

        IPart Parent { get; }

        #region Global Properties
        /// <summary>
        /// Separate shapes apply to surface and volume elements.
        /// </summary>
        ElementShape? FaceElementShape { get; set; }

        ElementShape? SolidElementShape { get; set;}

        double? ElementSize { get; set; }

        double? DefeaturingTolerance { get; set; }

        /// <summary>
        /// Rate at which element size increases away from small features.
        /// </summary>
        double? GrowthRate { get; set; }

        /// <summary>
        /// Which sizing driver is used. The curvature and proximity values below apply to the
        /// matching function.
        /// </summary>
        Analysis.SizeFunction? SizeFunction { get; set; }

        double? CurvatureMinimumSize { get; set; }

        double? CurvatureNormalAngle { get; set; }

        double? ProximityMinimumSize { get; set; }

        /// <summary>
        /// HoleRemovalTolerance applies only when this is true.
        /// </summary>
        bool? RemoveSmallHoles { get; set; }

        double? HoleRemovalTolerance { get; set; }

        // Used to keep new edge split points aligned with the rest of a sweep section
        bool? ForceStraightEdgeSides { get; set; }

        ProximitySizeFunctionSources ProximitySizeFunctionSources { get; set; }

        ProximityDirection ProximityDirection { get; set; }

        MeshBasedDefeaturing MeshBasedDefeaturing { get; set; }

        MidsideNodes MidsideNodes { get; set; }

        PatchConformingTriangleSurfaceMesher PatchConformingTriangleSurfaceMesher { get; set; }

        /// <summary>
        /// Method used to split the body into blocks for hex meshing.
        /// </summary>
        BlockingDecomposition BlockingDecomposition { get; set; }

        // Stored internally as uint, but more intuitive for the script
        uint? NumberOfCellsAcrossGap { get; set; }

        // Set as a percentage (of diagonal bounding box length) to determine tolerance to connect one BHMesh with others in OblaLio
        // Range is 0-1, not validated right now
        double? ConnectTolerance { get; set;}

        #endregion

        /// <summary>
        /// The bodies these settings apply to.
        /// </summary>
        ICollection<IDesignBody> Bodies { get; }

        /// <summary>
        /// Pushes the current property values onto the mesh.
        /// </summary>
        void Apply();

        #region Sweep Properties
        ICollection<IDesignFace> SweepSourceFaces { get; }

        /// <summary>
        /// Takes general document objects; Faces are read back through SweepSourceFaces.
        /// </summary>
        void SetSweepSourceFaces(ICollection<IDocObject> selectedFaces);
        #endregion
    }
}

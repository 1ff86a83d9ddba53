using System;

namespace OblaLio.Geometry
{
    /// <summary>
    /// How finely bodies are faceted: either a quality level (<see cref="MinimumTessellationQuality"/>
    /// to <see cref="MaximumTessellationQuality"/>), or explicit deviations, for which the level
    /// is -1. The level one past the maximum is <see cref="CustomTessellationQuality"/>, which
    /// takes the user's custom deviations.
    /// </summary>
    [Serializable]
    public sealed class TessellationInfo
    {
        /// <summary>
        /// The quality level lists start at 1.
        /// </summary>
        public const int MinimumTessellationQuality = 1;

        /// <summary>
        /// The finest level: <see cref="PolylineAccuracy"/> takes no level above 10.
        /// </summary>
        public const int MaximumTessellationQuality = 10;

        /// <summary>
        /// The level that stands for the user's custom deviations, one past the finest level.
        /// </summary>
        public const int CustomTessellationQuality = MaximumTessellationQuality + 1;

        /// <summary>
        /// The level an unset (0) quality takes, as <see cref="PolylineAccuracy"/> does.
        /// </summary>
        public const int DefaultTessellationQuality = 3;

        /// <summary>
        /// The custom surface deviation, set from the user's options.
        /// </summary>
        public static double CustomSurfaceDeviation { get; set; }

        public static double CustomNormalDeviation { get; set; }

        public static double CustomMaxEdgeLength { get; set; }

        /// <summary>
        /// The faceting table set to override the modeler's own, or null when none is.
        /// </summary>
        public static IModelerTessellationInfo GetOverrideModelerTessellationInfo(ModelerImplementation modeler)
        {
            switch (modeler)
            {
                case ModelerImplementation.Parasolid:
                    return ParasolidTessellationInfo.OverrideModelerTessellationInfo;
                case ModelerImplementation.Acis:
                    return AcisTessellationInfo.OverrideModelerTessellationInfo;
                default:
                    return null;
            }
        }

        /// <summary>
        /// The faceting table the modeler uses: the override when one is set, else its default;
        /// null for a modeler without a table.
        /// </summary>
        public static IModelerTessellationInfo GetCurrentModelerTessellationInfo(ModelerImplementation modeler)
        {
            switch (modeler)
            {
                case ModelerImplementation.Parasolid:
                    return ParasolidTessellationInfo.CurrentModelerTessellationInfo;
                case ModelerImplementation.Acis:
                    return AcisTessellationInfo.CurrentModelerTessellationInfo;
                default:
                    return null;
            }
        }

        public TessellationInfo(int tessellationQuality, bool useMultipleThreads)
        {
            TessellationQuality = tessellationQuality;
            UseMultipleThreads = useMultipleThreads;
        }

        public TessellationInfo(double surfaceDeviation, double angleDeviationDegrees, double aspectRatio, double maximumEdgeLength)
            : this(surfaceDeviation, angleDeviationDegrees, aspectRatio, maximumEdgeLength, false)
        {
        }

        /// <summary>
        /// Faceting by explicit deviations; the quality level is -1.
        /// </summary>
        public TessellationInfo(double surfaceDeviation, double angleDeviationDegrees, double aspectRatio, double maximumEdgeLength, bool useMultipleThreads)
        {
            TessellationQuality = -1;
            SurfaceDeviation = surfaceDeviation;
            AngleDeviationDegrees = angleDeviationDegrees;
            AspectRatio = aspectRatio;
            MaximumEdgeLength = maximumEdgeLength;
            UseMultipleThreads = useMultipleThreads;
        }

        /// <summary>
        /// The quality level, or -1 when the deviations are given explicitly.
        /// </summary>
        public int TessellationQuality { get; set; }

        public double SurfaceDeviation { get; set; }

        public double AngleDeviationDegrees { get; set; }

        public double AspectRatio { get; set; }

        public double MaximumEdgeLength { get; set; }

        public double MinimumEdgeLength { get; set; }

        public bool UseMultipleThreads { get; set; }

        public bool NeedDegenerateTriangles { get; set; }

        public bool NoPolesOnSphere { get; set; }

        /// <summary>
        /// Set when a face that fails to facet is to come back as a face without facets rather than fail the
        /// faceting (the API's tessellation options set it).
        /// </summary>
        public bool ReturnEmptyErrorFaces { get; set; }

        /// <summary>
        /// The diameter of the body being faceted, set by the display that asks for the facets.
        /// </summary>
        public double BodyDiameter { get; set; }

        /// <summary>
        /// The task that counts faceting progress, face by face; null for none.
        /// </summary>
        public IProgressTrackerTask ProgressTracker { get; set; }

        public string ProgressTrackerText { get; set; }
    }
}

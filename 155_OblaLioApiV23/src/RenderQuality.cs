using OblaLio.Geometry;
using System;
using OblaLio.UserInterface;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Describes the desired tessellation quality
    /// </summary>
    [Serializable]
    public struct RenderQuality
    {
        /// <summary>
        /// Gets the tessellation quality level
        /// </summary>
        public int Quality { get; private set; }

        /// <summary>
        /// Gets a custom surface tol when Quality is less than zero
        /// </summary>
        public double? CustomSurfaceTolerance { get; private set; }

        /// <summary>
        /// Gets a custom normal tol when Quality is less than zero
        /// </summary>
        public double? CustomNormalTolerance { get; private set; }

        /// <summary>
        /// Gets a custom maximum edge length when Quality is less than zero
        /// </summary>
        public double? CustomMaxEdgeLength { get; private set; }

        /// <summary>
        /// true if the quality setting is custom and uses the CustomSurfaceTolerance, CustomNormalTolerance and CustomMaxEdgeLength properties.
        /// </summary>
        public bool IsCustom => IsCustomInternal(Quality);

        /// <summary>
        /// Copies the user's tessellation settings; the custom tolerances are taken only when the
        /// stored level is the custom marker.
        /// </summary>
        internal RenderQuality( UserSettings settings )
        {
            Quality = settings.TessellationQuality;
            if( IsCustomInternal( Quality ) )
            {
                CustomSurfaceTolerance = settings.CustomTessSurfaceTol;
                CustomNormalTolerance = settings.CustomTessNormalTol;
                CustomMaxEdgeLength = settings.CustomTessMaxEdgeLength;
            }
            else
            {
                CustomSurfaceTolerance = null;
                CustomNormalTolerance = null;
                CustomMaxEdgeLength = null;
            }
        }

        /// <summary>
        /// Same rule as the settings constructor: custom values are kept only for the custom level,
        /// otherwise all three are null.
        /// </summary>
        internal RenderQuality( int quality, CustomTessQuality customQuality )
        {
            Quality = quality;
            if( IsCustomInternal( Quality ) )
            {
                CustomSurfaceTolerance = customQuality.SurfaceTol;
                CustomNormalTolerance = customQuality.NormalTol;
                CustomMaxEdgeLength = customQuality.MaxEdgeLength;
            }
            else
            {
                CustomSurfaceTolerance = null;
                CustomNormalTolerance = null;
                CustomMaxEdgeLength = null;
            }
        }

        /// <summary>
        /// Initializes a new instance of the RenderQuality struct using predefined values.
        /// </summary>
        /// <param name="quality">A number from 1-10, where larger numbers noramlly result in smaller and more efficient triangles.  1-5 are also LDM quality levels.</param>
        public RenderQuality( int quality )
        {
            // Public presets are limited to 1 through 10; the custom level can only be reached
            // through the three-tolerance constructor.
            if( quality < 1 || quality > 10 )
                throw new ArgumentOutOfRangeException( "quality", "quality must be in the range 1 to 10" );

            Quality = quality;
            CustomSurfaceTolerance = null;
            CustomNormalTolerance = null;
            CustomMaxEdgeLength = null;
        }

        /// <summary>
        /// Initializes a new instance of the RenderQuality struct using custom quality.
        /// </summary>
        /// <param name="surfaceTolerance">The maximum deviation from surface to mesh.</param>
        /// <param name="normalTolerance">The maximum angle difference between neighbors.</param>
        /// <param name="maxEdgeLength">The length of the longest edge.</param>
        public RenderQuality( double surfaceTolerance, double normalTolerance, double maxEdgeLength )
        {
            Quality = TessellationInfo.CustomTessellationQuality;
            CustomSurfaceTolerance = surfaceTolerance;
            CustomNormalTolerance = normalTolerance;
            CustomMaxEdgeLength = maxEdgeLength;
        }

        /// <summary>
        /// Custom means exactly the TessellationInfo custom marker value, not any negative number.
        /// </summary>
        private static bool IsCustomInternal( int quality )
        {
            return quality == TessellationInfo.CustomTessellationQuality;
        }
    }
}

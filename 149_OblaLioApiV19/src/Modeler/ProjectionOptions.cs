/*
 * Holds the options for a projection: an extent and two curve flags, set only through constructors
 * because the setters are private. Each constructor sets only what it takes and leaves the rest at
 * their defaults, which Default keeps throughout.
 */
using System;

namespace OblaLio.Api.V19.Modeler
{
    [Serializable]
    public class ProjectionOptions
    {
        public ProjectionExtent Extent { get; private set; }

        public bool WrapCurves { get; private set; }

        public bool ExtendCurves { get; private set; }

        public ProjectionOptions() { }

        public ProjectionOptions(ProjectionExtent extent, bool extendCurves)
        {
            Extent = extent;
            ExtendCurves = extendCurves;
        }

        /// <summary>
        /// Extent stays at the enum's default value here.
        /// </summary>
        public ProjectionOptions(bool wrapCurves)
        {
            WrapCurves = wrapCurves;
        }

        public ProjectionOptions(ProjectionExtent extent, bool extendCurves, bool wrapCurves)
        {
            Extent = extent;
            ExtendCurves = extendCurves;
            WrapCurves = wrapCurves;
        }

        public static readonly ProjectionOptions Default = new ProjectionOptions();
    }
}

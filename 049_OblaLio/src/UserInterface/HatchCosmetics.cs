using System;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Hatch values recorded for one cut body: whether the body is left out of the section,
    /// whether its solid hatch lines are ignored, and the hatch angle, spacing and phase.
    /// </summary>
    [Serializable]
    public class HatchCosmetics : IHatchCosmetics
    {
        private readonly bool exclude;
        private readonly bool ignoreHatchLines;
        private readonly double angle;
        private readonly double spacing;
        private readonly double phase;

        public HatchCosmetics(bool exclude, bool ignoreHatchLines, double angle, double spacing, double phase)
        {
            this.exclude = exclude;
            this.ignoreHatchLines = ignoreHatchLines;
            this.angle = angle;
            this.spacing = spacing;
            this.phase = phase;
        }

        public bool Exclude { get { return exclude; } }
        public bool IgnoreHatchLines { get { return ignoreHatchLines; } }
        public double Angle { get { return angle; } }
        public double Spacing { get { return spacing; } }
        public double Phase { get { return phase; } }

        /// <summary>
        /// A body without recorded cosmetics (null) is not excluded.
        /// </summary>
        public static bool IsExcluded(IHatchCosmetics cosmetics)
        {
            return cosmetics != null && cosmetics.Exclude;
        }
    }
}

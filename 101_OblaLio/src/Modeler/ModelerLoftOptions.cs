/*
 * Holds the settings for a loft as independent auto-properties, all false or zero on a new
 * instance, except Lofting, which is derived as the inverse of Skinning.
 */
namespace OblaLio.Modeler
{
    public class ModelerLoftOptions
    {
        public bool Skinning { get; set; }
        public bool RuledSegments { get; set; }
        public bool Periodic { get; set; }
        /// <summary>
        /// It is read-only and computed on each read, so setting Skinning to true makes Lofting
        /// false and both can never be true at once.
        /// </summary>
        public bool Lofting { get { return !this.Skinning; } }
        public bool NoTwist { get; set; }
        public bool MatchVertices { get; set; }
        public bool Perpendicular { get; set; }
        public bool MergeWireCoedges { get; set; }
        public bool VirtualGuides { get; set; }
        public bool Simplify { get; set; }
        public bool Closed { get; set; }
        public bool Solid { get; set; }
        public bool CheckSelfInt { get; set; }
        public bool ReparameterizesProfilesToArcLength { get; set; }
        public bool BuildMappingIfNoGiven { get; set; }
        public bool RotationalSegments { get; set; }
        public bool ClockIt { get; set; }
        public bool SheetMetalBlend { get; set; }
        public bool NormalToCenterline { get; set; }
        /// <summary>
        /// This is the only numeric setting; it starts at 0 and the class puts no range on it.
        /// </summary>
        public double GuideTolerance { get; set; }
        public bool OptimizeTolerance { get; set; }
        public bool TightSurfaceTolerance { get; set; }
    }
}

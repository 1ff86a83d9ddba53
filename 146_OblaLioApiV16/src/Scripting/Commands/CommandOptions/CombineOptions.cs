namespace OblaLio.Api.V16.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Contains options for use with tools in the Combine command.
    /// </summary>
    public abstract class CombineOptions
    {
        /// <summary>
        /// Specifies whether intersecting bodies should be extended before intersection to produce solid regions.
        /// </summary>
        public bool ExtendIntersections { get; set; }
    }

    /// <summary>
    /// Contains options for use with Make Solids.
    /// </summary>
    public class MakeSolidsOptions : CombineOptions
    {
        /// <summary>
        /// Specifies whether cutter bodies should be kept after intersection.
        /// </summary>
        public bool KeepCutter { get; set; }

        /// <summary>
        /// Specifies whether all valid solid regions should be returned.
        /// </summary>
        public bool MakeAllRegions { get; set; }

        /// <summary>
        /// Create an instance of MakeSolidsOptions.
        /// </summary>
        public MakeSolidsOptions()
        {
            // KeepCutter defaults to true; MakeAllRegions and ExtendIntersections keep the bool
            // default of false.
            KeepCutter = true;
        }
    }

    /// <summary>
    /// Contains options for use with Make Curves.
    /// </summary>
    public class MakeCurvesOptions : CombineOptions
    {
        /// <summary>
        /// Specifies whether edges should be imprinted without splitting existing edges when a curve intersects a non-planar edge.
        /// </summary>
        public bool ImprintAsEdges { get; set; }

        /// <summary>
        /// Create an instance of MakeCurvesOptions.
        /// </summary>
        public MakeCurvesOptions()
        {
            // Curves are imprinted by splitting edges unless the caller sets this.
            ImprintAsEdges = false;
        }
    }
}

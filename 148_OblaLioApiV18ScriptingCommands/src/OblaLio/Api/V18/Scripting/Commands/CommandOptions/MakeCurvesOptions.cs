namespace OblaLio.Api.V18.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Allows the user to specify whether a mesh face will be critical and whether the mesh curves will be imprinted into the target body or cutting body as edges.   
    /// </summary>
    public class MakeCurvesOptions : CombineOptions
    {
        /// <summary>
        /// Indicates whether curve is imprinted into target body or cutting body as an edge in addition to being returned as a curve.
        /// </summary>
        public bool ImprintAsEdges { get; set; }

        /// <summary>
        /// Returns an instance of MakeCurvesOptions with all default values.
        /// </summary>
        /// <returns>Instance of MakeCurvesOptions class</returns>
        public MakeCurvesOptions()
        {
            // Curves are not imprinted as edges by default. ExtendIntersections from the base
            // class stays false.
            this.ImprintAsEdges = false;
        }
    }
}

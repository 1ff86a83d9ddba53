namespace OblaLio.Api.V18.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Allows the user to specify how the MakeSolids command should fill the holes it produces.   
    /// </summary>
    public class MakeSolidsOptions : CombineOptions
    {
        /// <summary>
        /// Indicates whether the tools body is kept or destroyed when the target body is subtracted from it. 
        /// </summary>
        public bool KeepCutter { get; set; }

        /// <summary>
        /// Returns an instance of MakeSolidsOptions with all default values.
        /// </summary>
        /// <returns>Instance of MakeSolidsOptions class</returns>
        public MakeSolidsOptions()
        {
            // The cutter is kept by default. MakeAllRegions and the inherited ExtendIntersections
            // keep the bool default of false.
            this.KeepCutter = true;
        }

        /// <summary>
        /// Causes MakeSolids to return all intersected regions, even the regions that do not contain the centroid of the target body.
        /// </summary>
        public bool MakeAllRegions { get; set; }
    }
}

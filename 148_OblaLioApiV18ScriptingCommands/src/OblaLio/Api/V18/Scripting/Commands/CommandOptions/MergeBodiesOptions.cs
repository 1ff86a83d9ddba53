namespace OblaLio.Api.V18.Scripting.Commands.CommandOptions
{
    using System.Diagnostics;

    /// <summary>
    /// Settings to use when you merge adjacent MeshBodies.
    /// </summary>
    [DebuggerDisplay("Display = {((object)this).ToString()}")]
    public class MergeBodiesOptions {
        /// <summary>
        /// Should we stop execution on failure?
        /// </summary>
        public bool AbortOnError { get; set; }

        /// <summary>
        /// Should we make the merged body independent or join to other independent geometry?
        /// </summary>
        public bool CanMakeIndependent { get; set; }

        /// <summary>
        /// Create a MergeBodiesOptions.
        /// </summary>
        public MergeBodiesOptions() {
            // By default, a failure stops execution and the merged body may be made independent.
            AbortOnError = true;
            CanMakeIndependent = true;
        }
    }
}

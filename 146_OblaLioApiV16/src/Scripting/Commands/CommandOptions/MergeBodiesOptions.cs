namespace OblaLio.Api.V16.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Options for Geometry tools.
    /// </summary>
    public class MergeBodiesOptions
    {
        /// <summary>
        /// Abort the operation and do not apply any changes if an error occurs.
        /// </summary>
        public bool AbortOnError { get; set; }

        /// <summary>
        /// Allow bodies to be made independent if they already exist in a merged part or an assembly.
        /// </summary>
        public bool CanMakeIndependent { get; set; }

        /// <summary>
        /// Create a new instance of MergeBodiesOptions.
        /// </summary>
        public MergeBodiesOptions()
        {
            // Both options default to true, so errors abort and bodies may be made independent
            // unless the caller clears them.
            AbortOnError = true;
            CanMakeIndependent = true;
        }
    }
}

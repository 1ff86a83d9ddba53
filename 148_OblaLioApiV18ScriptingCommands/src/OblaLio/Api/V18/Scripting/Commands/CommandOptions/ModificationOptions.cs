namespace OblaLio.Api.V18.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Whether a modification keeps mirror, connectivity and offset relationships (as V17's); all
    /// three default to true.
    /// </summary>
    public class ModificationOptions : CommandOptionsBase
    {
        public ModificationOptions()
        {
            MaintainMirrorRelationships = true;
            MaintainConnectivity = true;
            MaintainOffsetRelationships = true;
        }
        /// <summary>
        /// Gets or sets a value indicating whether [maintain mirror relationships].
        /// </summary>
        /// <value>
        /// <c>true</c> if [maintain mirror relationships]; otherwise, <c>false</c>.
        /// </value>
        public bool MaintainMirrorRelationships { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [maintain connectivity].
        /// </summary>
        /// <value>
        /// <c>true</c> if [maintain connectivity]; otherwise, <c>false</c>.
        /// </value>
        public bool MaintainConnectivity { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [maintain offset relationships].
        /// </summary>
        /// <value>
        /// <c>true</c> if [maintain offset relationships]; otherwise, <c>false</c>.
        /// </value>
        public bool MaintainOffsetRelationships { get; set; }
    }
}

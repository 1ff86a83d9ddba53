namespace OblaLio.Api.V16.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Options for modification.
    /// </summary>
    public class ModificationOptions  
    {
        /// <summary>
        /// Constructs ModificationOption object.
        /// </summary>
        public ModificationOptions()
        {
            // All three relationships are kept by default. Derived classes inherit these settings.
            MaintainMirrorRelationships = true;
            MaintainConnectivity = true;
            MaintainOffsetRelationships = true;
        }

        /// <summary>
        /// MaintainMirrorRelationships.
        /// </summary>
        public bool MaintainMirrorRelationships { get; set; }

        /// <summary>
        /// MaintainConnectivity.
        /// </summary>
        public bool MaintainConnectivity { get; set; }

        /// <summary>
        /// MaintainOffsetRelationships.
        /// </summary>
        public bool MaintainOffsetRelationships { get; set; }
    }
}

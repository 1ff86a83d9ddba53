using OblaLio.Scripting;
namespace OblaLio.Api.V23.Scripting.Commands.CommandOptions
{
    /// <summary>
    /// Base options class used to preserve relationship options during geometry operations.
    /// </summary>
    public class ModificationOptions : CommandOptionsBase
    {
        /// <summary>
        /// Provides a value indicating whether to maintain mirror relationships after a modification.
        /// </summary>
        [LocalizedParameter("MaintainMirrorRelationships", "ScriptMaintainMirror")]
        public bool MaintainMirrorRelationships { get; set; }

        /// <summary>
        /// Provides a value indicating whether to maintain connectivity after a modification.
        /// </summary>
        [LocalizedParameter("MaintainConnectivity", "ScriptMaintainConnection")]
        public bool MaintainConnectivity {get; set; }

        /// <summary>
        /// Provides a value indicating whether to maintain offset relationships after a modification.
        /// </summary>
        [LocalizedParameter("MaintainOffsetRelationships", "ScriptMaintainOffset")]
        public bool MaintainOffsetRelationships {get; set; }

        /// <summary>
        /// Provides default settings for the geometry modification options class.
        /// </summary>
        public ModificationOptions()
        {
            // Every relationship is kept by default; derived classes can override these after this
            // base constructor runs.
            MaintainMirrorRelationships = true;
            MaintainConnectivity = true;
            MaintainOffsetRelationships = true;
        }
    }
}

namespace Melmedex.Common.Interop.DSObjectTypes
{
    /// <summary>
    /// Field order and field types set the layout of the struct exchanged with native code, so do
    /// not reorder, retype or insert fields.
    /// </summary>
    public struct DSEmagConditionSequenceInfo
    {
        /// <summary>
        /// Get/Set Type property. Type of Emag Condition 
        /// </summary>
        public DSEmagConditionType eEmagConditionType;

        /// <summary>
        /// Reference Environment-id of External Environment
        /// </summary>
        public uint ulEmagEnvReferenceId;

        /// <summary>
        /// Get/Set HeatValue property. Uniform HeatValue value double
        /// </summary>
        public double dUniformHeatValue;


        /// <summary>
        /// Get/Set EmagEnvironmentTime property. Defines the time on the Mechanical timeline when the sequence should be imported
        /// </summary>
        public double dEmagEnvironmentTime;
    }

    /// <summary>
    /// Uniform is 0, so the default is uniform, not None. None is 2.
    /// </summary>
    public enum DSEmagConditionType
    {
        kEmagConditionUniform,
        kEmagConditionNonUniform,
        kEmagConditionNone
    }
}

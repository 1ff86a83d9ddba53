namespace Apollo.Engine.TopologyOptimization
{
    /// <summary>
    /// Defines a type of optimization that is performed
    /// </summary>
    public enum ObjectiveType
    {
        /// <summary>
        /// An objective has not been set
        /// </summary>
        None,

        /// <summary>
        /// Minimize the design volume (i.e. minimum mass). This method requires a
        /// constraint on the stiffness or frequency of the component.
        /// </summary>
        MinimizeVolume,

        /// <summary>
        /// Maximize the stiffness (i.e. minimize compliance). This method requires a constraint
        /// on the volume of the component.
        /// </summary>
        MaximizeStiffness,

        /// <summary>
        /// Maximize the first resonant (fundamental) frequency of the component. This method
        /// requires a constraint on the volume or stiffness of the component.
        /// </summary>
        MaximizeFrequency
    }
}

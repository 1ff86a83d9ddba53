namespace OblaLio
{
    /// <summary>
    /// An <see cref="IBeamPropertiesDef"/> is the core evaluation concept for the material used to create BeamPropeties in Simulation.
    /// </summary>
    public interface IBeamPropertiesDef : IDefinition
    {
        #region BeamProperties Properties

        /// <summary>
        /// Sets the name of the selected the beam properties definition. (IBeamPropertiesDef)
        /// </summary>
        BeamProperties BeamProperties { get; set; }

        /// <summary>
        /// Gets the beam properties evaluation
        /// </summary>
        /// <param name="context">IEvalContext - please refer ISCDM documentation for details about IEvalContext</param>
        /// <returns>The Beam properties evaluation</returns>
        IBeamPropertiesEval GetEvaluation(IEvalContext context);

        #endregion
    }
}

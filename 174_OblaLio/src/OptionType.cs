namespace OblaLio
{
    /// <summary>
    /// Enumeration of options types.
    /// </summary>
    public enum OptionType
    {
        /// <summary>
        /// Application option type.
        /// </summary>
        Application,

        /// <summary>
        /// Licensing option type.
        /// </summary>
        License,

        /// <summary>
        /// Journaling option type.
        /// </summary>
        Journal,

        /// <summary>
        /// Debugging option type.
        /// </summary>
        Debug,

        /// <summary>
        /// Part and Assembly options.
        /// </summary>
        Modeler,

        /// <summary>
        /// View options.
        /// </summary>
        Graphics,

        /// <summary>
        /// These options have been superseded in later releases.
        /// </summary>
        Obsolete,

        /// <summary>
        /// Internal option type.
        /// </summary>
        Internal,

        /// <summary>
        /// Options listed in the command-line options report.
        /// </summary>
        External
    }
}

namespace ApolloAdapter
{
    /// <summary>
    /// Eigen results are only meaningful once ConvergedEigenValues is nonzero.
    /// </summary>
    public interface IApolloModalSolver : IApolloSolver
    {
        #region Properties

        /// <summary>
        /// Rigid body modes
        /// </summary>
        uint NullSpaceDim { get; }

        /// <summary>
        /// Gets number of eigen values converged
        /// </summary>
        uint ConvergedEigenValues { get; }

        /// <summary>
        /// Gets or sets mode shapes computed in Eigen calculations
        /// </summary>
        uint EigenBlockSize { get; set; }

        /// <summary>
        /// Gets or sets number of eigen values requested
        /// </summary>
        uint RequestedEigenValues { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// The mode index is presumably bounded by ConvergedEigenValues; the code does not check
        /// it.
        /// </summary>
        float EigenValue(int mode);

        #endregion
    }
}

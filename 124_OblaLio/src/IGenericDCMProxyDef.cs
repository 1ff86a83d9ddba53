/*
 * Definition that is added to and removed from a solver, or flagged for resolve.
 */
namespace OblaLio{
    public partial interface IGenericDCMProxyDef : IDefinition {
        /// <summary>
        /// noUndo is passed through to the implementation.
        /// </summary>
        void AddToSolver(bool noUndo);
        void RemoveFromSolver();
        void FlagForResolve();
    }
}

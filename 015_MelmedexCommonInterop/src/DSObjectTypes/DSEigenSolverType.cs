/*
 * Eigen solver codes with fixed explicit values 0 to 8, so reordering the members leaves each
 * number unchanged.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DSEigenSolverType
    {
        kEIGEN_SOLVER_REDUCED = 0,
        kEIGEN_SOLVER_SUBSPACE = 1,
        kEIGEN_SOLVER_LANCZOS = 2,
        kEIGEN_SOLVER_UNSYMMETRIC = 3,
        kEIGEN_SOLVER_DAMPED = 4,
        kEIGEN_SOLVER_BLOCK_LANCZOS = 5,
        kEIGEN_SOLVER_QRDAMP = 6,
        kEIGEN_SOLVER_SUPERNODE = 7,
        kEIGEN_SOLVER_PCG_LANCZOS = 8
    }
}

/*
 * Equation solver codes, explicitly 0 (frontal) through 7 (QMR), so reordering keeps each number.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DSEquationSolverType
    {
        kEQ_SOLVER_FRONTAL = 0,        
        kEQ_SOLVER_JCG = 1,
        kEQ_SOLVER_PCG = 2,
        kEQ_SOLVER_ICCG = 3,
        kEQ_SOLVER_SPARSE = 4,
        kEQ_SOLVER_USER_SUPPLIED = 5,
        kEQ_SOLVER_AMG = 6,
        kEQ_SOLVER_QMR = 7
    }
}

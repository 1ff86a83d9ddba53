/*
 * Source of result expansion: 0 program controlled, then harmonic 1, modal 2, transient 3.
 */
namespace Melmedex.Common.Interop.DSObjectTypes
{
    public enum DSExpandResultFrom
    {
        kExpandResultFrom_ProgramControlled = 0,
        kExpandResultFrom_HarmonicSolution,
        kExpandResultFrom_ModalSolution,
        kExpandResultFrom_TransientSolution
    }
}

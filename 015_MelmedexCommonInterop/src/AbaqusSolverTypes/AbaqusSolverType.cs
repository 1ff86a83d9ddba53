/*
 * Solver choices as COM integers 1 to 3. No member is 0, so default(AbaqusSolverType) has no name.
 */
namespace Melmedex.Common.Interop.AbaqusSolverTypes
{
    public enum AbaqusSolverType
    {
        kABAQUSSOLVER_PROGRAM_CHOOSES = 1,
        kABAQUSSOLVER_DIRECT = 2,
        kABAQUSSOLVER_ITERATIVE = 3
    }
}

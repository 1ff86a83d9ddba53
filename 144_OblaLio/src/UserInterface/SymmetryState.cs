/*
 * Whether the tool is selecting the axis of symmetry or the curves.
 */
namespace OblaLio.UserInterface
{
    internal enum SymmetryState
    {
        SelectingAxisOfSymmetry,
        SelectingCurvesForSymmetry
    }
}

/*
 * Outcomes of separating faces into a new body; Succeeded is zero, the default.
 */
namespace OblaLio.Nominal
{
    public enum SeparateFacesToNewBodyStatus
    {
        Succeeded,
        NoFacesSelected,
        AllFacesSelected,
        GeneralError,
        InvalidInputs
    }
}

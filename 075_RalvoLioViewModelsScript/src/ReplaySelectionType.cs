/*
 * Ways a replay selection can be made, numbered explicitly from zero.
 */
namespace RalvoLio.ViewModels.Script
{
    public enum ReplaySelectionType
    {
        SmartVariable = 0,
        Index = 1,
        Ray = 2,
        Runtime = 3,
        Interactive = 4
    }
}

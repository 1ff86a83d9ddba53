/*
 * Selection-state bit flags; Selected combines PrimarySelected and SecondarySelected, so it equals
 * 3.
 */
namespace OblaLio.Api.V19.Display
{
    [System.Flags]
    public enum ShowWhen
    {
        None = 0x0,
        PrimarySelected = 0x1,
        SecondarySelected = 0x2,
        Preselected = 0x4,
        Selected = PrimarySelected | SecondarySelected
    }
}

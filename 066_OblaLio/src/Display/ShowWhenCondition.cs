using System;

namespace OblaLio.Display
{
    /// <summary>
    /// When a node shows: Always (as its parent does), or when the selection is one of the flagged kinds. The
    /// values are the API's ShowWhen flags.
    /// </summary>
    [Flags]
    public enum ShowWhenCondition
    {
        Always = 0x0,
        PrimarySelected = 0x1,
        SecondarySelected = 0x2,
        Preselected = 0x4
    }
}

/*
 * Flag values for a node's selection; Primary and Secondary can combine.
 */
using System;

namespace OblaLio
{
    [Flags]
    public enum NodeSelectionState
    {
        None = 0x00000000,
        Primary = 0x00000001,
        Secondary = 0x00000002,
    }
}

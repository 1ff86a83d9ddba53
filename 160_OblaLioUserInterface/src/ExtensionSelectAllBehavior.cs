using System;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// How select-all widens a selected extension object: AddSiblings adds the sibling objects
    /// the object names; Global lets select-all over the whole window take it.
    /// </summary>
    [Flags]
    public enum ExtensionSelectAllBehavior
    {
        None = 0,
        AddSiblings = 1,
        Global = 2
    }
}

using System;

namespace OblaLio.Commands
{
    /// <summary>
    /// What the view state dialog is doing with a named view: making a new one, storing the present state in
    /// an existing one (replace), changing an existing one's properties, or editing the template the new
    /// views take their defaults from. A flags value: All (a new view made by a script) takes every one.
    /// </summary>
    [Flags]
    public enum ViewStateFormMode
    {
        Create = 1,
        Replace = 2,
        Properties = 4,
        EditTemplate = 8,
        All = Create | Replace | Properties | EditTemplate
    }
}

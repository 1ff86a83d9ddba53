/*
 * Option group with expandable sub-items, a settable Expanded flag and an ExpandChanged event.
 */
using System.Collections.Generic;

namespace OblaLio.UserInterface
{

    public interface IRolloverOptionGroup : IOptionGroup
    {
        ICollection<IOption> ExpandableSubItems { get; }
        bool Expanded { get; set; }
        event System.EventHandler ExpandChanged;
    }
}

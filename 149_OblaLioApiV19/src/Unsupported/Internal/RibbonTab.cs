/*
 * Holds the ribbon layout returned by GetRibbonStructure: a tab with its command and groups, and
 * each group with its caption and commands. The setters are internal, so code outside this
 * assembly can only read the values.
 */
using System.Collections.Generic;
using OblaLio.UICommands;
namespace OblaLio.Api.V19.Unsupported.Internal
{
    public class RibbonTab
    {
        public Command Command
        {
            get;
            internal set;
        }

        public ICollection<RibbonGroup> Groups
        {
            get;
            internal set;
        }
    }

    public class RibbonGroup
    {
        public string Text
        {
            get;
            internal set;
        }

        public ICollection<Command> Items
        {
            get;
            internal set;
        }
    }
}

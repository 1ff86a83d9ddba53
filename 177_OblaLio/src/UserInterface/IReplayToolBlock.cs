/*
 * Extends the scripter block with a read-only list of legacy child block interfaces and a method
 * that takes a list to update them to.
 */
using ScriptFoundation.Source;
using System.Collections.Generic;
using OblaLio.Scripting;
using OblaLio.Scripting_Legacy;

namespace OblaLio.UserInterface
{
    public interface IReplayToolBlock : IReplayScripterBlock, IHasReplayParameters
    {
        IList<IReplayBlockInterface_Legacy> Children { get;  }

        [ScriptIntellisenseUsage(UsageFilter.Hide_From_Users)]
        void UpdateChildren(IList<IReplayBlockInterface_Legacy> updateTo);

    }
}

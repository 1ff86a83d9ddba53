/*
 * Extends a legacy replay block with one method that takes a list of legacy replay block bases to
 * update its children to.
 */
using ScriptFoundation.Source;
using OblaLio.Scripting_Legacy;
using System.Collections.Generic;

namespace OblaLio.UserInterface
{
    public interface IReplayGroupBlock : IReplayBlock_Legacy, IReplayBlockBase_Legacy
    {
        [ScriptIntellisenseUsage(UsageFilter.Hide_From_Users)]
        void UpdateChildren(IList<IReplayBlockBase_Legacy> updateTo);

    }
}

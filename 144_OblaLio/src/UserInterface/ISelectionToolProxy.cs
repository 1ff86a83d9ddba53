/*
 * A tool proxy with a selection action and a lock order of dimension types, each paired with a
 * bool.
 */
using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio.UserInterface
{
    public interface ISelectionToolProxy : IToolProxy
    {
        SelectionToolProxyAction Action { get; }
        List<Pair<ExtensibleEnum<LockableDimensionType>, bool>> LockOrder { get; set; }
    }
}

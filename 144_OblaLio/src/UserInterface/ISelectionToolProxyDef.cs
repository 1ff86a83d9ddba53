/*
 * Carries the selection proxy's action and lock order; its GetEvaluation hides the base one and
 * returns an ISelectionToolProxy.
 */
using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio.UserInterface
{
    interface ISelectionToolProxyDef : IToolProxyDef 
    {
        new ISelectionToolProxy GetEvaluation(IEvalContext context);
        SelectionToolProxyAction Action { get; }
        List<Pair<ExtensibleEnum<LockableDimensionType>, bool>> LockOrder { get; set; }
    }
}

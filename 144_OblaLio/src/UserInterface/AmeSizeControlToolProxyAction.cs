/*
 * Declares AmiSizeControlToolProxyAction and two interfaces. The internal definition's
 * GetEvaluation turns an IEvalContext into the public IAmiSizeControlToolProxy. Both interfaces
 * expose a read-only Action and a settable Order.
 */
using System;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// None is value 0, so it is the default action.
    /// </summary>
    public enum AmiSizeControlToolProxyAction
    {
        None,
        NumberOfDivisions,
        ElementSize,
    }

    public interface IAmiSizeControlToolProxy : IToolProxy, IHasReferences, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>
    {
        AmiSizeControlToolProxyAction Action { get; }
        LockOrder Order { get; set; }
    }

    internal interface IAmiSizeControlToolProxyDef : IToolProxyDef, IDefinitionWithUpdate, IDefinition, ICloneable, OblaLio.Collections.ILinkedListNode<IDefinitionWithUpdate>
    {
        IAmiSizeControlToolProxy GetEvaluation(IEvalContext context);
        AmiSizeControlToolProxyAction Action { get; }
        LockOrder Order { get; set; }
    }
}

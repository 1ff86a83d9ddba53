/*
 * Design and interaction context for redlining that also exposes its root part as an IRedlinePart.
 */
using System;
using OblaLio.Numeric;

namespace OblaLio.UserInterface
{
    public interface IRedlineContext : IDesignContext, IInteractionContext, IHasPresentation, INominalBodyCreationContext,
        IHasVisualOverrideProvider, IHasSelection, IHasUnits, IDisposable
    {
        IRedlinePart RootPart { get; }
    }
}

/*
 * Declares an interaction handler with drag events that exposes a collection of snap providers.
 */
using System.Collections.Generic;
using OblaLio.UserInterface.Snap;

namespace OblaLio.UserInterface
{
    public interface IHasSnapProviders : IInteractionHandler, IDrag
    {
        ICollection<ISnapProvider> SnapProviders { get; }
    }
}

/*
 * Adds two bool-returning calls, CancelInteraction and CancelMode, to the click and drag handler
 * contracts.
 */
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.Inference;

namespace OblaLio.UserInterface
{
    public interface ICancelClickInteractionHandler : IClickInteractionHandler, IMultipleClickInteractionHandler, IInteractionHandler, IDrag
    {
        bool CancelInteraction();
        bool CancelMode();
    }
}

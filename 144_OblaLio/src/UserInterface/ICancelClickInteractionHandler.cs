using OblaLio.Addins;
using OblaLio.Api.V222;
using OblaLio.Api.V222.Geometry;
using OblaLio.Cad.Selection;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.GraphicsScene;
using OblaLio.Inference;
using OblaLio.Api.V222.Modeler;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// A click handler that can cancel an interaction without leaving the mode, or leave the mode
    /// altogether.
    /// </summary>
    public interface ICancelClickInteractionHandler : IClickInteractionHandler, IMultipleClickInteractionHandler, IInteractionHandler, IDrag
    {
        bool CancelInteraction();
        bool CancelMode();
    }
}

/*
 * Declares a site that holds a list of interaction handlers, with add and remove calls that return
 * flags. It also has three settable handler slots: interaction, selected and focused.
 */
using System.Collections.Generic;

namespace OblaLio.UserInterface
{
    public interface IHandleSite
    {
        IList<IInteractionHandler> Handles { get; }
        bool AddHandle(IInteractionHandler handle);
        bool RemoveHandle(IInteractionHandler handle);

        IInteractionHandler InteractionHandler { get; set; }
        IInteractionHandler SelectedHandle { get; set; }
        IInteractionHandler FocusedHandle { get; set; }
    }
}

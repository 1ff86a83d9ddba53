/*
 * Internal contract for mesh tools: select-all, a settings reset, and a needs-update flag that Get
 * reads and Reset writes with any bool.
 */
using System.Collections.Generic;

namespace OblaLio.UserInterface
{
    internal interface IAmiBaseMeshTool
    {
        void SelectAll(IInteractionWindow window, IInteractionContext context, ICollection<IEvaluation> selection);
        void ResetCurrentSettings(IInteractionWindow window);
        bool GetEnhancedPropertiesNeedsUpdateStatus();
        void ResetEnhancedPropertiesNeedsUpdateStatus(bool value);
    }
}

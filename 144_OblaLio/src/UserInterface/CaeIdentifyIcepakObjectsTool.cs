using System.Collections.Generic;

using OblaLio.UICommands;
using OblaLio.Collections;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// This class is used to define Identifier Tool in Icepak to click faces on which we want to apply the boundaries or Grille, Enclosure, Heatsinks etc.
    /// </summary>
    internal class CaeIdentifyIcepakObjectsTool : BaseFixTool<CaeIdentifyIcepakObjectsHandler>, IHasHudViewModelInfo
    {
        /// <summary>
        /// Tool for identifying cooling objects; selection handling comes from BaseFixTool, and
        /// only the option panel and identity members are added here.
        /// </summary>
        public string CommandName { get { return "CaeIdentifyIcepakObjectsTool"; } }

        public string ToolState { get { return string.Empty; } }

        public IList<UICommand> GestureHints { get { return EmptyList<UICommand>.Default; } }

        public void InitializeExtendedOptions(IDynamicToolOptionsPanel extended, bool enable)
        {
            // Option panel contents are owned by the handler, so enabling and disabling are both
            // passed through.
            Handler.InitializeToolOptions(extended, enable);
        }

        public void InitializePrimaryOptions(IDynamicToolOptionsPanel primaryOptionsPanel, bool enable)
        {
        }

        public CaeIdentifyIcepakObjectsTool(IInteractionWindow window) : base(window)
        { }
    }
}

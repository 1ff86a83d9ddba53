/*
 * HUD info for a tool: command name, state text and gesture hint commands. Two calls fill the
 * primary and extended option panels, each with an enable flag.
 */
using System.Collections.Generic;
using OblaLio.UICommands;

namespace OblaLio.UserInterface
{
    public interface IHasHudViewModelInfo
    {
        string CommandName { get; }
        string ToolState { get;  }
        IList<UICommand> GestureHints { get; }
        void InitializeExtendedOptions(IDynamicToolOptionsPanel panel, bool enable);
        void InitializePrimaryOptions(IDynamicToolOptionsPanel primaryOptionsPanel, bool enable);
    }
}

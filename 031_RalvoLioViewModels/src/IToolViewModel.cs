using RalvoLio.ViewModels.Properties;
using RalvoLio.ViewModels.Structure;

namespace RalvoLio.ViewModels
{
    /// <summary>
    /// Represents the UI for a tool in OblaLio
    /// </summary>
    public interface IToolViewModel : IBaseViewModel
    {
        /// <summary>
        /// Gets the viewmodel for the ribbon associated with this tool.
        /// </summary>
        IRibbonViewModel Ribbon { get; }

        /// <summary>
        /// Gets the viewmodel for the tool guides associated with this tool.
        /// </summary>
        IToolGuidesViewModel ToolGuides { get; }

        /// <summary>
        /// Gets the viewmodel for the properties associated with this tool.
        /// </summary>
        IPropertiesViewModel Properties { get; }

        /// <summary>
        /// Gets the viewmodel for the shortcuts defined by this tool.
        /// </summary>
        IToolShortcutsViewModel Shortcuts { get; }

        /// <summary>
        /// Gets the command viewmodel used to invoke this tool.
        /// </summary>
        ICommandViewModel Command { get; }

        /// <summary>
        /// Gets the viewmodel used to display gesture hints for this tool
        /// </summary>
        IToolGestureHintsViewModel Hints { get; }

        /// <summary>
        /// Gets the viewmodel for the structure tree associated with this tool.
        /// </summary>
        IStructureTreeViewModel Structure { get; }
    }
}

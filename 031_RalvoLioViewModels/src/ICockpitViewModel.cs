using Melmedex.Toolkit.Wpf.ViewModels.Contracts.Options;
using RalvoLio.ViewModels.Overlay;
using RalvoLio.ViewModels.Properties;
using RalvoLio.ViewModels.Selection;
using RalvoLio.ViewModels.Structure;
using System.Collections.ObjectModel;
using System.Windows;

namespace RalvoLio.ViewModels
{
    /// <summary>
    /// The core UI element of any tool in OblaLio, called a "cockpit", contains the user interface elements for a
    /// tool designed to be part of the ribbon-style UI. This object contains UI elements that are arranged using the
    /// automatic layout views (e.g. UniformGrids, StackPanels, and Dockpanels).
    /// </summary>
    /// <remarks><para>Use this to provide the content for a design window, and to anchor tab within the ribbon like the
    /// selection ribbon.</para></remarks>
    public interface ICockpitViewModel : IOverlayBaseViewModel
    {
        /// <summary>
        /// Gets the target being edited, relative to the ModelSpace
        /// </summary>
        Rect Target { get; }

        /// <summary>
        /// Gets the context-sensitive toolguides
        /// </summary>
        IOptionContainerViewModel ToolGuides { get; }

        /// <summary>
        /// Gets the target dependant points of interest for the tool (only for interactive tools)
        /// </summary>
        ObservableCollection<Overlay.IPointOfInterestViewModel> PointsOfInterest { get; }

        /// <summary>
        /// Gets the context of the dynamic 'Selection' hud in the cockpit.
        /// </summary>
        string Selection { get; }

        /// <summary>
        /// Gets or sets a value indicating whether the tree overlays should be pinned and visible at all times.
        /// </summary>
        bool TreePinned { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the tree overlays should either be collapsed or expanded.
        /// </summary>
        bool TreeCollapsed { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the hints should be shown or collapsed.
        /// </summary>
        bool HintsShown { get; set; }

        /// <summary>
        /// Gets a value indicating whether the tool is enabled.
        /// </summary>
        bool Enabled { get; }

        /// <summary>
        /// Gets a value indicating whether the cockpit should just use it's simplified view.
        /// </summary>
        bool Simplified { get; }

        /// <summary>
        /// Gets or sets the tool state, this is essentially a property whose value is date-bound to the UI for the purpose of
        /// defining a current selection for an enumerated value on a property without any UI.
        /// </summary>
        string ToolState { get; set; }

        /// <summary>
        /// Gets selection groups for this tool.
        /// </summary>
        ISelectionGroupsViewModel SelectionGroups { get; }

        /// <summary>
        /// Gets the options for this tool.
        /// </summary>
        IOptionContainerViewModel Options { get; }

        /// <summary>
        /// Gets the properties associated with this tool (may be empty)
        /// </summary>
        IPropertiesViewModel Properties { get; }

        /// <summary>
        /// Gets the registered shortcuts for this tool.
        /// </summary>
        IToolShortcutsViewModel Shortcuts { get; }

        /// <summary>
        /// Gets the tool viewmodel, corresponds to the context command for this tool.
        /// </summary>
        ICommandViewModel Command { get; }

        /// <summary>
        /// Gets hints for this tool.
        /// </summary>
        IToolGestureHintsViewModel Hints { get; }

        /// <summary>
        /// Gets the structure tree for the cockpit.
        /// </summary>
        IStructureTreeViewModel Structure { get; }

        /// <summary>
        /// Gets or sets a value representing sub-tools as a string, useful when storing and restoring
        /// the state of a COCKPIT
        /// </summary>
        /// <remarks>See <see cref="ToolState"/> for storing internal cockpit selections (e.g. ones in the 
        /// Ribbon not related to a ToolState) or for external properties</remarks>
        string SubTool { get; set; }

        /// <summary>
        /// Gets the vcc menu context object.
        /// </summary>
        IVccMenuViewModel VccMenu { get; }

        /// <summary>
        /// Gets or sets the arc menu context object.
        /// </summary>
        IArcMenuViewModel ArcMenu { get; set; }

        /// <summary>
        /// Gets immediate commands.
        /// </summary>
        ObservableCollection<ICommandViewModel> ImmediateCommands { get; }
    }
}

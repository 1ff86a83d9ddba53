/*
 * Contract for the main window's docking layout. It covers creating and initializing docking bars
 * and document tabs, activating and cycling windows, finding bars and dock items, and saving,
 * loading or resetting the layout. Query methods tell document bars and script bars apart, and
 * DocumentTabAdded signals new tabs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio
{
    public interface IDockingManager
    {
        void ActivateDockItem(DockContainerItem item);

        bool ActivateDockingContainerTab(DockContainerItem item);

        void ActivateNextWindow();

        void ActivatePreviousWindow();

        bool BarContainsScriptEditor(Bar bar);

        Bars Bars { get; }

        /// <summary>
        /// Builds a new bar, whereas InitializeDockingBar applies the same name, title, layout and
        /// dock side to a bar the caller already has.
        /// </summary>
        Bar CreateDockingBar(string name, string title, eLayoutType layoutType, eDockSide dockSide);

        void CreateDocumentTab(GraphicsWindow window);

        DockContainerItem CreateDocumentTab(Control control, Size floatingSize, UICommand command, ICustomWindowHandler handler);

        IEnumerable<DockContainerItem> DockContainers { get; }

        event EventHandler DocumentTabAdded;

        DockContainerItem GetActiveDockItem(Bar bar);

        Bar GetBar(DockContainerItem container);

        DockContainerItem GetDockContainerItem(object control);

        /// <summary>
        /// Finds an item by container name and also returns, through out parameters, the bar
        /// holding it and the item's index in that bar.
        /// </summary>
        DockContainerItem GetDockContainerItem(string containerName, out Bar containerBar, out int index);

        Bar GetFirstScriptDocumentBar();

        Bar GetFirstFeatureDocumentBar();

        Image GetWindowImage(IInteractionWindow window);

        void Initialize();

        void InitializeDockingBar(Bar bar, string name, string title, eLayoutType layoutType, eDockSide dockSide);

        void InitializeDocumentBar(Bar bar);

        bool IsDocumentBar(Bar bar);

        void LoadDockingSettings();

        void OnDockItemActivated(DockContainerItem item);

        void ResetDockingLayout();

        /// <summary>
        /// isHiding defaults to false, so callers that omit it get the ordinary save.
        /// </summary>
        void SaveDockingSettings(bool isHiding = false);

        void SetBarItemText(DockContainerItem item, string name);

        void SetTabItemImage(IInteractionWindow window);

        void SetUndockedBarVisibility(bool visible);

        void SetupBarEventHandlers(Bar bar);

        void ShowDockingContainerTab(string containerName, bool visible);
    }
}

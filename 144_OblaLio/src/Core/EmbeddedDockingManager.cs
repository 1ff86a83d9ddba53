/*
 * Provides a docking manager for embedded hosting that does no docking. Every public void member
 * returns immediately without doing anything. Boolean queries return false, bar, item and image
 * lookups return null, and DockContainers yields an empty sequence. Callers must read a null
 * result as "not present" rather than as an error.
 */
using DevComponents.DotNetBar;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio.Core
{
    internal class EmbeddedDockingManager : IDockingManager
    {
        public void ActivateDockItem(DockContainerItem item)
        {
        }
        /// <summary>
        /// False tells the caller that no tab was activated.
        /// </summary>
        public bool ActivateDockingContainerTab(DockContainerItem item)
        {
            return false;
        }

        public void ActivateNextWindow()
        {
        }

        public void ActivatePreviousWindow()
        {
        }

        public bool BarContainsScriptEditor(Bar bar)
        {
            return false;
        }

        /// <summary>
        /// Null rather than an empty collection, so any caller that enumerates Bars must check for
        /// null first.
        /// </summary>
        public Bars Bars => null;

        /// <summary>
        /// No bar is created; callers get null and must cope with having no docking bar.
        /// </summary>
        public Bar CreateDockingBar(string name, string title, eLayoutType layoutType, eDockSide dockSide)
        {
            return null;
        }

        public void CreateDocumentTab(GraphicsWindow window)
        {
        }

        public DockContainerItem CreateDocumentTab(Control control, Size floatingSize, UICommand command, ICustomWindowHandler handler)
        {
            return null;
        }

        /// <summary>
        /// The empty iterator lets callers use foreach without a null check, unlike Bars.
        /// </summary>
        public IEnumerable<DockContainerItem> DockContainers
        {
           get { yield break; }
        }

        public event System.EventHandler DocumentTabAdded;

        /// <summary>
        /// The null-conditional call makes this do nothing when there are no subscribers.
        /// </summary>
        private void OnDocumentTabAdded()
        {
            DocumentTabAdded?.Invoke(this, System.EventArgs.Empty);
        }

        public DockContainerItem GetActiveDockItem(Bar bar)
        {
            return null;
        }

        public Bar GetBar(DockContainerItem container)
        {
            return null;
        }

        public DockContainerItem GetDockContainerItem(object control)
        {
            return null;
        }

        /// <summary>
        /// Out parameters must be assigned before returning; a null bar with index 0 alongside a
        /// null item means the container was not found.
        /// </summary>
        public DockContainerItem GetDockContainerItem(string containerName, out Bar containerBar, out int index)
        {
            containerBar = null;
            index = 0;
            return null;
        }

        public Bar GetFirstScriptDocumentBar()
        {
            return null;
        }

        public Bar GetFirstFeatureDocumentBar()
        {
            return null;
        }

        public Image GetWindowImage(IInteractionWindow window)
        {
            return null;
        }

        public void Initialize()
        {
        }

        public void InitializeDockingBar(Bar bar, string name, string title, eLayoutType layoutType, eDockSide dockSide)
        {
        }

        public void InitializeDocumentBar(Bar bar)
        {
        }

        public bool IsDocumentBar(Bar bar)
        {
            return false;
        }

        public void LoadDockingSettings()
        {
        }

        public void OnDockItemActivated(DockContainerItem item)
        {
        }

        public void ResetDockingLayout()
        {
        }

        /// <summary>
        /// isHiding is ignored because no layout is ever stored.
        /// </summary>
        public void SaveDockingSettings(bool isHiding = false)
        {
        }

        public void SetBarItemText(DockContainerItem item, string name)
        {
        }

        public void SetTabItemImage(IInteractionWindow window)
        {
        }

        public void SetUndockedBarVisibility(bool visible)
        {
        }

        public void SetupBarEventHandlers(Bar bar)
        {
        }

        /// <summary>
        /// Visibility requests are dropped because there are no container tabs.
        /// </summary>
        public void ShowDockingContainerTab(string containerName, bool visible)
        {
        }
    }
}

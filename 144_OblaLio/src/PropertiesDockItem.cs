/*
 * Keeps a dockable properties panel in step with the active interaction window. It shows either a
 * property grid of the active tool's or the selection's dynamic property lists, or, while the
 * meshing ribbon tab is active and a panel can be built, a WPF tool-options view inside an
 * ElementHost. Selection, tool, command-completion, visibility and paint events all lead to
 * UpdateProperties, often through CheckAndUpdateEnhancedPropertiesPanel, which tries the enhanced
 * panel first and falls back to the grid. Setter calls raised by the shown property lists are
 * queued by OnProxySetValue and applied, journaled and cleared when the grid reports a value
 * change. The selected item is found again after rebuilds by matching its label and its parent's
 * label.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using OblaLio;
using OblaLio.UserInterface;
using ExecuteSetterDelegateListCommand = OblaLio.Commands.ExecuteSetterDelegateListCommand;
using OblaLio.Collections;
using OblaLio.Components;
  using OblaLio.Journal;
using OblaLio.Properties;
using OblaLio.ViewModels.Properties;
using Resources = OblaLio.Properties.Resources;
using OblaLio.ViewModels.Options;
using RalvoLio.Controls.Generic;
using System.Windows.Forms.Integration;
using RalvoLio.ViewModels;
using OblaLio.IoC;
using RalvoLio.Controls.Options;
using System.Linq;
using Melmedex.Common.Interop;
using DevComponents.DotNetBar;
using Unity;
using static OblaLio.UserInterface.WatchSelection;

namespace OblaLio
{
  internal class PropertiesDockItem : PanelDockItem, IPropertiesDockItem
  {
    #region Enhanced Properties Panel

    /// <summary>
    /// Static, so the view model, style container and host are shared by every instance of this
    /// class; the host wraps the WPF container so it can be placed as a WinForms control.
    /// </summary>
    private static readonly ToolOptionsViewModel ViewModel = new ToolOptionsViewModel();
    private static readonly IViewModelsInstance ViewModels = ContainerRepository.RootContainer.Resolve<IViewModelsInstance>();
    private static readonly StyleContainer<ToolOptionsControl> container = new StyleContainer<ToolOptionsControl>(ViewModel, ViewModels.ResourceManager, ViewModels.AppearanceManager);
    private static readonly ElementHost host = new ElementHost { AutoSize = false, Dock = DockStyle.Fill, Child = container, BackColor = Color.White };
    /// <summary>
    /// Handle returned by EnhancedPropertiesManager.CreatePanel for the panel now shown; it is
    /// disposed before the next attempt to build one.
    /// </summary>
    private IDisposable lastDisposable;
    /// <summary>
    /// Set only when the last attempt built the enhanced panel; while it is set, UpdateProperties
    /// leaves the grid empty.
    /// </summary>
    private bool isEnhancedPropertyPanelVisible;


    /// <summary>
    /// Returns true when the enhanced panel is shown. It clears the view model and drops the
    /// previous panel, then gives up when there is no window, the meshing tab is inactive or
    /// CreatePanel returns null, putting the grid back if the host was showing. Initializing stays
    /// true for the whole attempt and is reset in finally on every exit, the early returns
    /// included.
    /// </summary>
    private bool TryShowEnhancedPropertiesPanel()
    {
      try
      {
        ViewModel.Initializing = true;
        ViewModel.Clear();

        var interactionWindow = this.Window;
        if (null == interactionWindow)
          return false;

        if (lastDisposable != null)
        {
          lastDisposable.Dispose();
          lastDisposable = null;
          isEnhancedPropertyPanelVisible = false;
        }

        // Outside the meshing tab the standard grid has to be in view, so the host is swapped out
        // if it was showing.
        if (!AmiToolRibbonHelper.AmiMeshingTabActive())
        {
          if (IsEnhancedPanelShown)
          {
            PropertiesControl = propertyGridPanel;
          }
          return false;
        }

        var disposable = EnhancedPropertiesManager.Instance.CreatePanel(ViewModel, interactionWindow);
        // A null handle means no enhanced panel for this window, so it falls back to the grid in
        // the same way.
        if (null == disposable)
        {
          if (IsEnhancedPanelShown)
          {
            PropertiesControl = propertyGridPanel;
          }

          isEnhancedPropertyPanelVisible = false;
          return false;
        }

        lastDisposable = disposable;
        PropertiesControl = host;
        isEnhancedPropertyPanelVisible = true;
        return true;
      }
      finally
      {
        ViewModel.Initializing = false;
      }
    }

    /// <summary>
    /// Compares against the shared static host, which tells whether this item currently shows the
    /// enhanced panel.
    /// </summary>
    private bool IsEnhancedPanelShown => PropertiesControl == host;

    #endregion


    /// <summary>
    /// The dock item named "propertiesDockItem", holding the property grid (inside a container
    /// control when embedded, as PropertiesControl places it). It follows the active window's
    /// selection and tool, completed commands and the ribbon colour scheme.
    /// </summary>
    public PropertiesDockItem()
      : base("propertiesDockItem")
    {
      propertyGridPanel = new PropertyGridPanel { Dock = DockStyle.Fill };
      propertyGridPanel.PropertyValueChanged += OnPropertyGridValueChanged;
      // In embedded mode Control becomes a plain filling panel and PropertiesControl places the
      // grid inside it; otherwise the grid itself becomes the item's Control.
      if (ApplicationHelper.Instance.IsEmbedded)
        Control = new System.Windows.Forms.Panel { Dock = DockStyle.Fill };
      PropertiesControl = propertyGridPanel;
      // Subscribed only after PropertiesControl is set, because in non-embedded mode setting it
      // replaces Control with the grid.
      Control.VisibleChanged += Control_VisibleChanged;

      watchSelection = new WatchSelection(OnSelectionChanged);
      watchTool = new WatchActiveTool(ActiveToolChanged);
      Session.Current.CommandCompleted += CommandCompleted;

      _ribbonPresentation = ContainerRepository.RootContainer.Resolve<Components.IRibbonPresentation>();
      _ribbonPresentation.PresentationChanged += OnRibbonPresentationChanged;
    }

    #region Query if tool has Properties
    /// <summary>
    /// Selection the grid was last built for; UpdateProperties compares it with the live selection
    /// to decide whether to keep the scroll position or reset it.
    /// </summary>
    readonly WeakList<IEvaluation> currSelection = new WeakList<IEvaluation>();
    /// <summary>
    /// Tool the grid was last built for, or null when the grid shows selection properties.
    /// </summary>
    IInteractionTool currTool;
    #endregion

    #region Update Properties
    readonly PropertyGridPanel propertyGridPanel;
    /// <summary>
    /// Setter calls gathered from the proxies' SetValue events, each pairing the property with its
    /// new value; emptied after each value change is applied.
    /// </summary>
    readonly IList<Pair<PropertyData, object>> propertyDelegateList = new List<Pair<PropertyData, object>>();
    /// <summary>
    /// Last edited grid item and its labels, kept so the item can be selected again after the grid
    /// is refreshed.
    /// </summary>
    GridItem lastGridItem;
    string lastGridItemLabel;
    string lastGridItemParentLabel;

    WatchSelection watchSelection;
    WatchActiveTool watchTool;
    /// <summary>
    /// Tool whose PropertiesChanged event is currently hooked, kept so it can be unhooked when
    /// another tool becomes active.
    /// </summary>
    IHasToolProperties prevToolWithProperties = null;

    #region ShowCollapsed
    bool ShowCollapsed(DynamicPropertyList[] propLists, string categoryLabel)
    {
      return propLists.Any(propList => propList.ShowCategoryCollapsed(categoryLabel));
    }
    #endregion

    /// <summary>
    /// Labels of a grid item, kept as strings so the item can still be matched after
    /// ResetPropertyGrid has emptied the grid.
    /// </summary>
    private class SelectedItem
    {         
      public string GroupLabel { get; set; }

      public string Label { get; set; }
    }

    /// <summary>
    /// Rebuilds the grid from the active tool when it has properties and isn't ignored, and
    /// otherwise from the window's selection. It empties the grid and returns when there is no
    /// window or tool, or when the enhanced panel is showing. During a ping, or when the 200
    /// try-lock throws LockTimeoutException, it posts itself again through JournalBeginInvoke. The
    /// grid is filled only when it is visible or a journal is running.
    /// </summary>
    public void UpdateProperties()
    {
      if (Window == null || Window.ActiveTool == null)
      {
        updatePending = false;
        ResetPropertyGrid();
        return;
      }

      if (isEnhancedPropertyPanelVisible)
      {
        updatePending = false;
        ResetPropertyGrid();
        return;
      }

      // The selected item's labels are taken before the grid is reset, so ScrollToPreviousPosition
      // can find the item again.
      SelectedItem selectedItem = null;
      var currentSelectedItem = propertyGridPanel.SelectedGridItem;

      try
      {
        //This method crashed with an ObjectDisposedException while DataBinding. 
        //This should be protected anyway, so we silently catch the exception in this case and move on.
        if (currentSelectedItem != null && currentSelectedItem.Parent != null)
        {
          selectedItem = new SelectedItem()
          {
            GroupLabel = currentSelectedItem.Parent.Label,
            Label = currentSelectedItem.Label
          };
        }
      }
      catch (ObjectDisposedException)
      {
      }

      try
      {
        // Don't update during Ping
        if (Pinger.InPingOrAcquiringLock)
        {
          if (null != PropertiesControl)
            JournalManager.Instance.JournalBeginInvoke(PropertiesControl, new MethodInvoker(UpdateProperties));
          return;
        }
        using (var l = new Document.TraversalLock(LockType.Try, 200))
        {
          updatePending = false;
          ResetPropertyGrid();
          if (PropertiesControl.Visible || JournalManager.Instance.IsJournalRunning)
          {
            preserveScrollPosition = false;
            DynamicPropertyList[] propLists;
            IHasToolProperties toolWithProperties = (this.Window.ActiveTool as IHasToolProperties);
            if (toolWithProperties != null && !toolWithProperties.Ignore)
            {
              propLists = toolWithProperties.Properties;
              var toolProperties = propLists;
              SetPropertyGrid(toolProperties, EmptyCollection<ICommonProperties>.Default);

              var window = this.Window;
              if (window != null)
              {
                // preserve scroll position only when updating props of the same tool
                preserveScrollPosition = window.ActiveTool == currTool;
                currTool = window.ActiveTool;
              }
              // Clearing the stored selection makes the next selection-based rebuild count as a
              // change, which scrolls to the top.
              currSelection.Clear();
            }
            else
            {
              ICollection<ICommonProperties> commonProxies;
              propLists = PropertiesHelper.GetPropertiesForSelection(this.Window, this.Window.RootContext.Selection, out commonProxies);
              var selectionProperties = propLists;
              SetPropertyGrid(selectionProperties, commonProxies);

              var window = this.Window;
              if (window != null)
              {
                var context = window.RootContext;
                if (context != null)
                {
                  var selection = context.Selection;
                  // Selecting the same objects again keeps the user's place in the grid; any other
                  // set of objects scrolls to the top.
                  bool wasSelectionChanged = !CollectionHelper.Equals<IEvaluation>(selection, currSelection);
                  if (wasSelectionChanged)
                  {
                    // selection changed -> reset scroll position
                    if (!this.PropertyGridPanel.IsScrolledToTop)
                    {
                      this.PropertyGridPanel.ScrollToTop();
                    }
                  }
                  else
                  {
                    ScrollToPreviousPosition(selectedItem);
                  }
                  preserveScrollPosition = !wasSelectionChanged;
                  SetCurrSelection(selection);
                }
                // With currTool null, coming back to a tool later counts as a new tool, so its
                // scroll position is not kept.
                currTool = null;
              }
            }
          }
        }
      }
      catch (LockTimeoutException)
      {
        if (null != PropertiesControl)
          JournalManager.Instance.JournalBeginInvoke(PropertiesControl, new MethodInvoker(UpdateProperties));
      }
    }

    /// <summary>
    /// Searches the children of each top-level item, and then their children, for an item whose own
    /// label and parent label match the snapshot, and selects the first match. For example
    /// {GroupLabel "Size", Label "Width"} matches a child "Width" under the category "Size", or a
    /// grandchild "Width" under the child "Size". It does nothing when the snapshot is null or
    /// nothing is selected to find the root from.
    /// </summary>
    private void ScrollToPreviousPosition(SelectedItem selectedItem)
    {
      if (selectedItem == null)
        return;

      var groupItem = GetRootItem();
      if (groupItem == null)
        return;

      foreach (GridItem item in groupItem.GridItems)
      {
        foreach (GridItem childItem in item.GridItems)
        {
          if (((GridItem)item).Label == selectedItem.GroupLabel && ((GridItem)childItem).Label == selectedItem.Label)
          {
            this.PropertyGridPanel.SelectItem(childItem);
            return;
          }

          if (childItem.GridItems != null)
          {
            foreach (GridItem grandChildItem in childItem.GridItems)
            {
              if (((GridItem)childItem).Label == selectedItem.GroupLabel && ((GridItem)grandChildItem).Label == selectedItem.Label)
              {
                this.PropertyGridPanel.SelectItem(grandChildItem);
                return;
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Follows Parent links up from the selected item; returns null when nothing is selected.
    /// </summary>
    private GridItem GetRootItem()
    {
      GridItem item = propertyGridPanel.SelectedGridItem;
      if (item == null)
        return null;

      while (item.Parent != null)
        item = item.Parent;

      return item;
    }

    void SetCurrSelection(IEnumerable<IEvaluation> selection)
    {
      currSelection.Clear();
      currSelection.AddRange(selection);
    }

    #region PropertiesControl
    /// <summary>
    /// In embedded mode the properties control lives inside the base Control panel, and the setter
    /// makes it fill the panel and swaps it in; it skips the swap when the panel is null or
    /// disposed. Otherwise the properties control is the base Control itself.
    /// </summary>
    public Control PropertiesControl
    {
      get
      {
        if (!ApplicationHelper.Instance.IsEmbedded)
          return Control;
        return propertiesControl;
      }
      set
      {
        if (ApplicationHelper.Instance.IsEmbedded)
        {
          propertiesControl = value;
          propertiesControl.Dock = DockStyle.Fill;
          if (base.Control != null && !base.Control.IsDisposed)
          {
            base.Control.Controls.Clear();
            base.Control.Controls.Add(propertiesControl);
          }
          return;
        }
        Control = value;
      }
    }
    private Control propertiesControl;
    #endregion

    public void TryUpdateEnhancedPropertiesPanel() { CheckAndUpdateEnhancedPropertiesPanel(); }

    /// <summary>
    /// Does nothing when the grid has been disposed.
    /// </summary>
    public void TryRefreshPropertyGrid()
    {
      if (null != propertyGridPanel && !propertyGridPanel.IsDisposed)
        propertyGridPanel.RefreshPropertyGrid();
    }

    #region TitleText
    /// <summary>
    /// The text to be displayed on the item's tab.
    /// </summary>
    protected override string TitleText
    {
      get { return Resources.DockingBarPropertiesTitle; }
    }
    #endregion

    #region UpdateLanguage
    /// <summary>
    /// Updates the displayed format when the language changes.  Forces the panel to update.
    /// </summary>
    public override void UpdateLanguage()
    {
      // Rebuilds the grid from the property lists so it reflects the new language.
      UpdateProperties();
      base.UpdateLanguage();
    }
    #endregion

    #region PropertyGridPanel
    /// <summary>
    /// The property grid control.
    /// </summary>
    public PropertyGridPanel PropertyGridPanel
    {
      get { return propertyGridPanel; }
    }
    #endregion

    #region RibbonPresentation
    private Components.IRibbonPresentation _ribbonPresentation;

    /// <summary>
    /// A change of ribbon colour scheme is passed on to the grid.
    /// </summary>
    private void OnRibbonPresentationChanged(object sender, EventArgs e)
    {
      propertyGridPanel.UpdateColorScheme();
    }
    #endregion

    #region Visible changed
    /// <summary>
    /// Ensures that every time the panel becomes visible, we update the properties.
    /// </summary>
    private void Control_VisibleChanged(object sender, EventArgs e)
    {
      UpdateProperties();
    }
    #endregion

    #region Paint
    /// <summary>
    /// Captures when the panel is being drawn and dirtys the values if necessary.
    /// </summary>
    public override void Paint(ItemPaintArgs pa)
    {
      // Runs any rebuild flagged by updatePending before drawing.
      CheckUpdateProperties();
      base.Paint(pa);
    }
    #endregion

    #region OnPropertyGridValueChanged
    /// <summary>
    /// Fires whenever a property is changed.  Stores data needed for
    /// later re-selection of the property.
    /// </summary>

    void OnPropertyGridValueChanged(object sender, PropertyValueChangedEventArgs e)
    {
      {
        // The edited item and its labels are recorded before RefreshPropertyGrid runs, so the item
        // can be selected again by its labels.
        lastGridItem = propertyGridPanel.SelectedGridItem;
        lastGridItemLabel = lastGridItem.Label;
        lastGridItemParentLabel = lastGridItem.Parent.Label;

        // The list holds only edits whose property has a setter delegate; when it is empty,
        // nothing is applied or journaled here.
        if (propertyDelegateList.Count > 0)
        {
          bool toolAlreadyHandled = false;
          IHasToolProperties toolWithProperties = this.Window.ActiveTool as IHasToolProperties;
          if (toolWithProperties != null && !toolWithProperties.Ignore)
          {
            toolAlreadyHandled = toolWithProperties.HandlePropertiesChanged(propertyDelegateList);
          }
          // The queued setters run as one ExecuteSetterDelegateListCommand with the first entry's
          // undo tag, unless the active tool reports that it handled them.
          if (!toolAlreadyHandled)
            ExecuteSetterDelegateListCommand.Execute(propertyDelegateList, propertyDelegateList[0].First.UndoTag);

          PropertyGridJournaler.JournalPropertyValueChanged(propertyDelegateList);

          // Cleared before the refresh so the next edit starts a fresh batch.
          propertyDelegateList.Clear();
          propertyGridPanel.RefreshPropertyGrid();

          // The item is selected again only when the last rebuild kept the scroll position, that
          // is, for the same tool or an unchanged selection.
          if (lastGridItem != null && preserveScrollPosition)
          {
            var selectedItem = new SelectedItem() 
                { 
                  GroupLabel = lastGridItemParentLabel,
                  Label = lastGridItemLabel 
                };
            ScrollToPreviousPosition(selectedItem);
          }
        }

        return;
      }
    }
    #endregion

    /// <summary>
    /// Queues the setter instead of running it and sets SetterExecuted to true;
    /// OnPropertyGridValueChanged applies the queue later.
    /// </summary>
    void OnProxySetValue(object sender, PropertyDataEventArgs e)
    {
      if (e.PropertyData.SetterDelegate != null)
      {
        e.SetterExecuted = true;
        propertyDelegateList.Add(new Pair<PropertyData, object>(e.PropertyData, e.Value));
      }
    }

    /// <summary>
    /// Rebuilds the grid from the tool's new lists, leaving the stored tool, selection and scroll
    /// flags as they are.
    /// </summary>
    void toolWithProperties_PropertiesChanged(object sender, EventArgs e)
    {
      IHasToolProperties toolWithProperties = sender as IHasToolProperties;
      ResetPropertyGrid();
      var toolProperties = toolWithProperties.Properties;
      SetPropertyGrid(toolProperties, EmptyCollection<ICommonProperties>.Default);
    }

    /// <summary>
    /// Handles only a non-null new tool. It re-evaluates the enhanced panel or grid, moves the
    /// PropertiesChanged subscription from the previous properties tool to the new one, and
    /// activates this dock item when the new tool has properties. Without a window, the previous
    /// tool is unhooked and prevToolWithProperties becomes null.
    /// </summary>
    void ActiveToolChanged(object sender, ToolChangedEventArgs e)
    {
      {
        var newTool = e.NewValue;

        if (newTool == null)
          return;

        IHasToolProperties toolWithProperties = null;
        bool requiresActivation = false;

        if (this.Window != null)
        {
          CheckAndUpdateEnhancedPropertiesPanel();
          toolWithProperties = newTool as IHasToolProperties;
          if (toolWithProperties != null)
          {
            toolWithProperties.PropertiesChanged += new EventHandler(toolWithProperties_PropertiesChanged);
            requiresActivation = true;
          }
        }

        if (prevToolWithProperties != null)
          prevToolWithProperties.PropertiesChanged -= new EventHandler(toolWithProperties_PropertiesChanged);
        prevToolWithProperties = toolWithProperties;

        if (requiresActivation)
          this.Activate();

        return;
      }
    }

    private void CheckAndUpdateEnhancedPropertiesPanel()
    {
      if (false == TryShowEnhancedPropertiesPanel())
      {
        UpdateProperties();
      }
    }

    private void SelectionChanged(object sender, SelectionEventArgs e)
    {
      // Changes whose originator is SelectionAction.Data are ignored; only other selection changes
      // rebuild the panel.
      if (e.Originator != SelectionAction.Data)
      {
        CheckAndUpdateEnhancedPropertiesPanel();
      }
    }

    private void OnSelectionChanged(object sender, SelectionEventArgs e)
    {
      SelectionChanged(sender, e);
    }

    /// <summary>
    /// When a command is completed, update the panels
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="eventArgs"></param>
    void CommandCompleted(object sender, CommandCommittedEventArgs eventArgs)
    {
      if (eventArgs.UndoStepAdded)
      {
        UpdateProperties();
      }
    }

    /// <summary>
    /// Hooks OnProxySetValue to every DynamicPropertyList and removes properties whose journal name
    /// is in the application's suppressed set; a list with identifier "Mesh" and property "Size"
    /// gives "Mesh/Size". It shows the help pane when a property asks for it. The whole array, null
    /// and non-list entries included, goes to the grid only when at least one list still has
    /// properties; if every property is suppressed, the grid stays as it was.
    /// </summary>
    public void SetPropertyGrid(object[] properties, ICollection<ICommonProperties> commonProxies)
    {
      if (properties == null || properties.Length == 0)
        return;

      bool succeeded = false;
      foreach (object obj in properties)
      {
        if (obj != null)
        {
          DynamicPropertyList proxy = obj as DynamicPropertyList;
          if (proxy != null)
          {
            string proxyJournalName = proxy.JournalIdentifier;
            LazyList<PropertyData> suppressedProperties = new LazyList<PropertyData>();
            proxy.SetValue += new PropertyDataEventHandler(this.OnProxySetValue);
            foreach (PropertyData i in proxy.Properties)
            {
              string propertyJournalName = string.IsNullOrEmpty(proxyJournalName) ? i.JournalName : string.Format("{0}/{1}", proxyJournalName, i.JournalName);
              if (ApplicationManager.Application.SuppressedProperties.Contains(propertyJournalName))
                suppressedProperties.Add(i);

              if (i.RequestHelpWindow)
              {
                propertyGridPanel.HelpVisible = true;
                break;
              }
            }
            if (suppressedProperties.Any())
              CollectionHelper.RemoveRange(proxy.Properties, suppressedProperties);
            if (proxy.Properties.Count > 0)
              succeeded = true;
          }
        }
      }
      if (succeeded)
      {
        propertyGridPanel.SetSelectedObjects(properties, commonProxies);
        propertyGridPanel.ToggleGridItems();
      }
    }

    /// <summary>
    /// Unhooks OnProxySetValue from every list now shown and then empties the grid, so a list shown
    /// again is not hooked twice.
    /// </summary>
    public void ResetPropertyGrid()
    {
      var selectedObjects = this.propertyGridPanel.SelectedObjects;
      if (selectedObjects == null)
        return;

      foreach (object proxy in selectedObjects)
      {
        DynamicPropertyList dynamicProxy = proxy as DynamicPropertyList;
        if (dynamicProxy != null)
          dynamicProxy.SetValue -= this.OnProxySetValue;
      }
      this.propertyGridPanel.SetSelectedObjects(null, EmptyCollection<ICommonProperties>.Default);
    }

    #region CheckUpdateProperties
    void CheckUpdateProperties()
    {
      if (updatePending)
        UpdateProperties();
    }
    #endregion

    /// <summary>
    /// Checked by Paint through CheckUpdateProperties and cleared each time UpdateProperties resets
    /// the grid.
    /// </summary>
    bool updatePending;
    /// <summary>
    /// True when the last rebuild was for the same tool or an unchanged selection; it decides
    /// whether the edited item is selected again after an edit.
    /// </summary>
    bool preserveScrollPosition;
    #endregion
  }
}

/*
 * Provides the interactive welding-symbol tool. It wraps a WeldingSymbolInteractionHandler, which
 * handles validation, hints and drag state, and adds selection filtering, a mini toolbar chosen by
 * the current selection and a HUD options panel. Enabling the tool wires up selection and
 * active-window events, and each selection change rebuilds the extended options panel from the
 * mini toolbar that the single selection would show. BuildHudExtendedOptions turns that toolbar's
 * buttons into a UICommandNode tree, mirrors it as dropdown and plain buttons in an options group,
 * disposes the temporary toolbar and raises ExtendedOptionsUpdated. The options group and its
 * update handler are static, so all instances share them.
 */
namespace OblaLio.UserInterface
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Windows.Forms;

  using DevComponents.DotNetBar;

  using OblaLio.Collections;
  using OblaLio.Geometry;

  using UICommands;

  internal partial class WeldingSymbolTool : DynamicDatumTool, ISelectionPostFilter, ICustomSelection, IMiniToolbar, IHasToolHints, IHasHudViewModelInfo, IHasToolOptions, IHasExtendedOptions
  {
    /// <summary>
    /// Created in the constructor and enabled or disabled in step with the tool in IsEnabled;
    /// validation, hints, drag state and preselection answers all come from it.
    /// </summary>
    private WeldingSymbolInteractionHandler handler;

    /// <summary>
    /// Static, so one group is shared by every tool instance; BuildHudExtendedOptions disposes the
    /// previous group before it creates a new one or leaves it absent.
    /// </summary>
    private static IDynamicToolOptionsPanelGroup extendedOptionsGroup;
    /// <summary>
    /// Holds at most one subscriber, because the ExtendedOptionsUpdated add accessor clears it
    /// before adding.
    /// </summary>
    private static EventHandler extendedOptionsUpdated;

    /// <summary>
    /// Panel handed over by InitializeExtendedOptions; while it is null, selection changes and
    /// disabling do not rebuild any extended options.
    /// </summary>
    private IDynamicToolOptionsPanel extended;

    public WeldingSymbolTool(IInteractionWindow window)
      : base(window)
    {
      this.handler = new WeldingSymbolInteractionHandler(window);
    }

    public override bool IsEnabled
    {
      get => base.IsEnabled;
      set
      {
        // Comparing first keeps repeated sets of the same value from subscribing the event
        // handlers twice or unsubscribing handlers that were never added.
        if (value != this.IsEnabled)
        {
          base.IsEnabled = value;
          base.EnableHandler(this.handler, value);
          ((IHasSelection)this.CurrentContext).UpdateSelections();

          if (value)
          {
            // The post filter is pushed only when an active window and this tool's window both
            // exist; the pop on deactivation needs only this tool's window, as popping a filter
            // that is not on the stack does nothing.
            if (InteractionWindow.ActiveWindow != null && this.Window != null)
              ((IHasSelectionPostFilters)this.Window).PushSelectionPostFilter(this, true);
            InteractionWindow.ActiveWindowChanged += this.InteractionWindow_ActiveWindowChanged;
            this.Window.SelectionChanged += this.InteractionWindow_SelectionChanged;
            return;
          }
          if (this.Window != null)
            (this.Window as IHasSelectionPostFilters).PopSelectionPostFilter(this, true);
          InteractionWindow.ActiveWindowChanged -= this.InteractionWindow_ActiveWindowChanged;
          this.Window.SelectionChanged -= this.InteractionWindow_SelectionChanged;
          // Rebuilding with enable false disposes the shared group without making a new one, and
          // still raises ExtendedOptionsUpdated so the listener sees the emptied panel.
          if (this.extended != null)
          {
            this.extended.Clear();
            BuildHudExtendedOptions((IInteractionWindow)this.Window, this.extended, (IMiniToolbar)this, false);
          }
        }
      }
    }

    private void InteractionWindow_ActiveWindowChanged(object sender, ActiveWindowChangedEventArgs e)
    {
    }

    private void InteractionWindow_SelectionChanged(object sender, SelectionEventArgs e)
    {
      var newSelectionPoints = ((IHasSelection)this.CurrentContext).SelectionPoints;
      if (newSelectionPoints.Count > 0)
      {
        var point = newSelectionPoints.GetFirstMember().Target;
      }
      if (this.extended != null)
      {
        var selection = ((IHasSelection)this.CurrentContext).SingleSelection;
        this.extended.Clear();
        // The panel is filled only when the single selection is a weld handle or a reference line
        // handle; any other selection rebuilds it empty.
        BuildHudExtendedOptions((IInteractionWindow)this.Window, this.extended, (IMiniToolbar)this, selection is WeldHandle || selection is ReferenceLineHandle);
      }
    }

    #region IDynamicToolDefinition Members

    /// <summary>
    /// Delegates to the handler with the dynamic datum mode flag; the preselection argument is not
    /// passed on.
    /// </summary>
    public virtual bool IsValid(IEvaluation target, bool preselection)
    {
      return this.handler.IsValid(target, this.DynamicDatumMode);
    }

    #endregion

    #region ICustomSelection Members

    /// <summary>
    /// Gives the same answer for every selection type: what the handler reports for preselection
    /// while dragging.
    /// </summary>
    bool? ICustomSelection.IsSelectionAllowed(CustomSelectionType customSelectionType)
    {
      return this.handler.PreselectionWhileDragging;
    }

    #endregion

    #region IMiniToolbar Members

    public virtual MiniToolbarBase MiniToolbarInstance
    {
      get
      {
        var context = this.CurrentContext;

        // No toolbar is offered while a drag is in progress.
        if (this.handler.IsDragging)
          return null;

        // Only a selection of exactly one item gets a toolbar; the reference line check runs
        // first, so an item implementing both interfaces gets the reference line toolbar.
        if (((IHasSelection)context).Selection.Count == 1)
        {
          foreach (var selectionItem in ((IHasSelection)context).Selection)
          {
            var referenceLineHandle = selectionItem as IReferenceLineHandle;
            if (referenceLineHandle != null)
            {
              return new WeldingSymbolReferenceLineMiniToolbar(referenceLineHandle);
            }
            else
            {
              var weldHandle = selectionItem as IWeldHandle;
              if (weldHandle != null)
              {
                return new WeldSymbolMiniToolbar(weldHandle);
              }
            }
          }
        }

        return null;
      }
    }

    public virtual bool DisplayedOnSelection(object selectedObject)
    {
      return true;
    }

    #endregion

    #region ToolBase Members

    public override void MenuOpening(MenuEventArgs e)
    {
      NoteLeaderTool.AddLeaderContextMenu(this.Window, e);
      base.MenuOpening(e);
    }

    #endregion

    #region IHasToolHints Members

    /// <summary>
    /// In dynamic datum mode a fixed hunting hint replaces the handler's own hint.
    /// </summary>
    string IHasToolHints.Hint => this.DynamicDatumMode ? Properties.HintResources.DynamicDatumHunting : this.handler.Hint;

    #endregion

    /// <summary>
    /// Null when the base class holds a handler of another type.
    /// </summary>
    private WeldingSymbolInteractionHandler InteractionHandler => base.InteractionHandler as WeldingSymbolInteractionHandler;


    /// <summary>
    /// Only sets the handler's flag; what gets skipped is decided by the handler.
    /// </summary>
    public void SkipNextStartClick()
    {
      this.handler.SkipNextStartClick = true;
    }

    public event EventHandler ExtendedOptionsUpdated
    {
      add
      {
        // Clearing first means each subscription replaces the previous one; because the backing
        // field is static, the last subscriber across all instances wins.
        extendedOptionsUpdated = null;
        extendedOptionsUpdated += value;
      }
      remove
      {
        extendedOptionsUpdated -= value;
      }
    }

    /// <summary>
    /// When enable is true, panel must be non-null. The mini toolbar is created here, read for its
    /// commands and disposed, so only command names reach the panel.
    /// </summary>
    public static void BuildHudExtendedOptions(IInteractionWindow window, IDynamicToolOptionsPanel panel, IMiniToolbar miniToolbar, bool enable)
    {
      if (extendedOptionsGroup != null)
      {
        extendedOptionsGroup.Dispose();
        extendedOptionsGroup = null;
      }

      if (enable)
      {
        extendedOptionsGroup = panel.CreateGroup(true);

        var container = extendedOptionsGroup.CreateItemContainer(OptionGroupOrientation.Vertical, false);

        var toolbar = miniToolbar.MiniToolbarInstance;
        // A null toolbar, for example during a drag or with several items selected, gives an empty
        // container rather than an error.
        foreach (UICommandNode node in toolbar == null ? Enumerable.Empty<UICommandNode>() : UICommandNode.CommandNodes(toolbar))
        {
          // Only one level is mirrored: a node with children becomes a dropdown row, and only its
          // direct children become its sub-items.
          if (node.Children.Any())
          {
            var button = extendedOptionsGroup.CreateDropdownButton(node.Command.CommandName, OptionButtonStyle.DropDownRow);
            button.AutoExpandOnClick = true;

            foreach (UICommandNode child in node.Children)
            {
              button.SubItems.Add(extendedOptionsGroup.CreateButton(child.Command.CommandName, OptionButtonStyle.DropDownRow, null));
            }
            container.SubItems.Add(button);
          }
          else
          {
            container.SubItems.Add(extendedOptionsGroup.CreateButton(node.Command.CommandName, OptionButtonStyle.DropDownRow, null));
          }
        }

        toolbar?.Dispose();
        extendedOptionsGroup.SubItems.Add(container);
      }

      // Raised whether enable is true or false, with the window's active tool as sender.
      extendedOptionsUpdated?.Invoke(window.ActiveTool, EventArgs.Empty);
    }

    #region IToolOptions Members

    public string CommandName => "WeldingSymbolTool";

    public string ToolState => string.Empty;

    public IList<UICommand> GestureHints => Collections.EmptyList<UICommand>.Default;

    #region IHasExtendedOptions Members

    /// <summary>
    /// Only the panel reference is stored or cleared; nothing is built until the selection changes.
    /// </summary>
    public void InitializeExtendedOptions(IDynamicToolOptionsPanel extended, bool enable)
    {
      if (enable)
      {
        this.extended = extended;
      }
      else
      {
        this.extended = null;
      }
    }

    #endregion

    #region IHasPrimaryOptions Members

    public void InitializePrimaryOptions(IDynamicToolOptionsPanel primaryOptionsPanel, bool enable)
    {
    }

    #endregion

    #region IToolOptions Members

    public UserControl OptionsPanel => null;

    public string OptionsPanelName => string.Empty;

    public void InitializeToolOptions(IDynamicToolOptionsPanel optionsPanel, bool enable)
    {
    }

    public event EventHandler PanelChanged;

    /// <summary>
    /// Raises PanelChanged only when someone has subscribed.
    /// </summary>
    protected virtual void OnPanelChanged()
    {
      if (PanelChanged != null)
      {
        PanelChanged(this, EventArgs.Empty);
      }
    }
    #endregion

    #endregion

    private partial class UICommandNode
    {
      private List<UICommandNode> children;

      /// <summary>
      /// Builds the subtree under baseItem with a buttons set shared by the whole walk, so each
      /// button joins the first node that reaches it. A button without a command gets no node, but
      /// Enum still descends into it. If child A has no command and holds B, B becomes a direct
      /// child of this node.
      /// </summary>
      public UICommandNode(ButtonItem baseItem, HashSet<ButtonItem> buttons)
      {
        this.Command = UICommandManager.Instance.GetComponentCommand(baseItem.Name);
        this.children = new List<UICommandNode>();
        foreach (ButtonItem button in Enum(baseItem, buttons))
        {
          if (UICommandManager.Instance.GetComponentCommand(button.Name) != null)
          {
            this.children.Add(new UICommandNode(button, buttons));
          }
        }
      }

      public UICommand Command { get; private set; }

      /// <summary>
      /// Yields the list lazily so callers cannot change it.
      /// </summary>
      public IEnumerable<UICommandNode> Children
      {
        get
        {
          foreach (var child in this.children)
          {
            yield return child;
          }
        }
      }

      /// <summary>
      /// Depth-first and lazy. A button enters the shared set before it is yielded, so the child
      /// node built from it claims that button's sub-buttons first. When this loop then recurses
      /// into them, they are skipped.
      /// </summary>
      private IEnumerable<ButtonItem> Enum(BaseItem baseItem, HashSet<ButtonItem> buttons)
      {
        foreach (BaseItem nested in baseItem.SubItems)
        {
          var button = nested as ButtonItem;
          if (button != null && !buttons.Contains(button))
          {
            buttons.Add(button);
            yield return button;
          }

          var item = nested as BaseItem;
          if (item != null)
          {
            foreach (ButtonItem bt in Enum(item, buttons))
            {
              yield return bt;
            }
          }
        }
      }

      /// <summary>
      /// Lazy: each top-level node is built while the walk is paused, so its constructor's
      /// additions to the shared set stop nested buttons from appearing again as top-level nodes.
      /// Buttons whose command is missing, or hidden when onlyVisible is set, are skipped. Their
      /// sub-buttons stay unclaimed and surface later as top-level nodes.
      /// </summary>
      public static IEnumerable<UICommandNode> CommandNodes(Control control, bool onlyVisible = true)
      {
        var buttons = new HashSet<ButtonItem>();
        foreach (ButtonItem baseItem in WalkButtonItems(control, buttons))
        {
          var command = UICommandManager.Instance.GetComponentCommand(baseItem.Name);
          if (command == null || (onlyVisible && !command.Visible))
          {
            continue;
          }

          yield return new UICommandNode(baseItem, buttons);
        }
      }

      /// <summary>
      /// Looks only at the first child control, and only when it is an ItemPanel; otherwise nothing
      /// is yielded.
      /// </summary>
      private static IEnumerable<ButtonItem> WalkButtonItems(Control control, HashSet<ButtonItem> buttons)
      {
        var controls = control.Controls;
        if (controls.Count > 0)
        {
          var panel = controls[0] as ItemPanel;
          if (panel != null)
          {
            foreach (object baseItem in panel.Items)
            {
              var item = baseItem as BaseItem;
              if (item == null)
              {
                continue;
              }

              // Panel items themselves are never yielded, only buttons found in their sub-item
              // collections at any depth.
              foreach (SubItemsCollection sc in WalkSubItemsCollections(item))
              {
                foreach (object nested in sc)
                {
                  var button = nested as ButtonItem;
                  if (button != null && !buttons.Contains(button))
                  {
                    buttons.Add(button);
                    yield return button;
                  }
                }
              }
            }
          }
        }
      }

      /// <summary>
      /// Yields the item's own SubItems first, then those of every nested item, depth-first.
      /// </summary>
      private static IEnumerable<SubItemsCollection> WalkSubItemsCollections(BaseItem baseItem)
      {
        yield return baseItem.SubItems;
        foreach (object nested in baseItem.SubItems)
        {
          var item = nested as BaseItem;
          if (item == null)
          {
            continue;
          }
          foreach (SubItemsCollection sc in WalkSubItemsCollections(item))
          {
            yield return sc;
          }
        }
      }
    }
  }
}

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using RalvoLio.ViewModels.Options;
using OblaLio.UserInterface;
using OblaLio.Xsd;

namespace OblaLio.ViewModels.Options
{
  /// <summary>
  /// View model for the tool options panel, holding groups built in code or read from XML.
  /// </summary>
  internal class ToolOptionsViewModel : ToolOptionsBaseViewModel, IToolOptionsViewModel, IDynamicToolOptionsPanel
  {
    #region Members
    private bool _IsValid = true;
    private ObservableCollection<IToolOptionsGroupViewModel> _Groups = new ObservableCollection<IToolOptionsGroupViewModel>();
    private bool _Initializing = false;
    #endregion Members

    #region Methods
    /// <summary>
    /// The items passed in are ignored; calling this only marks the panel invalid.
    /// </summary>
    public void AddGroupItems(params object[] groupItems)
    {
      IsValid = false;
    }

    public void Refresh()
    {
    }
    #endregion Methods

    #region Events
    /// <summary>
    /// A handler added here is raised at once, and so are any handlers already attached, so a late
    /// subscriber still gets the event.
    /// </summary>
    public event EventHandler Loaded
    {
      add
      {
        this._Loaded += value;
        if (this._Loaded != null) this._Loaded(this, new EventArgs());
      }
      remove { this._Loaded -= value; }
    }
    private event EventHandler _Loaded;
    #endregion Events

    public void UpdateAlignment()
    {
    }

    #region Panel Builder
    /// <summary>
    /// Creates a new panel group.
    /// </summary>
    public IDynamicToolOptionsPanelGroup CreateGroup(string header, Image image, string imageKey, int? index = null)
    {
      var _Item = new ToolOptionsGroupViewModel(header, image, imageKey);
      // Inserts at index when one is given; an out-of-range index throws from the collection.
      if (index.HasValue) { this._Groups.Insert(index.Value, _Item); }
      else { this._Groups.Add(_Item); }
      return _Item;
    }
    #endregion Panel Builder

    #region Properties
    public bool IsValid
    {
      get { return _IsValid; }
      private set { if (this._IsValid != value) { this._IsValid = value; this.Notify("IsValid"); } }
    }

    public ObservableCollection<IToolOptionsGroupViewModel> Groups
    {
      // Returns null while initializing so bindings see no groups. The Initializing setter raises
      // "Groups" so bindings read the collection again when initializing ends.
      get { return (this._Initializing == false) ? this._Groups : null; }
      private set
      {
        if (this._Groups != value)
        {
          this._Groups = value;
          if (this._Initializing == false) this.Notify("Groups");
        }
      }
    }

    public bool Initializing
    {
      get { return this._Initializing; }
      set { if (this._Initializing != value) { this._Initializing = value; this.Notify("Groups"); } }
    }
    #endregion

    #region Group management
    /// <summary>
    /// Clears the options viewModel
    /// </summary>
    public void Clear()
    {
      // Swaps in a new collection before disposing the old groups, so bindings never see groups
      // after they are disposed.
      var _Groups = this._Groups;
      Groups = new ObservableCollection<IToolOptionsGroupViewModel>();
      Dispose(_Groups);
      IsValid = true;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing) { Clear(); }
      base.Dispose(disposing);
    }

    private void Dispose(ObservableCollection<IToolOptionsGroupViewModel> groups)
    {
      foreach (var i in groups) { i.Dispose(); }
    }
    #endregion Group management

    #region Commands
    /// <summary>
    /// Retrieves all command names as a distinct HashSet of strings.
    /// </summary>
    /// <returns>The found command names.</returns>
    public HashSet<string> FindCommands()
    {
      var _Results = new HashSet<string>();
      FindCommands(this._Groups, _Results);
      return _Results;
    }

    /// <summary>
    /// Retrieves all command names from the groups as a distinct HashSet of strings.
    /// </summary>
    /// <param name="groups">The group to find commands for names in.</param>
    /// <param name="names">A distinct set of names to add to.</param>
    public static void FindCommands(ObservableCollection<IToolOptionsGroupViewModel> groups, HashSet<string> names)
    {
      foreach (var i in groups)
        FindCommands(i.Items, names);
    }

    /// <summary>
    /// Retrieves all command names from the items as a distinct HashSet of strings.
    /// </summary>
    /// <param name="items">The items to find commands for names in.</param>
    /// <param name="names">A distinct set of names to add to.</param>
    public static void FindCommands(ICollection<IToolOptionsBaseViewModel> items, HashSet<string> names)
    {
      // A null collection is accepted and treated as empty.
      if (items == null) return;
      foreach (var i in items)
      {
        var _Container = i as IToolOptionsContainerViewModel;
        if (_Container != null) { FindCommands(_Container.Items, names); }

        var _RolloverSelector = i as IToolOptionsRolloverExpandViewModel;
        if (_RolloverSelector != null) { FindCommands(_RolloverSelector.Expandable.Items, names); }

        var _CheckedTextBoxViewModel = i as IToolOptionsCheckedTextBoxViewModel;
        // A checked text box exposes its text box and check box only through these members, so
        // they are searched here.
        if (_CheckedTextBoxViewModel != null) { FindCommands(_CheckedTextBoxViewModel.TextBox, names); FindCommands(_CheckedTextBoxViewModel.CheckBox, names); }
        // Also records the item's own command, including containers.
        FindCommands(i, names);
      }
    }

    /// <summary>
    /// Finds the command name for an option and adds it to the hashset of unique names, if not empty.
    /// </summary>
    static void FindCommands(IToolOptionsBaseViewModel item, HashSet<string> names)
    {
      var _Controlled = item as ToolOptionsBaseViewModel;
      if (_Controlled != null && string.IsNullOrEmpty(_Controlled.CommandName) == false) { names.Add(_Controlled.CommandName); }
    }
    #endregion Commands

    #region Serialization
    public void PopulateFromXml(String name, SectionMode[] modes, IAddInToolCallback callback, IMouseHandler mouseHandler, String optionsXml, RibbonVersion ribbonVersion)
    {
      // Empty XML clears the groups and leaves the panel invalid.
      if (string.IsNullOrEmpty(optionsXml))
      {
        Clear();
        IsValid = false;
      }
      else
      {
        var _Object = OblaLio.Xsd.XsdDeserializer.Deserialize<OblaLio.Xsd.CT_CustomUI>(optionsXml).Item;

        // XML whose root item is not a panel leaves the existing groups in place.
        var _Panel = _Object as OblaLio.Xsd.CT_Panel;
        if (_Panel != null)
        {
          var _Groups = this._Groups;
          // Builds one group per XML group element, then disposes the old groups after the swap.
          Groups = new ObservableCollection<IToolOptionsGroupViewModel>(
            _Panel.group.Select(g => new ToolOptionsGroupViewModel(g)));
          Dispose(_Groups);
        }
      }
    }

    public IDynamicToolOptionsPanelGroup CreateGroup(bool hideOnCommandDisabled = false)
    {
      ToolOptionsGroupViewModel _Item = new ToolOptionsGroupViewModel(null, null, null);
      _Item.HideOnDisabled = hideOnCommandDisabled;
      this._Groups.Add(_Item);
      return _Item;
    }
    #endregion
  }
}

/*
 * Options page that lists the dockable panels as check boxes. Loading fills the list with each
 * eligible panel item, checked when it is currently visible. Saving applies the checks to item
 * visibility, shows or hides each affected dock bar, and stores a map from panel name to "True" or
 * "False" in user settings. The reset button only changes the checks, so nothing takes effect
 * until saving runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace OblaLio
{
  partial class CustomizePanelTabsOptionsControl : BaseOptionsPanelControl
  {
    public CustomizePanelTabsOptionsControl()
    {
      InitializeComponent();
      // One click toggles a check, and each row shows the item's Text property.
      panelTabsCheckedListBox.CheckOnClick = true;
      panelTabsCheckedListBox.DisplayMember = "Text";
    }

    protected override void OnLoad(EventArgs e)
    {
      base.OnLoad(e);
      if (DesignMode)
        return;

      PopulateCheckList();

      DisableControlsIfNecessary();
    }

    public override bool SaveChanges()
    {
      var settingsDictionary = new SettingsDictionary();
      // A set, so a bar that holds several changed items is refreshed only once.
      var barsToShowHide = new HashSet<Bar>();

      foreach (var item in panelTabsCheckedListBox.Items)
      {
        var panelDockItem = item as PanelDockItem;
        if (panelDockItem != null)
        {
          var showPanel = panelTabsCheckedListBox.CheckedItems.Contains(item);

          if (panelDockItem.Visible != showPanel)
          {
            // adjusting the vis on the panelItem but the panel itself has the visibiltiy set
            var bar = MainForm.MainFormManager.DockingManager.GetBar(panelDockItem);
            if (bar != null)
              barsToShowHide.Add(bar);

            panelDockItem.Visible = showPanel;
          }

          // Removing first lets a repeated name replace the earlier entry.
          if (settingsDictionary.ContainsKey(panelDockItem.Name))
            settingsDictionary.Remove(panelDockItem.Name);
          
          settingsDictionary.Add(panelDockItem.Name, showPanel.ToString());
        }
      }

      MainForm.Instance.UpdateSrAdditionalPanelsBarVisibility();

      foreach (var bar in barsToShowHide)
      {
        // A bar stays visible only while at least one of its items is visible.
        var visibility = bar.Items.Cast<BaseItem>().Any(baseItem => baseItem.Visible);
        bar.Visible = visibility;

        if (bar.Visible)
        {
          MainForm.MainFormManager.DockingManager.InitializeDocumentBar(bar);
        }
      }

      UserSettings.Default.CustomizedPanelTabs = settingsDictionary;
      
      return base.SaveChanges();
    }

    private void resetToDefault_Click(object sender, EventArgs e)
    {
      UserSettings.Default.CustomizedPanelTabs = null;
      // The value read back after the reset supplies the defaults. Names missing from it default
      // to checked below.
      var settingsDictionary = UserSettings.Default.CustomizedPanelTabs;

      for (var i = 0; i < panelTabsCheckedListBox.Items.Count; i++)
      {
        var item = panelTabsCheckedListBox.Items[i];
        // Every row is unchecked first, so rows that are not a PanelDockItem end up unchecked.
        panelTabsCheckedListBox.SetItemChecked(i, false);

        var panelDockItem = item as PanelDockItem;
        if (panelDockItem != null)
        {
          bool defaultToCheck;
          string valueString;
          if (settingsDictionary.TryGetValue(panelDockItem.Name, out valueString))
            defaultToCheck = bool.Parse(valueString);
          else
            defaultToCheck = true;

          panelTabsCheckedListBox.SetItemChecked(i, defaultToCheck);
        }
      }
    }

    private void PopulateCheckList()
    {
      panelTabsCheckedListBox.Items.Clear();

      foreach (Panel panel in Enum.GetValues(typeof(Panel)))
      {
        // skip these panels
        if (panel == Panel.ChatMessages || panel == Panel.Console || panel == Panel.FileBrowser || panel == Panel.InfoBrowse || panel == Panel.Sidecar)
          continue;

        // In minimal mode only these five panels are offered. Outside it, panels that no dock bar
        // holds are skipped below.
        if (MinimalHelper.Instance.IsMinimalSr && panel != Panel.ModelTree && panel != Panel.DataModel && panel != Panel.Properties && panel != Panel.MasterModel && panel != Panel.SimulationTree)
          continue;

        var panelItem = MainForm.Instance.GetPanelItem(panel);
        if (panelItem == null)
          continue;

        if(!MinimalHelper.Instance.IsMinimalSr && MainForm.MainFormManager.DockingManager.GetBar(panelItem) == null)
          continue;
          
        panelTabsCheckedListBox.Items.Add(panelItem, panelItem.Visible);
      }
    }
  }
}

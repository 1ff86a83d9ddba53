/*
 * Builds and drives the application's ribbon: it loads ribbon XML documents into the ribbon
 * control, finds ribbon items by name, runs the Quick Access Toolbar (QAT) and its recent-commands
 * menu, and tracks tab switches for undo and history. Initialize is the entry point. It sizes the
 * ribbon, then AddTabs feeds one document after another through AddRibbon and Read to a versioned
 * RibbonXml reader, and then it hooks the control's tab and QAT events. QAT state is shared
 * through a cached item list that is rebuilt when qatItemsUpdateNeeded is set. Tab changes flow
 * into the undo stack unless the ignoreUndo flag is raised by ActivateRibbonTab. The class also
 * holds helpers for colour schemes, ribbon-bar sizing and Tab-key focus between ribbon text boxes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Rendering;
using DevComponents.DotNetBar.Ribbon;
using OblaLio.Api.V21;
using OblaLio.Collections;
using OblaLio.Components;
using OblaLio.Ribbon.V14;
using OblaLio.Ribbon.V15;
using OblaLio.Ribbon.V16;
using OblaLio.Ribbon.V17;
using OblaLio.Ribbon.V18;
using OblaLio.Ribbon.V20;
using OblaLio.Ribbon.V21;
using OblaLio.Ribbon.V22;
using OblaLio.Ribbon.V23;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using Session = OblaLio.UserInterface.Session;
using OblaLio.ViewModels.Ribbon;
using OblaLio.Commands;
using System.Linq;
using OblaLio.IoC;
using Unity;

namespace OblaLio.Ribbon
{
  using IComponent = System.ComponentModel.IComponent;
  /// <summary>
  /// Resolved through the IoC container, not held as a static singleton. Most members reach the
  /// ribbon control through the lazily cached RibbonControl and MainForm properties.
  /// </summary>
  internal class RibbonManager
  {
    #region Member Variables
    #region Addin Ribbons
    /// <summary>
    /// Each "Added" flag guards a ribbon that may be requested more than once, both during startup
    /// and from the Show methods. This keeps its XML from being read twice.
    /// </summary>
    private bool revEngRibbonAdded = false;
    private bool manufacturingRibbonAdded = false;
    private bool threeDPrintingRibbonAdded = false;
    private bool subdivisionSurfacesRibbonAdded = false;
    #endregion
    // QAT
    #region QAT Variables
    private string[] defaultQatMruCommands;
    /// <summary>
    /// Used in place of defaultQatMruCommands when the minimal mode is active.
    /// DefaultQatMruCommands makes that choice.
    /// </summary>
    private string[] minimalDefaultQatMruCommands;
    /// <summary>
    /// Prefix for the proxy commands and buttons made for the QAT recent-commands menu.
    /// IsValidQatMruCommand rejects any command with this prefix, so those proxies never enter the
    /// recent list themselves.
    /// </summary>
    private const string qatCommandPrefix = "QatMru";
    /// <summary>
    /// Set whenever the QAT contents may have changed. The QatItems getter then rebuilds
    /// cachedQatItems on its next read.
    /// </summary>
    private bool qatItemsUpdateNeeded;
    /// <summary>
    /// Flattened QAT item list, including nested items, built by GetQatItems. It stays null until
    /// first read.
    /// </summary>
    private ArrayList cachedQatItems;
    #endregion
    // Lookup components for ribbon controls
    private readonly WeakDictionary<string, IComponent> ribbonControls = new WeakDictionary<string, IComponent>();

    /// <summary>
    /// Namespace written on the root customUI element by Write.
    /// </summary>
    private const string xmlns = "http://schemas.ribbonhost.example/customui";

    /// <summary>
    /// Filled lazily from MainForm by the RibbonControl property. It stays null until a main form
    /// with a ribbon exists.
    /// </summary>
    private RibbonControl ribbonControl;

    private MainForm mainForm;
    private QatCustomizeItem qatCustomizeItem;
    /// <summary>
    /// Supplies the ribbon style that ChangeExplorerBarColorScheme reads to pick title and
    /// background colours.
    /// </summary>
    private readonly IRibbonPresentation _ribbonPresentation;
    /// <summary>
    /// Receives each ribbon document as well when the WPF overlay ribbon option is on.
    /// </summary>
    private readonly IXmlRibbon _xmlRibbon;
    /// <summary>
    /// Recent active-tab commands, with a capacity of 10. PreviousRibbonTabCommand reads the
    /// second-newest entry.
    /// </summary>
    private readonly LimitedQueue<UICommand> ribbonTabHistory = new LimitedQueue<UICommand>(10);
    /// <summary>
    /// The tab that was active after the last recorded switch. It serves as the "from" side of the
    /// next undo step.
    /// </summary>
    private UICommand previousRibbonTabCommandForUndo;
    private bool initialTabSet;
    /// <summary>
    /// Raised around switches made by the program so that RibbonControl_SelectedRibbonTabChanged
    /// records no undo step for them.
    /// </summary>
    private readonly Flag ignoreUndo = new Flag();

    #endregion // Member variables

    #region Behaviour

    /// <summary>
    /// Loads every ribbon document for the current licence and options, in sequence. Viewer
    /// licences get only the viewer ribbon. Other licences get the licence-specific ribbons, the
    /// module ribbons and then the fixed set of tabs. Each AddRibbon call swallows its own errors,
    /// so one broken document does not stop the rest.
    /// </summary>
    private void AddTabs(ICollection<IBaseModule> modules)
    {
      // With the overlay option on, these three documents go only to the overlay host here, not to
      // the ribbon control.
      if (IncubatorOptions.WPFOverlayRibbon)
      {
        _xmlRibbon.AddTab(Properties.Resources.DesignRibbon);
        _xmlRibbon.AddTab(Properties.Resources.DetailRibbon);
        _xmlRibbon.AddTab(Properties.Resources.DisplayRibbon);
      }

      // A viewer licence takes this branch alone, so nothing else in this method runs for it.
      if (License.Instance.IsViewer)
      {
        AddRibbon(Properties.Resources.ViewerRibbon);
      }
      else
      {
        // For SR3/MS we have an additional set of design tools
        if (License.Instance.IsWellaria)
        {
          AddRibbon(Properties.Resources.WellariaDesignRibbon);
        }

        if (License.Instance.IsTorbeFen)
        {
          // A TorbeFen licence gets the Measure ribbon here. The module loop below then skips its
          // own Measure ribbon, so it is never added twice.
          AddRibbon(Properties.Resources.RSDesignRibbon);
          AddRibbon(Properties.Resources.MeasureRibbon);
        }

        #region Moved Shore and Share options here

        // If the Force Legacy SharedTopo option is on, don't do anything
        if (!IncubatorOptions.ForceLegacyShareTopo)
        {
          // If this is the embedded version of the application (MELMEDEX Workbench, Geometry Tab only)
          // Turn off ShareTopologyText
          //
          // (or)
          //
          // If this is the embedded version of the application and its the Design Tab
          // we want to show the standard OblaLio Design Tab, but if the MELMEDEX Addin is loaded
          // we want to show the SharedTopo tab.
          //
          if (MainForm.Instance.MelmedexAddinsLoaded || ApplicationHelper.Instance.IsEmbedded && IncubatorOptions.MelmedexModelingIntegration || IncubatorOptions.MelmedexMeshingIntegration)
          {
            // In the condition above, && binds tighter than ||, so it reads A || (B && C) || D.
            // For example, MelmedexMeshingIntegration alone switches the option on even when the
            // application is not embedded.
            IncubatorOptions.Default.SetOption(IncubatorOptions.ShareTopologyText, true);
          }
        }

        // Show "CAE AT" Ribbon if option is switched on
        UICommandManager.Instance.GetUICommand("CaeSTRibbonGroup").Visible = IncubatorOptions.ShareTopo;
        // Both ShareTopo display groups follow the same option as the CAE group.
        UICommandManager.Instance.GetUICommand("ShareTopoSharedDisplayRibbonGroup").Visible = IncubatorOptions.ShareTopo;
        UICommandManager.Instance.GetUICommand("ShareTopoFreeDisplayRibbonGroup").Visible = IncubatorOptions.ShareTopo;

        UICommand caeIcepakRibbonGroupCommand = UICommandManager.Instance.GetUICommand("CaeIcepakRibbonGroup");
        bool icepakToolsEnabled = IncubatorOptions.IcepakTools;
        // The Icepak group is shown either by the licence or by the option. When both are false it
        // is hidden.
        caeIcepakRibbonGroupCommand.Visible = License.Instance.IsMelmedex || icepakToolsEnabled;
        #endregion

        // Add the ribbons of all modules loaded into OblaLio
        foreach (IBaseModule module in modules)
        {
          // This is done elsewhere in the OblaLio 5.0 cycle for SR2 it was in this loop before
          if (module is MelmedexMeshingModule)
          {
            // Meshing modules are skipped here. They are added after the Workbench ribbon, and
            // only when that ribbon's conditions hold.
            continue;
          }

          // A module with no ribbon XML adds nothing, and OnRibbonLoaded is not called for it.
          string ribbonXml = module.RibbonXml;
          if (ribbonXml != null)
          {
            AddRibbon(ribbonXml);

            // The full Measure ribbon is added immediately after the configuration module's
            // ribbon. TorbeFen licences got the Measure ribbon earlier in this method.
            if (module is AssemblyConfigurationsModule &&
                !License.Instance.IsTorbeFen)
            {
              // Add the full measure ribbon after the Config module
              AddRibbon(Properties.Resources.MeasureRibbon);
            }

            // Called only after the module's own ribbon, and the Measure ribbon where one follows
            // it, have been read. By then the module's items can be found by name.
            module.OnRibbonLoaded();
          }
        }

        // The Repair, Prepare, Workbench and Insert ribbons are added after all module ribbons, in
        // this fixed order.
        AddRibbon(Properties.Resources.RepairRibbon);

        // For MELMEDEX/Customer CAE Licenses, add the extra ribbons / tabs (for now)
        AddRibbon(Properties.Resources.PrepareRibbon);

        #region Added Workbench and Meshing Ribbons
        // For general distribution, the Workbench Tab is hidden - however for MELMEDEX (object model) users, this tab should
        // be visible, however it should be *disabled* if the required MELMEDEX components are not installed.  Most MELMEDEX
        // users should have these components, but for OEM Partners, they may not.
        UICommand wbRibbonTabCommand = UICommandManager.Instance.GetUICommand("WorkbenchRibbonTab");
        // The handler runs on every Update of the tab command, so the main form can hide the tab
        // whenever it has nothing in it.
        wbRibbonTabCommand.Update += (sender, e) => mainForm.HideWorkBenchTabIfEmpty();
        // One value drives both properties, so the tab is either visible and enabled or hidden and
        // disabled.
        wbRibbonTabCommand.Enabled = wbRibbonTabCommand.Visible = License.Instance.IsMelmedex || ApplicationHelper.Instance.MelmedexAddinsLoaded;

        AddRibbon(Properties.Resources.WorkbenchRibbon);

        // Initialise the SharedDisplay Context Ribbon Tab (hide it)
        CoreCommandContainer.Instance.InitialiseShowSharedTopoRibbonBar();

        // Add MELMEDEX Meshing Ribbon
        if (!ApplicationHelper.Instance.SpecialResultsActive && CyroTra.MelmedexEnvironment.IsWorkbenchInstalled)
        {
          // This second pass over the modules adds only meshing modules, so their ribbons come
          // after the Workbench ribbon.
          foreach (IBaseModule module in modules)
          {
            if (module is MelmedexMeshingModule)
            {
              string ribbonXml = module.RibbonXml;
              if (ribbonXml != null)
              {
                AddRibbon(ribbonXml);
                module.OnRibbonLoaded();
              }
            }
          }
        }

        // After both the MELMEDEX Object Model ribbon, and the "Meshing" Ribbons are loaded, the (disabled) Workbench (Model) Tab needs to sit
        // under the whole thing.
        #endregion

        if (License.Instance.IsVallalia)
        {
          // Exactly one of the two Insert ribbons is loaded, chosen by the licence.
          AddRibbon(Properties.Resources.InsertRibbonVallalia);
        }
        else
        {
          AddRibbon(Properties.Resources.InsertRibbon);
        }

        // The four optional ribbons below go through guarded Add methods. A later Show call
        // therefore cannot load them a second time.
        if (IncubatorOptions.ShowReverseEngineeringRibbon)
        {
          // this isn't actually a lazy ribbon, but it was the easiest way to get it to initialize after
          // the control is visible
          AddReverseEngineeringRibbon();
        }

        if (IncubatorOptions.Ribbon3DPrinting)
        {
          // As above
          Add3DPrintingRibbon();
        }

        if (IncubatorOptions.RibbonManufacturing)
        {
          // AS above (lazy)
          AddManufacturingRibbon();
        }

        if (IncubatorOptions.SubdivisionSurfaceRibbon)
        {
          //  Lazy initialization
          AddSubdivisionSurfacesRibbon();
        }

        if (License.Instance.IsKeyShotIncluded)
        {
          // The "about" group is added only when none of the three licence flags is set. The "get"
          // ribbon is added whenever the product is included.
          if (!License.Instance.KeyShotPro && !License.Instance.KeyShotHD && !License.Instance.IsFlex)
          {
            AddRibbon(Properties.Resources.AboutKeyShotGroupRibbon);
          }
          AddRibbon(Properties.Resources.GetKeyShotRibbon);
        }

        // algoryx, show the "Install add-in" group on the Connect tab if flex has a license
        if (License.Instance.Algoryx || License.Instance.FlexFeatureExists("ALG"))
        {
          // The add-in group is shown only while the add-in is licensed but not yet installed.
          if (!License.Instance.IsAlgoryxInstalled)
          {
            AddRibbon(Properties.Resources.GetAlgoryxAddinRibbon);
          }
        }

        AddRibbon(Properties.Resources.JournalRibbon);

        // A TorbeFen licence already received RSDesignRibbon at the top, so only other licences
        // get the small variant here.
        if (!License.Instance.IsTorbeFen)
        {
          AddRibbon(Properties.Resources.RSRibbonSmall);
        }
        AddConnectRibbon();

        // Passing true loads the reduced design and detail ribbons.
        if (License.Instance.IsELMEVIK)
        {
          AddELMEVIKRibbons(true);
        }
      }
    }

    /// <summary>
    /// Finds the <see cref="DevComponents.DotNetBar.RibbonTabItem"/> for a ribbon panel.
    /// </summary>
    /// <param name="ribbonPanel">The ribbon panel.</param>
    /// <returns></returns>
    public static RibbonTabItem GetTabItem(RibbonPanel ribbonPanel)
    {
      // Linear search over the top-level ribbon items. It returns the first tab whose Panel is the
      // given panel, or null when none matches.
      foreach (BaseItem baseItem in Instance.RibbonControl.Items)
      {
        RibbonTabItem tabItem = baseItem as RibbonTabItem;
        if (tabItem != null && tabItem.Panel == ribbonPanel)
        {
          return tabItem;
        }
      }

      return null;
    }

    /// <summary>
    /// Initializes the standard hole ribbon.
    /// </summary>
    public void InitializeStandardHoleRibbon()
    {
      // The ribbon is loaded and then its panel is sized and its tab hidden, so it exists but is
      // not visible. The tab stays hidden if the panel cannot be found by name.
      AddRibbon(Properties.Resources.StandardHoleRibbon);
      var ctrlCont = FindRibbonItem("StandardHole.standardHoleRibbonTab") as RibbonPanel;
      if (ctrlCont != null)
      {
        ResizeRibbonPanelToFitContents(ctrlCont);
        SetRibbonTabVisibility(UICommandManager.Instance.GetUICommand("StandardHoleRibbonTab"), false, false);
      }

    }

    /// <summary>
    /// Should be called directly after OblaLio.Api assembly is loaded
    /// </summary>
    /// <param name="IsReducedELMEVIK"></param>
    public void AddELMEVIKRibbons(bool IsReducedELMEVIK)
    {
      // When the argument is false, nothing is added.
      if (IsReducedELMEVIK)
      {
        AddRibbon(Properties.Resources.ELMEVIKDesignRibbon);

        AddRibbon(Properties.Resources.ELMEVIKDetailRibbon);

        // The laser colour button is added only when the ELMEVIK laser group exists. It is bound to
        // the shared Color command.
        if (FindRibbonItem("elmevikLaserParameterRibbonGroup") is RibbonBar)
        {
          //create new Color Button using elmevik.Color UICommand
          ColorButton elmevikLaserColorButton = new ColorButton(true, true, false, true, true, null);

          // The new button is bound to the shared Color command, so its state follows that
          // command.
          UICommand colorCommand = UICommandManager.Instance.GetUICommand("Color");
          UICommandManager.Instance.SetUICommand(elmevikLaserColorButton, colorCommand);

          elmevikLaserColorButton.ImagePosition = eImagePosition.Top;

          //insert new ColorButton into itemContainer
          ItemContainer elmevikLaserColorContainer = FindRibbonItem("elmevikDesignLaserParameterContainer1") as ItemContainer;
          // If the container is missing, the button is created but never shown.
          if (elmevikLaserColorContainer != null) elmevikLaserColorContainer.SubItems.Add(elmevikLaserColorButton);
        }

        //hack - set Ribbon combobox in the elmevik ribbon as fontCombo to show fonts rendered
        ComboBoxItem cboItem = FindRibbonItem("elmevikDetailFontsCombo") as ComboBoxItem;
        // The combo is switched to font mode only if the item was found. A missing item is
        // ignored.
        if (cboItem != null) cboItem.FontCombo = true;
      }
    }

    #region Connect

    /// <summary>
    /// Adds the connect ribbon
    /// </summary>
    public void AddConnectRibbon()
    {
      // Handlers are registered before the XML is read, and the extra items are added after it is
      // read. The second call needs the ribbon's items to exist already.
      CoreCommandContainer.Instance.AddConnectUICommandHandlers();
      AddRibbon(Properties.Resources.ConnectRibbon);
      CoreCommandContainer.Instance.AddConnectRibbonItems();
      var connectTab = FindRibbonItem("Connect.connectRibbonTab") as RibbonPanel;
      if (connectTab != null)
      {
        ResizeRibbonPanelToFitContents(connectTab);
        // The tab is hidden without a layout recalculation. Its visibility is controlled elsewhere
        // through the ConnectRibbonTab command.
        Instance.SetRibbonTabVisibility(UICommandManager.Instance.GetUICommand("ConnectRibbonTab"), false, false);
      }
    }

    #endregion

    /// <summary>
    /// Loads the user defined ribbons.
    /// </summary>
    public void LoadUserDefinedRibbons()
    {
      // Loads an optional per-user "user.xml" from the application data "OblaLio\Ribbon" folder.
      // A missing file or any error leaves the ribbon as it is.
      try
      {
        // load user defined ribbons
        string userRibbonFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "OblaLio", "Ribbon");
        if (Directory.Exists(userRibbonFolder))
        {
          string userRibbonPath = Path.Combine(userRibbonFolder, "user.xml");
          if (File.Exists(userRibbonPath))
          {
            XmlDocument doc = new XmlDocument();
            doc.Load(userRibbonPath);
            // The user file is always read as the V23 format.
            Read(doc, RibbonVersion.V23);
          }
        }
      }
      catch (Exception)
      {
      }
    }

    /// <summary>
    /// Showing loads the ribbon on first use before its tab is made visible. Hiding only changes
    /// visibility, so the loaded ribbon stays in the control.
    /// </summary>
    internal void ShowReverseEngineeringRibbon(bool show)
    {
      if (show)
      {
        AddReverseEngineeringRibbon();
        UICommandManager.Instance.GetUICommand("ReverseEngineeringRibbonTab").Visible = true;
      }
      else
      {
        UICommandManager.Instance.GetUICommand("ReverseEngineeringRibbonTab").Visible = false;
      }
      mainForm.PerformLayout();
      mainForm.Refresh();
    }

    // This function initializes the ReverseEngineering ribbon. It should only get called once.

    private void AddReverseEngineeringRibbon()
    {
      // The flag is set before loading. AddRibbon swallows errors, so a failed load is not
      // retried.
      if (revEngRibbonAdded) return;

      revEngRibbonAdded = true;

      CoreCommandContainer.Instance.AddReverseEngineeringRibbonUICommandHandlers();
      AddRibbon(Properties.Resources.ReverseEngineeringRibbon);
    }

    private void AddManufacturingRibbon()
    {
      // Here the flag is set after AddRibbon. AddRibbon does not throw, so the effect is the same:
      // at most one load per instance.
      if (manufacturingRibbonAdded) return;
      AddRibbon(Properties.Resources.ManufacturingRibbon);
      manufacturingRibbonAdded = true;
    }

    private void Add3DPrintingRibbon()
    {
      if (threeDPrintingRibbonAdded) return;
      AddRibbon(Properties.Resources.ThreeDPrintingRibbon);
      threeDPrintingRibbonAdded = true;
    }

    /// <summary>
    /// Same pattern as ShowReverseEngineeringRibbon, applied to the SsRibbonTab command.
    /// </summary>
    internal void ShowSubdivisionSurfacesRibbon(bool show)
    {
      if (show)
      {
        AddSubdivisionSurfacesRibbon();
        UICommandManager.Instance.GetUICommand("SsRibbonTab").Visible = true;
      }
      else
      {
        UICommandManager.Instance.GetUICommand("SsRibbonTab").Visible = false;
      }
      mainForm.PerformLayout();
      mainForm.Refresh();
    }

    private void AddSubdivisionSurfacesRibbon()
    {
      // Handlers are registered before the XML is read, so the ribbon's commands find them when it
      // loads.
      if (subdivisionSurfacesRibbonAdded) return;

      subdivisionSurfacesRibbonAdded = true;
      CoreCommandContainer.Instance.AddSubdivisionSurfacesUICommandHandlers();
      AddRibbon(Properties.Resources.SubdivisionSurfacesRibbon);
    }

    /// <summary>
    /// Parses a ribbon document held as a string and reads it as V23. Parse and read failures are
    /// written to the trace and swallowed, so callers never see an exception.
    /// </summary>
    private void AddRibbon(string xml)
    {
      try {
        XmlDocument doc = new XmlDocument();
        doc.LoadXml(xml);
        Read(doc, RibbonVersion.V23);
      }
      catch(Exception exception)
      {
         Trace.WriteLine(exception);
      }
    }

    /// <summary>
    /// Supplies the application's own resource strings for the ribbon library's built-in texts.
    /// Handled is set only for the keys listed. Any other key is left to the library's own text.
    /// </summary>
    static void LocalizationKeys_LocalizeString(object sender, LocalizeEventArgs e)
    {
      if (e.Key == LocalizationKeys.BarAutoHideButtonTooltip)
      {
        e.LocalizedValue = Properties.Resources.DotNetBar_Barsys_autohide_tooltip;
        e.Handled = true;
      }
      else if (e.Key == LocalizationKeys.BarCloseButtonTooltip)
      {
        e.LocalizedValue = Properties.Resources.DotNetBar_Barsys_close_tooltip;
        e.Handled = true;
      }
      else if (e.Key == LocalizationKeys.BarCustomizeButtonTooltip)
      {
        e.LocalizedValue = Properties.Resources.DotNetBar_Barsys_customize_tooltip;
        e.Handled = true;
      }
      else if (e.Key == LocalizationKeys.ColorPickerCaption)
      {
        e.LocalizedValue = Properties.Resources.DotNetBar_Colorpickerdialog_caption;
        e.Handled = true;
      }
      else if (e.Key == LocalizationKeys.ColorPickerDialogBlueLabel)
      {
        e.LocalizedValue = Properties.Resources.DotNetBar_Colorpickerdialog_bluelabel;
        e.Handled = true;
      }
      else if (e.Key == LocalizationKeys.ColorPickerDialogCancelButton)
      {
        e.LocalizedValue = Properties.Resources.DotNetBar_Colorpickerdialog_cancelbutton;
        e.Handled = true;
      }
      else if (e.Key == LocalizationKeys.ColorPickerDialogCurrentColorLabel)
      {
        e.LocalizedValue = Properties.Resources.DotNetBar_Colorpickerdialog_currentcolorlabel;
        e.Handled = true;
      }
      else if (e.Key == LocalizationKeys.ColorPickerDialogCustomColorsLabel)
      {
        e.LocalizedValue = Properties.Resources.DotNetBar_Colorpickerdialog_customcolorslabel;
        e.Handled = true;
      }
      else if (e.Key == LocalizationKeys.ColorPickerDialogGreenLabel)
      {
        e.LocalizedValue = Properties.Resources.DotNetBar_Colorpickerdialog_greenlabel;
        e.Handled = true;
      }
      else if (e.Key == LocalizationKeys.ColorPickerDialogNewColorLabel)
      {
        e.LocalizedValue = Properties.Resources.DotNetBar_Colorpickerdialog_newcolorlabel;
        e.Handled = true;
      }
      else if (e.Key == LocalizationKeys.ColorPickerDialogOKButton)
      {
        e.LocalizedValue = Properties.Resources.DotNetBar_Colorpickerdialog_okbutton;
        e.Handled = true;
      }
      else if (e.Key == LocalizationKeys.ColorPickerDialogRedLabel)
      {
        e.LocalizedValue = Properties.Resources.DotNetBar_colorpickerdialog_redlabel;
        e.Handled = true;
      }
      else if (e.Key == LocalizationKeys.ColorPickerStandardColorsLabel)
      {
        e.LocalizedValue = Properties.Resources.DotNetBar_Colorpickerdialog_standardcolorslabel;
        e.Handled = true;
      }
      else if (e.Key == LocalizationKeys.ColorPickerDialogStandardColorsLabel)
      {
        // This key and ColorPickerStandardColorsLabel map to the same resource string.
        e.LocalizedValue = Properties.Resources.DotNetBar_Colorpickerdialog_standardcolorslabel;
        e.Handled = true;
      }
      else if (e.Key == LocalizationKeys.ColorPickerMoreColorsMenuItem)
      {
        e.LocalizedValue = Properties.Resources.DotNetBar_Colorpicker_morecolors;
        e.Handled = true;
      }
      else if (e.Key == LocalizationKeys.ColorPickerTabCustom)
      {
        e.LocalizedValue = Properties.Resources.DotNetBar_Colorpickerdialog_tabcustom;
        e.Handled = true;
      }
      else if (e.Key == LocalizationKeys.ColorPickerTabStandard)
      {
        e.LocalizedValue = Properties.Resources.DotNetBar_Colorpickerdialog_tabstandard;
        e.Handled = true;
      }
      else if (e.Key == LocalizationKeys.ColorPickerThemeColorsLabel)
      {
        e.LocalizedValue = Properties.Resources.DotNetBar_Colorpicker_themecolorslabel;
        e.Handled = true;
      }
      else if (e.Key == LocalizationKeys.ColorPickerDialogRgbLabel)
      {
        e.LocalizedValue = Properties.Resources.DotNetBar_Colorpicker_rgbLabel;
        e.Handled = true;
      }
      else if (e.Key == LocalizationKeys.ColorPickerDialogColorModelLabel)
      {
        e.LocalizedValue = Properties.Resources.DotNetBar_Colorpicker_colorModelLabel;
        e.Handled = true;
      }
    }

    #region QAT

    /// <summary>
    /// Chooses between the minimal and the full default list each time it is read, so a mode change
    /// takes effect on the next use.
    /// </summary>
    private string[] DefaultQatMruCommands =>
      MinimalHelper.Instance.IsMinimalSr
        ? minimalDefaultQatMruCommands
        : defaultQatMruCommands;

    /// <summary>
    /// Lazy cache: the list is rebuilt only when it is absent or when qatItemsUpdateNeeded has been
    /// set, and the flag is then cleared.
    /// </summary>
    private ArrayList QatItems
    {
      get
      {
        if (this.cachedQatItems == null || this.qatItemsUpdateNeeded)
        {
          this.cachedQatItems = this.GetQatItems();
          this.qatItemsUpdateNeeded = false;
        }
        return this.cachedQatItems;
      }
    }

    /// <summary>
    /// Rebuilds the recent-commands part of the QAT customise menu each time it opens. The header
    /// label goes at index 0 once. The default commands follow from index 1, and then the user's
    /// recent commands. The first recent command starts a group.
    /// </summary>
    private void qatCustomizeItem_ExpandChange(object sender, EventArgs e)
    {
      CustomizeItem customizeItem = (CustomizeItem)sender;

      // we only need to update the recent list when it is expanding
      if (!customizeItem.Expanded)
      {
        return;
      }

      // check if our mru label has been added to the dialog yet
      if (!(customizeItem.SubItems[0] is LabelItem))
      {
        // add a container for the mru commands to the customize dialog menu
        string qatMruHeaderText = RibbonControl.SystemText.QatCustomizeText;
        // The header text is the library's QAT customise caption with its markup stripped.
        LabelItem labelItem = new LabelItem("qatMruHeaderLabelItem", UICommandHelper.StripText(qatMruHeaderText));
        labelItem.PaddingBottom = 2;
        labelItem.PaddingTop = 2;
        labelItem.PaddingLeft = 12;
        labelItem.BorderSide = eBorderSide.Bottom;
        labelItem.BorderType = eBorderType.Etched;
        labelItem.CanCustomize = false;
        if (GlobalManager.Renderer is Office2007Renderer)
        {
          labelItem.BackColor = ((Office2007Renderer)GlobalManager.Renderer).ColorTable.QuickAccessToolbar.QatCustomizeMenuLabelBackground;
          labelItem.ForeColor = ((Office2007Renderer)GlobalManager.Renderer).ColorTable.QuickAccessToolbar.QatCustomizeMenuLabelText;
        }
        // Once this label sits at index 0, the type check above fails on later expansions, so the
        // header is added only once.
        customizeItem.SubItems.Insert(0, labelItem);
      }

      // add the default qat mru commands to the list
      int index = 1; // 1 for mru label
      // AddQatMruButton returns the next insert position. The buttons therefore go in list order
      // after the header.
      foreach (string commandName in this.DefaultQatMruCommands)
      {
        index = this.AddQatMruButton(customizeItem, commandName, index, false);
      }

      // add the mru commands to the dialog
      bool isFirstCommand = true;
      foreach (string commandName in UserSettings.Default.QATMru)
      {
        int oldIndex = index;
        // If a command is rejected the index does not move. The group break is then kept for the
        // next command that is actually added.
        index = this.AddQatMruButton(customizeItem, commandName, index, isFirstCommand);

        // only clear the flag if it resulted in an addition to the list
        if (oldIndex != index)
        {
          isFirstCommand = false;
        }
      }

      // if we added any mru commands, the following separator needs to be cleared
      if (customizeItem.SubItems[index] != null)
      {
        // After the header and N added buttons, index equals N + 1, which is the first item that
        // was there before. That item gets a group separator.
        customizeItem.SubItems[index].BeginGroup = true;
      }
    }

    /// <summary>
    /// Creates one menu button for a command and inserts it at index. It returns index + 1, or
    /// index unchanged when the command is not valid. Any earlier button with the same name is
    /// disposed first, so reopening the menu does not duplicate entries.
    /// </summary>
    private int AddQatMruButton(CustomizeItem parentButton, string commandName, int index, bool beginGroup)
    {
      // For example, a command named "Pull" gets button name "QatMru_Pull" and item name
      // "QatMru_PullButtonItem".
      string buttonName = qatCommandPrefix + "_" + commandName;

      // clear out the previous child group
      for (int i = parentButton.SubItems.Count - 1; i >= 0; i--)
      {
        // The loop runs backwards so that RemoveAt does not shift items that have not been checked
        // yet.
        BaseItem button = parentButton.SubItems[i];
        if (button.Name == buttonName + "ButtonItem")
        {
          button.Dispose();
          parentButton.SubItems.RemoveAt(i);
        }
      }

      // create a new button item for this mru
      UICommand mruCommand = UICommandManager.Instance.GetUICommand(commandName);

      if (!IsValidQatMruCommand(mruCommand))
      {
        return index;
      }

      ButtonItem containerButtonItem = new ButtonItem(buttonName + "ButtonItem");
      containerButtonItem.CanCustomize = false;
      containerButtonItem.BeginGroup = beginGroup;

      // Any proxy command left from the previous expansion is dropped before a new one takes its
      // name.
      UICommandManager.Instance.RemoveUICommand(buttonName);
      UICommand qatCommand = new UICommand();
      qatCommand.CommandName = buttonName;
      qatCommand.Journal = false;
      qatCommand.Text = StripHtml(mruCommand.Text);
      qatCommand.Hint = mruCommand.Hint;
      qatCommand.Checked = IsCommandInQat(mruCommand);
      qatCommand.Execute += qatMruCommand_Execute;
      qatCommand.Update += qatMruCommand_Update;
      // The Tag holds the real command's name. The Update and Execute handlers use it to find the
      // command this proxy stands for.
      qatCommand.Tag = mruCommand.CommandName;
      UICommandManager.Instance.SetUICommand(containerButtonItem, qatCommand);
      // Checked shows whether the real command is already on the QAT. Clicking the proxy toggles
      // it.
      parentButton.SubItems.Insert(index++, containerButtonItem);

      return index;
    }

    /// <summary>
    /// Removes the UI markup first and then any HTML, so the menu text is plain.
    /// </summary>
    private static string StripHtml(string text)
    {
      return StringHelper.StripHtml(UICommandHelper.StripText(text));
    }

    /// <summary>
    /// Refreshes the check mark only while the customise menu is open. A closed menu skips the QAT
    /// scan.
    /// </summary>
    private void qatMruCommand_Update(object sender, EventArgs e)
    {
      if (!this.qatCustomizeItem.Expanded)
      {
        return;
      }

      UICommand qatCommand = (UICommand)sender;
      string command_name = (qatCommand.Tag as string);
      UICommand mruCommand = UICommandManager.Instance.GetUICommand(command_name);
      qatCommand.Checked = this.IsCommandInQat(mruCommand);
    }

    /// <summary>
    /// Toggles the real command on the QAT. A command with no components has no button to copy, so
    /// nothing happens.
    /// </summary>
    private void qatMruCommand_Execute(object sender, UICommandEventArgs e)
    {
      UICommand qatCommand = (UICommand)sender;
      string commandName = (qatCommand.Tag as string);
      UICommand mruCommand = UICommandManager.Instance.GetUICommand(commandName);
      if (mruCommand.Components.Count == 0)
      {
        return;
      }

      if (this.IsCommandInQat(mruCommand))
      {
        //this actually removes the item
        this.RemoveFromQuickAccessToolbar(mruCommand);
      }
      else
      {
        this.AddToQuickAccessToolbar(mruCommand);
      }
    }

    /// <summary>
    /// Moves a command to the front of the recent QAT list and keeps at most 10 entries. Default
    /// commands and invalid commands are ignored, as is a missing list before LoadQatLayout has
    /// created one.
    /// </summary>
    public void AddToQatMruList(UICommand command)
    {
      StringCollection mru = UserSettings.Default.QATMru;
      if (mru == null)
      {
        return;
      }

      if (!IsValidQatMruCommand(command))
      {
        return;
      }

      // skip default commands
      foreach (string commandName in this.DefaultQatMruCommands)
      {
        if (command.CommandName == commandName)
        {
          return;
        }
      }

      // Removing an existing entry first means a repeated command moves to the front instead of
      // appearing twice.
      if (mru.Contains(command.CommandName))
      {
        mru.Remove(command.CommandName);
      }

      mru.Insert(0, command.CommandName);
      // Example: a list of 10 entries gets a new one at index 0, giving 11, and the loop then
      // removes index 10, which is the oldest.
      int maxCount = 10;
      if (mru.Count > maxCount)
      {
        for (int i = mru.Count - 1; i >= maxCount; i--)
        {
          mru.RemoveAt(i);
        }
      }
    }

    /// <summary>
    /// A command qualifies only if it is not a QAT proxy and its first component is a ButtonItem
    /// that allows customising. Null and component-less commands fail.
    /// </summary>
    private static bool IsValidQatMruCommand(UICommand command)
    {
      if (command == null)
      {
        return false;
      }

      // The prefix test ignores case and uses the current culture.
      if (command.CommandName.StartsWith(RibbonManager.qatCommandPrefix, StringComparison.CurrentCultureIgnoreCase))
      {
        return false;
      }

      if (command.Components.Count == 0)
      {
        return false;
      }

      ButtonItem button = command.Components.GetFirstMember() as ButtonItem;
      if (button == null || !button.CanCustomize)
      {
        return false;
      }

      return true;
    }

    /// <summary>
    /// Compares by command, so any QAT item bound to the same command counts, including nested
    /// items in the cached list.
    /// </summary>
    private bool IsCommandInQat(UICommand command)
    {
      foreach (BaseItem item in this.QatItems)
      {
        if (UICommandManager.Instance.GetUICommand(item) == command)
        {
          return true;
        }
      }
      return false;
    }

    /// <summary>
    /// Compares by reference against the cached QAT list. It is false when no ribbon control exists
    /// yet.
    /// </summary>
    public bool IsComponentInQat(IComponent component)
    {
      if (this.RibbonControl == null)
      {
        return false;
      }

      foreach (BaseItem item in this.QatItems)
      {
        if (component == item)
        {
          return true;
        }
      }
      return false;
    }

    /// <summary>
    /// Restores the saved QAT layout if one exists, then binds the restored items to their
    /// commands. It also makes sure the recent list exists, because AddToQatMruList does nothing
    /// while it is null.
    /// </summary>
    public void LoadQatLayout()
    {
      if (!string.IsNullOrEmpty(UserSettings.Default.QATLayout))
      {
        this.RibbonControl.QatLayout = UserSettings.Default.QATLayout;
      }
      this.UpdateQatCommands();
      if (UserSettings.Default.QATMru == null)
      {
        UserSettings.Default.QATMru = new StringCollection();
      }
    }

    /// <summary>
    /// Saves only when the control reports a layout change, so an untouched QAT keeps the stored
    /// string.
    /// </summary>
    public void SaveQatLayout()
    {
      if (this.RibbonControl != null && this.RibbonControl.QatLayoutChanged)
      {
        UserSettings.Default.QATLayout = this.RibbonControl.QatLayout;
      }
    }

    /// <summary>
    /// Rebinds every QAT item to its command and then renumbers the key tips. The cache is marked
    /// stale first so the loop sees the current items.
    /// </summary>
    private void UpdateQatCommands()
    {
      this.qatItemsUpdateNeeded = true;
      foreach (BaseItem baseItem in this.QatItems)
      {
        // items can only be stretched on the ribbon bar
        if (baseItem.Stretch)
        {
          baseItem.Stretch = false;
        }

        //  restore the original image
        Image originalImage = null;
        ButtonItem buttonItem = baseItem as ButtonItem;
        // QAT buttons named with "qt_" keep their current image. The command takes it on below, so
        // rebinding does not replace it.
        if (baseItem.Name.StartsWith("qt_") && buttonItem != null)
        {
          originalImage = buttonItem.Image;
        }

        //  load image from theme
        UICommand command = null;

        // The command name stored in Tag is tried first. The item name without "qt_" is the
        // fallback, looked up as a component command.
        string name = baseItem.Tag as string;
        if (!string.IsNullOrEmpty(name))
        {
          command = UICommandManager.Instance.GetUICommand(name);
        }
        if (command == null)
        {
          name = baseItem.Name.Replace("qt_", "");
          command = UICommandManager.Instance.GetComponentCommand(name);
        }
        if (command != null)
        {
          // An item with no matching command is left unbound.
          if (originalImage != null)
          {
            command.Image = originalImage;
          }
          UICommandManager.Instance.SetUICommand(baseItem, command);
        }
      }
      this.UpdateQatKeyTips();
    }

    /// <summary>
    /// Only customisable buttons are numbered, so system items do not use up key-tip numbers.
    /// </summary>
    private void UpdateQatKeyTips()
    {
      int buttonIndex = 1;
      foreach (object obj in this.RibbonControl.QuickToolbarItems)
      {
        ButtonItem buttonItem = obj as ButtonItem;

        //update key tips for qat items
        if (buttonItem != null && buttonItem.CanCustomize)
        {
          buttonItem.KeyTips = GetQatKeyTip(buttonIndex++);
        }
      }
    }

    /// <summary>
    /// Builds a QAT key tip from a 1-based position: 1 to 9 give "1" to "9", 10 to 18 give "01" to
    /// "09", and from 19 on the result is "0" plus a letter. For example, 19 gives "0A" and 20
    /// gives "0B".
    /// </summary>
    private static string GetQatKeyTip(int index)
    {
      if (index < 10)
      {
        return index.ToString();
      }
      if (index < 19)
      {
        return "0" + (index - 10 + 1);
      }
      return "0" + (((char)('A' + (index - 19))).ToString());
    }

    /// <summary>
    /// Applies the options-page QAT edits to the control, then rebinds commands and key tips.
    /// </summary>
    public void ApplyQatCustomizePanelChanges(QatCustomizePanel customizePanel)
    {
      this.RibbonControl.ApplyQatCustomizePanelChanges(customizePanel);
      this.UpdateQatCommands();
    }

    private void RibbonControl_AfterQatDialogChangesApplied(object sender, EventArgs e)
    {
      UpdateQatCommands();
    }

    /// <summary>
    /// Suppresses the library's own customise dialog and opens the application's options form on
    /// the QAT page instead.
    /// </summary>
    private void ribbonControl_BeforeQatCustomizeDialog(object sender, QatCustomizeDialogEventArgs e)
    {
      e.Cancel = true;
      MainForm.ShowOptionsForm(ApplicationOptionsForm.OptionsFormCategories.CustomizeQAT);
    }

    /// <summary>
    /// This event fires before the item is added. The refresh is therefore posted with BeginInvoke
    /// so it runs after the addition has finished.
    /// </summary>
    private void ribbonControl_BeforeAddItemToQuickAccessToolbar(object sender, RibbonCustomizeEventArgs e)
    {
      this.qatItemsUpdateNeeded = true;
      this.RibbonControl.BeginInvoke(new MethodInvoker(() => this.UpdateQatCommands()));
    }

    /// <summary>
    /// Only the key tips are redone after removal. Removing an item needs no command rebinding.
    /// </summary>
    private void ribbonControl_BeforeRemoveItemFromQuickAccessToolbar(object sender, RibbonCustomizeEventArgs e)
    {
      this.qatItemsUpdateNeeded = true;
      this.RibbonControl.BeginInvoke(new MethodInvoker(() => this.UpdateQatKeyTips()));
    }

    private ArrayList GetQatItems()
    {
      return GetQatItems(this.RibbonControl.QuickToolbarItems, false);
    }

    /// <summary>
    /// Flattens QAT items depth-first. Each item is followed by its sub-items, or by the items of a
    /// ribbon bar hosted in a control container. System items and a first-position image-only
    /// button are left out. With includeCustomizeItem, the customise item and its sub-items are
    /// kept.
    /// </summary>
    private ArrayList GetQatItems(SubItemsCollection qatItems, bool includeCustomizeItem)
    {
      ArrayList allItems = new ArrayList();
      foreach (BaseItem item in qatItems)
      {
        // The second test catches a button at index 0 of the top-level QAT collection whose hot
        // tracking is image-only, and treats it like a system item.
        if (IsSystemItem(item) || (item is ButtonItem && ((ButtonItem)item).HotTrackingStyle == eHotTrackingStyle.Image && this.RibbonControl.QuickToolbarItems.IndexOf(item) == 0))
        {
          if (includeCustomizeItem && item is CustomizeItem)
          {
            allItems.Add(item);
            allItems.AddRange(GetQatItems(item.SubItems, includeCustomizeItem));
          }
          continue;
        }

        // items can only be stretched on the ribbon bar
        if (item.Stretch)
        {
          item.Stretch = false;
        }

        // Stretch is cleared as a side effect of listing, because stretching is only valid on the
        // ribbon bar.
        allItems.Add(item);

        // look for control container item
        ControlContainerItem containerItem = item as ControlContainerItem;
        // A container item contributes only the items of a hosted ribbon bar, not its own
        // SubItems.
        if (containerItem != null)
        {
          // for qat items, each ribbon bar (if any) is contained in its own control container
          RibbonBar ribbonBar = containerItem.Control as RibbonBar;
          if (ribbonBar != null)
          {
            allItems.AddRange(GetQatItems(ribbonBar.Items, includeCustomizeItem));
          }
        }
        else
        {
          allItems.AddRange(GetQatItems(item.SubItems, includeCustomizeItem));
        }
      }
      return allItems;
    }

    private static bool IsSystemItem(BaseItem item)
    {
      if (item.SystemItem || (item is CustomizeItem) || (item is SystemCaptionItem))
      {
        return true;
      }
      return false;
    }

    /// <summary>
    /// Copies the command's first button into the QAT, tags the copy with the command name for
    /// UpdateQatCommands, and marks the layout changed so SaveQatLayout stores it.
    /// </summary>
    private void AddToQuickAccessToolbar(UICommand command)
    {
      ButtonItem buttonItem = command.Components.GetFirstMember() as ButtonItem;
      if (buttonItem == null)
      {
        return;
      }

      // GetQatItemCopy turns the button into a small 16x16 image button with the image on the
      // left.
      BaseItem newItem = GetQatItemCopy(buttonItem);
      if (newItem != null)
      {
        newItem.Tag = command.CommandName;
        this.RibbonControl.QuickToolbarItems.Add(newItem);
        this.UpdateQatCommands();
        this.RibbonControl.QatLayoutChanged = true;
        this.RibbonControl.RecalcLayout();
      }
    }

    private void RemoveFromQuickAccessToolbar(UICommand command)
    {
      // Searches from the end and removes only the first match found. A command placed twice would
      // keep its earlier copy.
      for (int i = this.RibbonControl.QuickToolbarItems.Count - 1; i >= 0; i--)
      {
        BaseItem item = this.RibbonControl.QuickToolbarItems[i];
        if (UICommandManager.Instance.GetUICommand(item) == command)
        {
          this.RibbonControl.QuickToolbarItems.RemoveAt(i);
          this.qatItemsUpdateNeeded = true;
          this.RibbonControl.QatLayoutChanged = true;
          return;
        }
      }
    }

    /// <summary>
    /// Copies an item for the QAT. A ButtonItem copy is reformatted to the small, left-image,
    /// ungrouped QAT style. Any other BaseItem is copied as it is. Stretch is always cleared.
    /// </summary>
    private static BaseItem GetQatItemCopy(object obj)
    {
      BaseItem item = null;

      if (obj is ButtonItem)
      {
        ButtonItem buttonItem = ((ButtonItem)obj).Copy() as ButtonItem;
        buttonItem.ButtonStyle = eButtonStyle.Default;
        buttonItem.ImagePosition = eImagePosition.Left;
        buttonItem.BeginGroup = false;
        buttonItem.ImageFixedSize = new Size(16, 16);
        buttonItem.FixedSize = Size.Empty;
        buttonItem.UseSmallImage = true;
        item = buttonItem;
      }
      else if (obj is BaseItem)
      {
        item = ((BaseItem)obj).Copy();
      }
      item.Stretch = false;
      return item;
    }

    #endregion

    /// <summary>
    /// Reads the ribbon from an XML document.
    /// </summary>
    public void Read(XmlDocument doc, RibbonVersion ribbonVersion)
    {
      // The version picks which reader classes interpret the document. A value not listed here
      // reads nothing but still reaches the overlay step below.
      switch (ribbonVersion)
      {
        case RibbonVersion.V14:
          ReadV14(doc);
          break;
        case RibbonVersion.V15:
          ReadV15(doc);
          break;
        case RibbonVersion.V16:
          ReadV16(doc);
          break;
        case RibbonVersion.V17:
          ReadV17(doc);
          break;
        case RibbonVersion.V18:
          ReadV18(doc);
          break;
        case RibbonVersion.V19:
          ReadV19(doc);
          break;
        case RibbonVersion.V20:
          ReadV20(doc);
          break;
        case RibbonVersion.V21:
          ReadV21(doc);
          break;
        case RibbonVersion.V22:
          ReadV22(doc);
          break;
        case RibbonVersion.V23:
          ReadV23(doc);
          break;
      }

      // The overlay host receives the whole document as well. Its failures are swallowed so they
      // cannot affect the ribbon control.
      if (IncubatorOptions.WPFOverlayRibbon)
      {
        try
        {
          _xmlRibbon.AddTab(doc.OuterXml);
        }
        catch (Exception)
        {
        }
      }
    }

    /// <summary>
    /// Reads every top-level "ribbon" element with the V14 classes while layout is suspended, then
    /// lays out and repaints the main form. A null document or root reads nothing. Only
    /// FileNotFoundException is caught here, so other errors reach the caller, where AddRibbon
    /// catches them.
    /// </summary>
    private void ReadV14(XmlDocument doc)
    {
      try
      {
        if (doc != null)
        {
          using (new SuspendLayout(this.RibbonControl, true))
          {
            var root = doc.DocumentElement;
            if (root != null)
            {
              // The static panel index is reset to 1 before each document, so tab numbering starts
              // again for every document read.
              V14.RibbonTabXml.RibbonPanelTabIndex = 1;

              foreach (XmlNode child in root.ChildNodes)
              {
                if (child.Name == "ribbon")
                {
                  V14.RibbonXml ribbon = new V14.RibbonXml();
                  ribbon.Read(child);
                }
              }
            }
          }

          this.MainForm.PerformLayout();
          this.MainForm.Refresh();
        }
      }
      catch (FileNotFoundException)
      {
      }
    }

    /// <summary>
    /// Same steps as ReadV14, using the V15 reader classes and their static panel index.
    /// </summary>
    private void ReadV15(XmlDocument doc)
    {
      try
      {
        if (doc != null)
        {
          using (new SuspendLayout(this.RibbonControl, true))
          {
            var root = doc.DocumentElement;
            if (root != null)
            {
              V15.RibbonTabXml.RibbonPanelTabIndex = 1;

              foreach (XmlNode child in root.ChildNodes)
              {
                if (child.Name == "ribbon")
                {
                  V15.RibbonXml ribbon = new V15.RibbonXml();
                  ribbon.Read(child);
                }
              }
            }
          }

          this.MainForm.PerformLayout();
          this.MainForm.Refresh();
        }
      }
      catch (FileNotFoundException)
      {
      }
    }

    /// <summary>
    /// Same steps as ReadV14, using the V16 reader classes.
    /// </summary>
    private void ReadV16(XmlDocument doc)
    {
      try
      {
        if (doc != null)
        {
          using (new SuspendLayout(this.RibbonControl, true))
          {
            var root = doc.DocumentElement;
            if (root != null)
            {
              V16.RibbonTabXml.RibbonPanelTabIndex = 1;

              foreach (XmlNode child in root.ChildNodes)
              {
                if (child.Name == "ribbon")
                {
                  V16.RibbonXml ribbon = new V16.RibbonXml();
                  ribbon.Read(child);
                }
              }
            }
          }

          this.MainForm.PerformLayout();
          this.MainForm.Refresh();
        }
      }
      catch (FileNotFoundException)
      {
      }
    }

    /// <summary>
    /// Same steps as ReadV14, using the V17 reader classes.
    /// </summary>
    private void ReadV17(XmlDocument doc)
    {
      try
      {
        if (doc != null)
        {
          using (new SuspendLayout(this.RibbonControl, true))
          {
            var root = doc.DocumentElement;
            if (root != null)
            {
              V17.RibbonTabXml.RibbonPanelTabIndex = 1;

              foreach (XmlNode child in root.ChildNodes)
              {
                if (child.Name == "ribbon")
                {
                  V17.RibbonXml ribbon = new V17.RibbonXml();
                  ribbon.Read(child);
                }
              }
            }
          }

          this.MainForm.PerformLayout();
          this.MainForm.Refresh();
        }
      }
      catch (FileNotFoundException)
      {
      }
    }

    /// <summary>
    /// Same steps as ReadV14, using the V18 reader classes.
    /// </summary>
    private void ReadV18(XmlDocument doc)
    {
      try
      {
        if (doc != null)
        {
          using (new SuspendLayout(this.RibbonControl, true))
          {
            var root = doc.DocumentElement;
            if (root != null)
            {
              V18.RibbonTabXml.RibbonPanelTabIndex = 1;

              foreach (XmlNode child in root.ChildNodes)
              {
                if (child.Name == "ribbon")
                {
                  V18.RibbonXml ribbon = new V18.RibbonXml();
                  ribbon.Read(child);
                }
              }
            }
          }

          this.MainForm.PerformLayout();
          this.MainForm.Refresh();
        }
      }
      catch (FileNotFoundException)
      {
      }
    }

    /// <summary>
    /// Same steps as ReadV14, using the V19 reader classes.
    /// </summary>
    private void ReadV19(XmlDocument doc)
    {
      try
      {
        if (doc != null)
        {
          using (new SuspendLayout(this.RibbonControl, true))
          {
            var root = doc.DocumentElement;
            if (root != null)
            {
              V19.RibbonTabXml.RibbonPanelTabIndex = 1;

              foreach (XmlNode child in root.ChildNodes)
              {
                if (child.Name == "ribbon")
                {
                  V19.RibbonXml ribbon = new V19.RibbonXml();
                  ribbon.Read(child);
                }
              }
            }
          }

          this.MainForm.PerformLayout();
          this.MainForm.Refresh();
        }
      }
      catch (FileNotFoundException)
      {
      }
    }

    /// <summary>
    /// Same steps as ReadV14, using the V20 reader classes.
    /// </summary>
    private void ReadV20(XmlDocument doc)
    {
      try
      {
        if (doc != null)
        {
          using (new SuspendLayout(this.RibbonControl, true))
          {
            var root = doc.DocumentElement;
            if (root != null)
            {
              V20.RibbonTabXml.RibbonPanelTabIndex = 1;

              foreach (XmlNode child in root.ChildNodes)
              {
                if (child.Name == "ribbon")
                {
                  V20.RibbonXml ribbon = new V20.RibbonXml();
                  ribbon.Read(child);
                }
              }
            }
          }

          this.MainForm.PerformLayout();
          this.MainForm.Refresh();
        }
      }
      catch (FileNotFoundException)
      {
      }
    }

    /// <summary>
    /// Same steps as ReadV14, using the V21 reader classes.
    /// </summary>
    private void ReadV21(XmlDocument doc)
    {
      try
      {
        if (doc != null)
        {
          using (new SuspendLayout(this.RibbonControl, true))
          {
            var root = doc.DocumentElement;
            if (root != null)
            {
              V21.RibbonTabXml.RibbonPanelTabIndex = 1;

              foreach (XmlNode child in root.ChildNodes)
              {
                if (child.Name == "ribbon")
                {
                  V21.RibbonXml ribbon = new V21.RibbonXml();
                  ribbon.Read(child);
                }
              }
            }
          }

          this.MainForm.PerformLayout();
          this.MainForm.Refresh();
        }
      }
      catch (FileNotFoundException)
      {
      }
    }

    /// <summary>
    /// Same steps as ReadV14, using the V22 reader classes.
    /// </summary>
    private void ReadV22(XmlDocument doc)
    {
      try
      {
        if (doc != null)
        {
          using (new SuspendLayout(this.RibbonControl, true))
          {
            var root = doc.DocumentElement;
            if (root != null)
            {
              V22.RibbonTabXml.RibbonPanelTabIndex = 1;

              foreach (XmlNode child in root.ChildNodes)
              {
                if (child.Name == "ribbon")
                {
                  V22.RibbonXml ribbon = new V22.RibbonXml();
                  ribbon.Read(child);
                }
              }
            }
          }

          this.MainForm.PerformLayout();
          this.MainForm.Refresh();
        }
      }
      catch (FileNotFoundException)
      {
      }
    }

    /// <summary>
    /// Same steps as ReadV14, using the V23 reader classes. This is the version AddRibbon and
    /// LoadUserDefinedRibbons use.
    /// </summary>
    private void ReadV23(XmlDocument doc)
    {
      try
      {
        if (doc != null)
        {
          using (new SuspendLayout(this.RibbonControl, true))
          {
            var root = doc.DocumentElement;
            if (root != null)
            {
              V23.RibbonTabXml.RibbonPanelTabIndex = 1;

              foreach (XmlNode child in root.ChildNodes)
              {
                if (child.Name == "ribbon")
                {
                  V23.RibbonXml ribbon = new V23.RibbonXml();
                  ribbon.Read(child);
                }
              }
            }
          }

          this.MainForm.PerformLayout();
          this.MainForm.Refresh();
        }
      }
      catch (FileNotFoundException)
      {
      }
    }

    /// <summary>
    /// Find a ribbon control item.
    /// </summary>
    public IComponent FindRibbonItem(string name)
    {
      // The weak cache is checked first. On a miss, the control is searched in this order: panel
      // names, then bar names, then items nested in each bar. Each hit is cached under the name.
      // When names repeat, the first match in this order wins, and later calls keep returning it.
      IComponent component;
      if (ribbonControls.TryGetValue(name, out component))
      {
        Debug.Assert(component != null, "component != null");
        return component;
      }

      // ok, need to search the tree
      foreach (Control control in RibbonControl.Controls)
      {
        // Only RibbonPanel children are searched. Other controls on the ribbon are skipped.
        RibbonPanel ribbonPanel = control as RibbonPanel;
        if (ribbonPanel == null)
        {
          continue;
        }

        // backward compatibility
        if (ribbonPanel.Name == name)
        {
          ribbonControls.Add(name, ribbonPanel);
          return ribbonPanel;
        }

        // Bars are searched from the last child to the first, so with duplicate names the last bar
        // in the panel is found.
        for (int j = ribbonPanel.Controls.Count - 1; j >= 0; j--)
        {
          RibbonBar ribbonBar = ribbonPanel.Controls[j] as RibbonBar;
          if (ribbonBar == null)
          {
            continue;
          }

          // backward compatibility
          if (ribbonBar.Name == name)
          {
            ribbonControls.Add(name, ribbonBar);
            return ribbonBar;
          }

          // Items are searched recursively through FindChildObject, depth-first.
          foreach (BaseItem item in ribbonBar.Items)
          {
            BaseItem baseItem = FindChildObject(name, item);
            if (baseItem != null)
            {
              ribbonControls.Add(name, baseItem);
              return baseItem;
            }
          }
        }
      }
      // Misses are not cached, so an item added later can still be found by a later call.
      return null;
    }

    /// <summary>
    /// Depth-first search returning the first item, at any depth, whose Name equals name. It
    /// returns null when there is none.
    /// </summary>
    private static BaseItem FindChildObject(string name, BaseItem parent)
    {
      if (parent.Name == name)
      {
        return parent;
      }

      foreach (BaseItem child in parent.SubItems)
      {
        BaseItem baseItem = FindChildObject(name, child);
        if (baseItem != null && baseItem.Name == name)
        {
          return baseItem;
        }
      }
      return null;
    }

    /// <summary>
    /// Writes the XML version of the Ribbon.
    /// </summary>
    public void Write(string filename)
    {
      XmlWriterSettings settings = new XmlWriterSettings
        {
          Indent = true,
        };

      using (XmlWriter writer = XmlWriter.Create(filename, settings))
      {
        // Writes a single customUI root element in the class namespace, with the ribbon serialised
        // by the V16 writer.
        using (new XmlWriteElement(writer, "customUI", xmlns))
        {
          V16.RibbonXml ribbonXml = new V16.RibbonXml();
          ribbonXml.Write(writer, this.RibbonControl);
        }
        writer.Close();
      }
    }

    /// <summary>
    /// Maps an old tab id to the id that replaced it. Every other id is returned unchanged.
    /// </summary>
    public static string GetSupersededTabId(string id)
    {
      if (id == "caePrepareRibbonPanel")
      {
        return "prepareRibbonTab";
      }

      return id;
    }
    #endregion

    // For unit tests - do not abstract as a singleton (due to the "singleton" of SC.RibbonControl)
    public static RibbonManager Instance
    {
      get
      {
        // Each call resolves from the root container, so tests can register their own instance.
        return ContainerRepository.RootContainer.Resolve<RibbonManager>();
      }
    }

    public RibbonControl RibbonControl
    {
      get
      {
        // The control is cached only once it is non-null. Calls made before the main form exists
        // therefore retry later.
        return ribbonControl ?? (ribbonControl = MainForm?.RibbonControl);
      }
    }

    private MainForm MainForm
    {
      get
      {
        // Cached only when the application's main form is a MainForm. Otherwise it stays null and
        // is looked up again on the next call.
        return mainForm ?? (mainForm = ApplicationHelper.Instance.MainForm as MainForm);
      }
    }

    [Conditional("DEBUG")]
    private void DebugDumpRibbonTabHistory(string label)
    {
      UICommand[] history = this.ribbonTabHistory.ToArray();
      for (int i = 0; i < history.Length; i++)
      {
      }
    }

    private void AddRibbonTabHistory(UICommand command)
    {
      this.ribbonTabHistory.Enqueue(command);
    }

    /// <summary>
    /// Second-newest entry in the tab history, which is the tab active before the current one. With
    /// fewer than two entries the Design tab command is returned.
    /// </summary>
    public UICommand PreviousRibbonTabCommand
    {
      get
      {
        if (this.ribbonTabHistory.Count < 2)
        {
          return UICommandManager.Instance.GetUICommand("DesignRibbonTab");
        }
        UICommand[] history = this.ribbonTabHistory.ToArray();
        // For example, a history of Design, Detail, Display returns Detail.
        return history[history.Length - 2];
      }
    }

    /// <summary>
    /// Sets the ribbon height from the strip, the title height of the last bar on the first panel,
    /// three DPI-scaled spacers and a small extra. It does nothing while there is no panel or bar,
    /// or while the ribbon is hidden.
    /// </summary>
    public void UpdateRibbonHeight()
    {
      if (this.RibbonControl.Controls.Count == 0)
      {
        return;
      }

      RibbonPanel ribbonPanel = this.RibbonControl.Controls[0] as RibbonPanel;
      if (ribbonPanel == null || ribbonPanel.Controls.Count == 0)
      {
        return;
      }

      RibbonBar ribbonBar = ribbonPanel.Controls[ribbonPanel.Controls.Count - 1] as RibbonBar;
      if (ribbonBar == null)
      {
        return;
      }

      if (this.RibbonControl.Visible)
      {
        // The extra is 6, or 2 when embedded.
        int extraWidth = 6;
        int spacer = ApplicationHelper.Instance.ScaleDpiValue(24);
        if (ApplicationHelper.Instance.IsEmbedded)
        {
          extraWidth -= 4;
        }
        // Example: strip 30, title 15, spacer 24, not embedded gives 30 + 15 + 72 + 6 = 123.
        this.RibbonControl.Height = this.RibbonControl.RibbonStrip.Height + ribbonBar.GetTitleRectangle().Height + (3 * spacer) + extraWidth;
      }
    }

    /// <summary>
    /// Startup sequence: key tips, height, all tabs, then event hooks. The hooks are attached after
    /// AddTabs, so loading the tabs raises no tab-change undo or QAT handlers.
    /// </summary>
    public void Initialize(ICollection<IBaseModule> modules)
    {
      this.RibbonControl.KeyTipsEnabled = UserSettings.Default.ShowKeyTips;
      this.UpdateRibbonHeight();
      this.AddTabs(modules);

      // Turning the option off and back on makes the control apply the below-ribbon QAT position
      // again after the tabs were added.
      if (this.RibbonControl.QatPositionedBelowRibbon)
      {
        this.RibbonControl.QatPositionedBelowRibbon = false;
        this.RibbonControl.QatPositionedBelowRibbon = true;
      }

      this.RibbonControl.SelectedRibbonTabChanged += this.RibbonControl_SelectedRibbonTabChanged;
      this.RibbonControl.BeforeAddItemToQuickAccessToolbar += this.ribbonControl_BeforeAddItemToQuickAccessToolbar;
      this.RibbonControl.BeforeRemoveItemFromQuickAccessToolbar += this.ribbonControl_BeforeRemoveItemFromQuickAccessToolbar;
      this.RibbonControl.BeforeQatCustomizeDialog += this.ribbonControl_BeforeQatCustomizeDialog;
      this.RibbonControl.AfterQatDialogChangesApplied += this.RibbonControl_AfterQatDialogChangesApplied;

      // A viewer licence removes the customise item, so qatCustomizeItem stays null and the
      // recent-commands menu never runs.
      if (License.Instance.IsViewer)
      {
        this.RibbonControl.QuickToolbarItems.Remove("qatCustomizeItem1");
      }
      else
      {
        this.qatCustomizeItem = this.RibbonControl.QuickToolbarItems["qatCustomizeItem1"] as QatCustomizeItem;
        this.qatCustomizeItem.ExpandChange += this.qatCustomizeItem_ExpandChange;
        this.qatCustomizeItem.Tooltip = UICommandHelper.StripText(this.RibbonControl.SystemText.QatCustomizeText);
      }
      // Every handler attached above is detached when the control is disposed. The null check
      // covers the viewer case.
      this.RibbonControl.Disposed += delegate
      {
        this.RibbonControl.SelectedRibbonTabChanged -= this.RibbonControl_SelectedRibbonTabChanged;
        this.RibbonControl.BeforeAddItemToQuickAccessToolbar -= this.ribbonControl_BeforeAddItemToQuickAccessToolbar;
        this.RibbonControl.BeforeRemoveItemFromQuickAccessToolbar -= this.ribbonControl_BeforeRemoveItemFromQuickAccessToolbar;
        this.RibbonControl.BeforeQatCustomizeDialog -= this.ribbonControl_BeforeQatCustomizeDialog;
        this.RibbonControl.AfterQatDialogChangesApplied -= this.RibbonControl_AfterQatDialogChangesApplied;

        if (this.qatCustomizeItem != null)
        {
          this.qatCustomizeItem.ExpandChange -= this.qatCustomizeItem_ExpandChange;
        }
      };

      // This is a static event on the library's localisation keys, and it is not detached on
      // dispose.
      LocalizationKeys.LocalizeString += LocalizationKeys_LocalizeString;
    }

    /// <summary>
    /// Recalculates the selected tab's size and panel layout once, after the form has finished its
    /// own setup.
    /// </summary>
    public void PostInitialize()
    {
      // Resize the ribbon tabs to account for the Office2010 scaling font sizes.

      if (this.RibbonControl.SelectedRibbonTabItem != null)
      {
        this.RibbonControl.SelectedRibbonTabItem.RecalcSize();
        this.RibbonControl.SelectedRibbonTabItem.Panel.PerformLayout();
      }
    }

    /// <summary>
    /// Adds a single module's ribbon after startup, in the same way as the module loop in AddTabs.
    /// </summary>
    public void InitializeModule(BaseModule module)
    {
      string xml = module.RibbonXml;
      if (xml != null)
      {
        this.AddRibbon(xml);
        module.OnRibbonLoaded();
      }
    }

    public void ResizeRibbonTabToFitContents()
    {
      RibbonTabItem ribbonTab = this.RibbonControl.SelectedRibbonTabItem;
      this.ResizeRibbonPanelToFitContents(ribbonTab.Panel);
      ribbonTab.RecalcSize();
    }

    /// <summary>
    /// Fixes each ribbon bar's minimum width to its header text width plus spacing, once per bar,
    /// and then recalculates every bar's layout. This stops bars from shrinking below their titles
    /// when the window narrows.
    /// </summary>
    public void ResizeRibbonPanelToFitContents(RibbonPanel ribbonPanel)
    {
      foreach (var control in ribbonPanel.Controls)
      {
        var ribbonBar = control as RibbonBar;
        if (ribbonBar == null)
        {
          continue;
        }

        // 2012-03-21 - Lock in minimum width to the width of header text.  This stops ribbon panels from
        // shrinking when the ribbon is shrunk on small screed sized due to aero "Snap".
        if (ribbonBar.Tag == null)
        {
          // Tag works as a "minimum already fixed" marker. Only bars whose Tag is still null are
          // measured.
          using (Graphics graphics = ribbonBar.CreateGraphics())
          {
            // 2012-11-30 - Lock in minimum width to the width of header text *and* a spacing.
            int headerWidth = FormHelper.CalculateControlWidthFromText(graphics, ribbonBar, 3);
            // The minimum is raised only when the header is wider than the bar. Otherwise the bar
            // keeps its existing minimum.
            if (headerWidth > ribbonBar.Width)
            {
              ribbonBar.MinimumSize = new Size(headerWidth, 0);
            }
          }

          ribbonBar.Tag = true;
        }

        // recalculate layout
        ribbonBar.RecalcLayout();
      }

      // update the panel
      ribbonPanel.PerformLayout();
    }

    public UICommand PreviousRibbonTabCommandForUndo
    {
      get
      {
        return this.previousRibbonTabCommandForUndo;
      }
    }

    /// <summary>
    /// Returns the command bound to the selected tab, or null when there is no control or no
    /// selected tab.
    /// </summary>
    public UICommand GetActiveRibbonTab()
    {
      var command = RibbonControl?.SelectedRibbonTabItem;
      if (command == null) return null;

      return command != null ? UICommandManager.Instance.GetUICommand(command) : null;
    }

    /// <summary>
    /// Activates the starting tab without a layout pass and seeds both the undo baseline and the
    /// history. The first user switch then has a tab to go back to.
    /// </summary>
    public void SetInitialRibbonTab(UICommand command)
    {
      this.initialTabSet = true;
      this.ActivateRibbonTab(command, true, false, false);
      this.previousRibbonTabCommandForUndo = command;
      this.AddRibbonTabHistory(command);
    }

    /// <summary>
    /// As the full form, with the layout recalculated and no undo step (as the program's own
    /// switches, such as the initial tab, are made).
    /// </summary>
    public void ActivateRibbonTab(UICommand tabCommand, bool active)
    {
      this.ActivateRibbonTab(tabCommand, active, true, false);
    }

    /// <summary>
    /// As the full form, with no undo step (as the two-argument form).
    /// </summary>
    public void ActivateRibbonTab(UICommand tabCommand, bool active, bool recalcLayout)
    {
      this.ActivateRibbonTab(tabCommand, active, recalcLayout, false);
    }

    /// <summary>
    /// Selects a tab by checking and showing its command. It does nothing in Disco mode, when no
    /// tab is active yet, or when the tab is already active. With undoable false, the scope raises
    /// ignoreUndo so the resulting tab-change event adds no undo step.
    /// </summary>
    public void ActivateRibbonTab(UICommand tabCommand, bool active, bool recalcLayout, bool undoable)
    {
      // Until some tab is active, GetActiveRibbonTab returns null and the request is dropped
      // further down.
      if (ApplicationHelper.Instance.IsDisco)
      {
        return;
      }

      // Under the Valdano ribbon option, a request for the Design tab is redirected to the
      // context's default tab. If no default tab name is set, the request does nothing.
      if (IncubatorOptions.ValdanoRibbon && tabCommand == UICommandManager.Instance.GetUICommand("DesignRibbonTab"))
      {
        if (string.IsNullOrEmpty(Session.ApplicationContext.DefaultTabName))
        {
          return;
        }
        tabCommand = UICommandManager.Instance.GetUICommand(Session.ApplicationContext.DefaultTabName);
      }

      // Compared after any Valdano redirect, so a redirect to the current tab also does nothing.
      UICommand oldRibbonTabCommand = this.GetActiveRibbonTab();
      if (oldRibbonTabCommand == null || oldRibbonTabCommand == tabCommand)
      {
        return;
      }

      // The flag's condition is !undoable. The tab-change handler reads ignoreUndo to decide
      // whether to record the switch.
      using (new SetFlag(this.ignoreUndo, !undoable, true))
      {
        tabCommand.Checked = active;
        this.SetRibbonTabVisibility(tabCommand, active, recalcLayout);
        if (recalcLayout)
        {
          this.RibbonControl.RecalcLayout();
        }
      }
    }

    /// <summary>
    /// Runs after each tab change. Unless ignoreUndo is raised, it records an undo step from the
    /// previous tab to the new one, skipping this while the undo manager is rolling. It always adds
    /// the new tab to the history and resizes the new tab's bars.
    /// </summary>
    private void RibbonControl_SelectedRibbonTabChanged(object sender, EventArgs e)
    {
      UICommand newRibbonTabCommand = this.GetActiveRibbonTab();

      // check for undo
      if (!(bool)ignoreUndo)
      {
        // Example: switching from Design to Detail adds UndoSetRibbonTab(Design, Detail). Undoing
        // it reselects Design while the undo manager is rolling, so no new step is added.
        UICommand oldRibbonTabCommand = this.previousRibbonTabCommandForUndo;
        if (oldRibbonTabCommand != null && oldRibbonTabCommand != newRibbonTabCommand &&
            !UndoManagerBase.Instance.IsRolling)
        {
          Session.Current.AddUndoAction(
            new UndoSetRibbonTab(oldRibbonTabCommand, newRibbonTabCommand));
        }

        // remember for next time
        this.previousRibbonTabCommandForUndo = newRibbonTabCommand;
      }

      // History is updated even for switches made with ignoreUndo raised, so
      // PreviousRibbonTabCommand sees program-made switches too.
      this.AddRibbonTabHistory(this.GetActiveRibbonTab());

      this.ResizeRibbonTabToFitContents();

      // The active tool is told about the personality change only under this legacy-behaviour
      // setting.
      if (LegacyBehavior.IsCurrent(1.248))
      {
        IHasSmtToolPersonality personalityMaster =
          MainForm.ActiveWindow != null
          ? MainForm.ActiveWindow.ActiveTool as IHasSmtToolPersonality
          : null;
        if (personalityMaster != null)
        {
          personalityMaster.PersonalityChanged(SmtToolHelper.GetPersonalityType());
        }
      }
    }

    /// <summary>
    /// Changes visibility and relayouts only when the value actually changes, so repeated calls
    /// cost nothing.
    /// </summary>
    public void SetRibbonTabVisibility(UICommand tabCommand, bool visible, bool recalcLayout)
    {
      if (tabCommand.Visible != visible)
      {
        tabCommand.Visible = visible;
        if (recalcLayout)
        {
          this.RibbonControl.RecalcLayout();
        }
      }
    }

    public static void ResetRibbonBarStyle(RibbonBar ribbonBar)
    {
      ribbonBar.TitleStyle.Reset();
      ribbonBar.TitleStyleMouseOver.Reset();
      ribbonBar.BackgroundStyle.Reset();
      ribbonBar.BackgroundMouseOverStyle.Reset();
    }

    /// <summary>
    /// Maps the library colour scheme to the application's ribbon scheme. Blue maps to White, and
    /// anything unlisted falls back to Silver.
    /// </summary>
    public static RibbonColorScheme GetRibbonColorScheme(eOffice2007ColorScheme scheme)
    {
      switch (scheme)
      {
        case eOffice2007ColorScheme.Black:
          return RibbonColorScheme.Black;
        case eOffice2007ColorScheme.Blue:
          return RibbonColorScheme.White;
        case eOffice2007ColorScheme.Silver:
          return RibbonColorScheme.Silver;
        default:
          return RibbonColorScheme.Silver;
      }
    }

    /// <summary>
    /// Same mapping as the Office 2007 overload, for the 2010 scheme enum.
    /// </summary>
    public static RibbonColorScheme GetRibbonColorScheme(eOffice2010ColorScheme scheme)
    {
      switch (scheme)
      {
        case eOffice2010ColorScheme.Black:
          return RibbonColorScheme.Black;
        case eOffice2010ColorScheme.Blue:
          return RibbonColorScheme.White;
        case eOffice2010ColorScheme.Silver:
          return RibbonColorScheme.Silver;
        default:
          return RibbonColorScheme.Silver;
      }
    }

    /// <summary>
    /// Restyles an explorer bar to match the ribbon. Colours come from the current renderer's
    /// ribbon panel background and are then overridden by the ribbon style. The minimal mode's
    /// colours are applied last, so they win over both.
    /// </summary>
    public void ChangeExplorerBarColorScheme(ExplorerBar bar)
    {
      Office2007ColorTable colorTable = ((Office2007Renderer)GlobalManager.Renderer).ColorTable;

      // tab normal text color (probably black)
      Office2007RibbonTabItemColorTable tabColors = colorTable.RibbonTabItemColors[Enum.GetName(typeof(eRibbonTabColor), eRibbonTabColor.Default)];

      bar.BeginInit();
      bar.ResetColorScheme();

      // The bottom panel background start is used when the table has one; otherwise the top panel
      // end is used.
      Color tabBackground1 = colorTable.RibbonControl.PanelBottomBackground != null ? colorTable.RibbonControl.PanelBottomBackground.Start : colorTable.RibbonControl.PanelTopBackground.End;
      Color tabBackground2 = colorTable.RibbonControl.PanelTopBackground.Start;

      if (MinimalHelper.Instance.IsMinimalSr)
      {
        tabBackground1 = MinimalColors.ExplorerBarBg1;
        tabBackground2 = MinimalColors.ExplorerBarBg2;
      }

      Color titleBackground1 = tabBackground1;
      // The title gradient runs from the base colour to a blend of the two panel colours.
      Color titleBackground2 = ColorHelper.BlendColors(tabBackground1, tabBackground2, 130);
      Color titleForeground = tabColors.Default.Text;

      if (MinimalHelper.Instance.IsMinimalSr)
      {
        titleBackground1 = MinimalColors.ExplorerBarTitle1;
        titleBackground2 = MinimalColors.ExplorerBarTitle2;
      }

      // The inverse styles use the selected-tab text colour for group titles.
      RibbonStyle style = _ribbonPresentation.Style;
      if (style == RibbonStyle.InverseSeparate || style == RibbonStyle.InverseTogether)
      {
        titleForeground = tabColors.Selected.Text;
      }

      Color barBackground1 = ColorHelper.BlendColors(tabBackground1, tabBackground2, 110);

      // content background
      Color barBackground2 = tabBackground2;
      // Separate-light and the two inverse styles replace the gradients with the form colour for
      // titles and white for content.
      if (style == RibbonStyle.SeparateLight || style == RibbonStyle.InverseSeparate || style == RibbonStyle.InverseTogether)
      {
        titleBackground1 = colorTable.Form.BackColor;
        titleBackground2 = colorTable.Form.BackColor;
        barBackground1 = Color.White;
        barBackground2 = Color.White;
      }
      if (MinimalHelper.Instance.IsMinimalSr)
      {
        barBackground1 = MinimalColors.PanelBackground;
        barBackground2 = MinimalColors.PanelBackground;
      }

      // main background
      bar.BackStyle.BackColor = barBackground2;
      bar.BackStyle.BackColor2 = barBackground2;
      bar.BackStyle.BorderColor = colorTable.RibbonControl.PanelTopBackground.Start;

      bar.ContentMargin = 0;
      bar.GroupSpacing = 2;

      // Every group gets the same title, content and expand-button styling. Buttons lose hot
      // tracking and theme colours, and section headers are updated against the content's end
      // colour.
      foreach (ExplorerBarGroupItem group in bar.Groups)
      {
        group.DropShadow = false;

        // group title
        group.TitleStyle.BackColor = titleBackground1;
        group.TitleStyle.BackColor2 = titleBackground2;
        group.TitleStyle.BackColorGradientAngle = 90;
        group.TitleStyle.TextColor = titleForeground;
        group.TitleHotStyle.BackColor = titleBackground1;
        group.TitleHotStyle.BackColor2 = titleBackground2;
        group.TitleHotStyle.BackColorGradientAngle = 90;
        group.TitleHotStyle.TextColor = titleForeground;

        // content
        group.BackStyle.BackColor = barBackground1;
        group.BackStyle.BackColor2 = barBackground2;
        group.BackStyle.BackColorGradientAngle = 180;
        group.BackStyle.Border = eStyleBorderType.None;

        // expand button
        group.ExpandBackColor = Color.FromArgb(111, 117, 151);
        group.ExpandBorderColor = Color.FromArgb(196, 203, 224);
        group.ExpandForeColor = Color.White;
        group.ExpandHotBackColor = Color.FromArgb(111, 117, 151);
        group.ExpandHotBorderColor = Color.FromArgb(196, 203, 224);
        group.ExpandHotForeColor = Color.White;

        group.Style = eDotNetBarStyle.Office2010;
        foreach (BaseItem item in group.SubItems)
        {
          ButtonItem buttonItem = item as ButtonItem;
          if (buttonItem != null)
          {
            buttonItem.ThemeAware = false;
            buttonItem.ForeColor = Color.Empty;
            buttonItem.HotForeColor = Color.Empty;
            buttonItem.HotTrackingStyle = eHotTrackingStyle.None;
            buttonItem.ColorTable = eButtonColor.Default;
            buttonItem.HotFontUnderline = false;
          }

          CheckBoxItem checkBoxItem = item as CheckBoxItem;
          if (checkBoxItem != null)
          {
            checkBoxItem.ThemeAware = true;
          }

          // update the icon for section headers as needed
          AnalysisHeaderLabelItem headerLabel = item as AnalysisHeaderLabelItem;
          if (headerLabel != null)
          {
            headerLabel.Update(group.BackStyle.BackColor2);
          }
        }

        // In minimal mode, check boxes and labels at any depth in the group get the control text
        // colour. The loop above reaches only direct children.
        if (MinimalHelper.Instance.IsMinimalSr)
        {
          // recursively find all CheckBoxItems and labelitems, and set their color
          IEnumerable<BaseItem> allBaseItems = GetAllBaseItems(group);

          foreach (BaseItem baseItem in allBaseItems)
          {
            CheckBoxItem checkBoxItem = baseItem as CheckBoxItem;
            if (checkBoxItem != null)
            {
              checkBoxItem.TextColor = MinimalColors.ControlText;
            }

            LabelItem lblItem = baseItem as LabelItem;
            if (lblItem != null)
            {
              lblItem.ForeColor = MinimalColors.ControlText;
            }
          }
        }
      }

      bar.EndInit();
    }

    /// <summary>
    /// Returns all descendants of an item, with each child's own descendants listed before the
    /// direct children. For example, for A with children B and C, where B has D, the result is D,
    /// B, C.
    /// </summary>
    protected static IEnumerable<BaseItem> GetAllBaseItems(BaseItem baseItem)
    {
      var children = baseItem.SubItems.Cast<BaseItem>();

      return children.SelectMany(b => GetAllBaseItems(b)).Concat(children);
    }

    /// <summary>
    /// A lighter version of the explorer-bar styling for an item panel: top-panel background
    /// colours and plain buttons, applied to direct items only.
    /// </summary>
    public static void ChangeItemPanelColorScheme(ItemPanel itemPanel)
    {
      Office2007ColorTable colorTable = ((Office2007Renderer)GlobalManager.Renderer).ColorTable;

      // tab normal text color (probably black)
      Office2007RibbonTabItemColorTable tabColors = colorTable.RibbonTabItemColors[Enum.GetName(typeof(eRibbonTabColor), eRibbonTabColor.Default)];

      itemPanel.BackgroundStyle.BackColor = colorTable.RibbonControl.PanelTopBackground.Start;
      itemPanel.BackgroundStyle.BackColor2 = colorTable.RibbonControl.PanelTopBackground.End;
      itemPanel.BackgroundStyle.BorderColor = colorTable.RibbonControl.PanelTopBackground.Start;

      foreach (BaseItem item in itemPanel.Items)
      {
        ButtonItem buttonItem = item as ButtonItem;
        if (buttonItem != null)
        {
          buttonItem.ThemeAware = false;
          buttonItem.ForeColor = Color.Empty;
          buttonItem.HotForeColor = Color.Empty;
          buttonItem.HotTrackingStyle = eHotTrackingStyle.None;
          buttonItem.ColorTable = eButtonColor.Default;
          buttonItem.HotFontUnderline = false;
        }

        CheckBoxItem checkBoxItem = item as CheckBoxItem;
        if (checkBoxItem != null)
        {
          checkBoxItem.ThemeAware = true;
        }
      }
    }

    /// <summary>
    /// Handles Tab in a ribbon text box by moving focus to the next enabled text box in the same
    /// bar. It returns true only when focus moved, so other keys and controls fall through.
    /// </summary>
    public bool ProcessShortcuts(Control control, Keys shortcut)
    {
      RibbonBar ribbonBar = control.Parent as RibbonBar;
      if (ribbonBar == null)
      {
        return false;
      }

      if (shortcut == Keys.Tab &&
          control is TextBoxX &&
          SetFocusToNextTextBox(control, ribbonBar))
      {
        return true;
      }

      return false;
    }

    /// <summary>
    /// Finds the text box's item among the bar's enabled text-box items and focuses the next one,
    /// wrapping to the first. It returns false when the control is not among them.
    /// </summary>
    private static bool SetFocusToNextTextBox(Control control, RibbonBar ribbonBar)
    {
      TextBoxX textBox = control as TextBoxX;
      if (textBox == null)
      {
        return false;
      }

      // Items are collected depth-first in bar order. The focus order is that order.
      IList<TextBoxItem> childItems = GetChildItems<TextBoxItem>(ribbonBar.Items, true);

      TextBoxItem textBoxItem = null;
      foreach (TextBoxItem textBoxItemTemp in childItems)
      {
        if (textBoxItemTemp.TextBox == textBox)
        {
          textBoxItem = textBoxItemTemp;
        }
      }

      if (textBoxItem == null)
      {
        return false;
      }

      int index = childItems.IndexOf(textBoxItem);
      if (index == -1)
      {
        return false;
      }

      // Wraps around. For example, with three boxes, Tab in the third focuses the first.
      int nextIndex = index + 1;
      if (nextIndex >= childItems.Count)
      {
        nextIndex = 0;
      }
      childItems[nextIndex].TextBox.Focus();
      return true;
    }

    /// <summary>
    /// Collects all items of type T at any depth, in pre-order. With enabledOnly, disabled items
    /// are left out, but their sub-items are still searched.
    /// </summary>
    private static IList<T> GetChildItems<T>(SubItemsCollection items, bool enabledOnly) where T : BaseItem
    {
      var childItems = new List<T>();
      GetChildItems(items, childItems, enabledOnly);
      return childItems;
    }

    private static void GetChildItems<T>(SubItemsCollection items, ICollection<T> childItems, bool enabledOnly) where T : BaseItem
    {
      foreach (BaseItem item in items)
      {
        T child = item as T;
        // The Contains check keeps an item that is reached twice from being listed twice.
        if (child != null && !childItems.Contains(child))
        {
          if (enabledOnly)
          {
            // A text-box item counts as enabled by its inner TextBox's Enabled state, not by the
            // item's own Enabled property.
            TextBoxItem textBoxItem = child as TextBoxItem;
            if (textBoxItem != null)
            {
              if (textBoxItem.TextBox.Enabled)
              {
                childItems.Add(child);
              }
            }
            else if (child.Enabled)
            {
              childItems.Add(child);
            }
          }
          else
          {
            childItems.Add(child);
          }
        }

        // Sub-items are searched even when the parent is not of type T or is disabled.
        GetChildItems(item.SubItems, childItems, enabledOnly);
      }
    }

    /// <summary>
    /// Undo step for a tab switch. Applying it reselects the old tab. Its redo is the same step
    /// with the two tabs swapped.
    /// </summary>
    private class UndoSetRibbonTab : IUndoAction
    {
      private readonly UICommand oldRibbonTabCommand;
      private readonly UICommand newRibbonTabCommand;

      public UndoSetRibbonTab(UICommand oldRibbonTabCommand, UICommand newRibbonTabCommand)
      {
        this.oldRibbonTabCommand = oldRibbonTabCommand;
        this.newRibbonTabCommand = newRibbonTabCommand;
      }

      /// <summary>
      /// Swapping the pair means that applying the redo step selects the tab that the undo step
      /// left.
      /// </summary>
      public IUndoAction GetRedoAction()
      {
        try
        {
          return new UndoSetRibbonTab(this.newRibbonTabCommand, this.oldRibbonTabCommand);
        }
        catch (Exception)
        {
          return NullUndoAction.Default;
        }
      }

      /// <summary>
      /// Passes undoable true, so no ignoreUndo flag is raised. The tab-change handler still skips
      /// recording while the undo manager is rolling.
      /// </summary>
      public void Apply()
      {
        RibbonManager.Instance.ActivateRibbonTab(this.oldRibbonTabCommand, true, false, true);
      }
    }
  }
}

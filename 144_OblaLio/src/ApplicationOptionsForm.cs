/*
 * Builds the application's options dialog as a tree of pages, each a panel control registered
 * under a category name that also serves as a UI command name. Some pages appear only for certain
 * licenses, incubator options or debug settings. The constructor adds the fixed pages, then the
 * add-in pages, then the file type group, where add-in file pages are placed among the built-in
 * ones by display text. DisplayFileOptions maps a file dialog filter to the page to open, and the
 * static screenshot helpers build throwaway instances. The last shown category and the main window
 * position at the last close live in static fields, so they carry from one dialog instance to the
 * next.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using OblaLio.Numeric;
using OblaLio.Properties;
using OblaLio.TranslatorUtilities;
using OblaLio.UICommands;

namespace OblaLio
{
    internal partial class ApplicationOptionsForm : BaseOptionsForm, IHasUnits
    {
      /// <summary>
      /// Held statically behind ActiveCategoryName, so every instance of the dialog shares it and a
      /// new dialog can reopen the page last shown.
      /// </summary>
      private static string activeCategoryName;
      /// <summary>
      /// The Units page's control. The IHasUnits members read their units from it, so it must be
      /// set before anything asks this form for units.
      /// </summary>
      private readonly UnitsOptionsControl unitsOptionsControl;
      /// <summary>
      /// Where the main window stood when an options dialog last closed; before any close in this
      /// session, the window location from user settings. It is static so it outlives each dialog,
      /// and OnLoad compares its screen with the main window's current screen.
      /// </summary>
      private static Point? mainFormOldLocation;
      /// <summary>
      /// Designer container that Dispose releases when it is set; InitializeComponent leaves it
      /// null.
      /// </summary>
      private IContainer components;

      /// <summary>
      /// The options dialog, its pages in the order of OptionsFormCategories (the debug page when debug tools
      /// are on), the add-ins' own pages after them and the file type pages last; it opens at the category named,
      /// else (on load) at the one shown last. validatePanelSnapshots: the debug command's options-panel snapshot
      /// validation; no page here reads it.
      /// </summary>
      public ApplicationOptionsForm(string categoryName, bool validatePanelSnapshots)
      {
        this.InitializeComponent();
        // Each AddSubCategory call appends a page, so the order of these calls is the order of the
        // tree.
        this.AddSubCategory(ApplicationOptionsForm.OptionsFormCategories.Popular, (BaseOptionsPanelControl) new PopularOptionsControl());
        this.AddSubCategory(ApplicationOptionsForm.OptionsFormCategories.Appearance, (BaseOptionsPanelControl) new AppearanceOptionsControl());
        // unitsOptionsControl is still null at this point, so a page given this form may read its
        // IHasUnits units only after the constructor has finished.
        this.AddSubCategory(ApplicationOptionsForm.OptionsFormCategories.Selection, (BaseOptionsPanelControl) new SelectionOptionsControl(this));
        // Adds the Detailing group and its child pages between Selection and Advanced.
        this.AddDetailingTypeOptions();
        this.AddSubCategory(ApplicationOptionsForm.OptionsFormCategories.Advanced, (BaseOptionsPanelControl) new AdvancedOptionsControl(this));
        this.AddSubCategory(ApplicationOptionsForm.OptionsFormCategories.SheetMetal, (BaseOptionsPanelControl) new SheetMetalOptionsControl(this));
        // Like the Fluent and Icemcfd file pages, this page exists only when the meshing incubator
        // option is on.
        if (IncubatorOptions.MelmedexMeshingIntegration)
          this.AddSubCategory(ApplicationOptionsForm.OptionsFormCategories.AnalysisMesh, (BaseOptionsPanelControl) new AnalysisMeshOptionsControl(this));
        this.AddCustomizeOptions();
        this.AddSubCategory(ApplicationOptionsForm.OptionsFormCategories.Navigation, (BaseOptionsPanelControl) new NavigationOptionsControl());
        this.AddSubCategory(ApplicationOptionsForm.OptionsFormCategories.MultiTouch, (BaseOptionsPanelControl) new MultiTouchOptionsControl());
        this.AddSubCategory(ApplicationOptionsForm.OptionsFormCategories.AddIns, (BaseOptionsPanelControl) new AddInsOptionsControl());
        this.AddSubCategory(ApplicationOptionsForm.OptionsFormCategories.Resources, (BaseOptionsPanelControl) new ResourcesOptionsControl());
        // Kept in a field as well as added as a page, so the IHasUnits members can reach it.
        this.unitsOptionsControl = new UnitsOptionsControl();
        this.AddSubCategory(ApplicationOptionsForm.OptionsFormCategories.Units, (BaseOptionsPanelControl) this.unitsOptionsControl);
        this.AddSubCategory(ApplicationOptionsForm.OptionsFormCategories.License, (BaseOptionsPanelControl) new LicenseOptionsControl());
        this.AddSubCategory(ApplicationOptionsForm.OptionsFormCategories.Connect, (BaseOptionsPanelControl) new ConnectOptionsControl());
        this.AddSubCategory(ApplicationOptionsForm.OptionsFormCategories.Labs, (BaseOptionsPanelControl) new LabsOptionsControl());
        if (ApplicationHelper.Instance.DebugToolsEnabled)
          this.AddSubCategory(ApplicationOptionsForm.OptionsFormCategories.Debug, (BaseOptionsPanelControl) new DebugOptionsControl());
        // Add-in pages that are not file pages follow the built-in ones. A page whose command name
        // has no registered UI command is skipped.
        foreach (ICustomOptionsPage customOptionsPage in ApplicationManager.Application.CustomOptionsPages)
        {
          if (!customOptionsPage.IsFileOptionsPage && UICommandManager.Instance.GetUICommand(customOptionsPage.CommandName) != null)
            this.AddSubCategory(customOptionsPage.CommandName, (BaseOptionsPanelControl) new CustomOptionsControl(customOptionsPage));
        }
        // File type pages go last; AddFileTypeOptions also places the add-in file pages that were
        // passed over above.
        this.AddFileTypeOptions();
        // An empty name, such as the one the list screenshot passes, skips this call.
        if (!string.IsNullOrEmpty(categoryName))
          this.InitializeCategory(categoryName);
      }

      /// <summary>
      /// Renders the dialog's left category list to a bitmap. It builds a throwaway dialog with no
      /// category requested, shows it, and raises Application.Idle so that idle handlers run before
      /// the capture. It then hides the dialog, and the using block disposes the form after the
      /// bitmap is taken.
      /// </summary>
      public static Bitmap GetOptionPanelListScreenshot()
      {
        using (BaseOptionsForm optionsForm = new ApplicationOptionsForm(string.Empty, false))
        {
          optionsForm.Show();
          System.Windows.Forms.Application.RaiseIdle(ForcedIdleEventArgs.Empty);
          Bitmap leftPanelScreenshot = optionsForm.GetLeftPanelScreenshot();
          optionsForm.Hide();
          return leftPanelScreenshot;
        }
      }
  
      /// <summary>
      /// Captures one page the same way, with the dialog opened at panelName and the right panel
      /// captured. Unlike the list capture, it raises no Idle event first.
      /// </summary>
      public static Bitmap GetOptionPanelScreenshot(string panelName)
      {
        using (ApplicationOptionsForm applicationOptionsForm = new ApplicationOptionsForm(panelName, false))
        {
          ((Control) applicationOptionsForm).Show();
          Bitmap rightPanelScreenshot = applicationOptionsForm.GetRightPanelScreenshot();
          ((Control) applicationOptionsForm).Hide();
          return rightPanelScreenshot;
        }
      }
  
      /// <summary>
      /// Builds the Customize group. Only the shortcuts page is added for every license. A TorbeFen
      /// license drops the QAT, ribbon tab and panel tab pages, and an embedded application also
      /// drops the panel tab page.
      /// </summary>
      private void AddCustomizeOptions()
      {
        BaseOptionsForm.ExpandableCategoryInfo expandableCategory = this.AddExpandableCategory(ApplicationOptionsForm.OptionsFormCategories.Customize, true);
        if (!License.Instance.IsTorbeFen)
          expandableCategory.AddChildCommand(this.AddSubCategory(ApplicationOptionsForm.OptionsFormCategories.CustomizeQAT, (BaseOptionsPanelControl) new CustomizeOptionsControl()));
        expandableCategory.AddChildCommand(this.AddSubCategory(ApplicationOptionsForm.OptionsFormCategories.CustomizeShortcuts, (BaseOptionsPanelControl) new ShortcutOptionsControl()));
        if (!License.Instance.IsTorbeFen)
          expandableCategory.AddChildCommand(this.AddSubCategory(ApplicationOptionsForm.OptionsFormCategories.CustomizeRibbonTabs, (BaseOptionsPanelControl) new CustomizeRibbonTabsOptionsControl()));
        if (!ApplicationHelper.Instance.IsEmbedded && !License.Instance.IsTorbeFen)
          expandableCategory.AddChildCommand(this.AddSubCategory(ApplicationOptionsForm.OptionsFormCategories.CustomizePanelTabs, (BaseOptionsPanelControl) new CustomizePanelTabsOptionsControl()));
        // The HUD page needs either incubator option and a non-TorbeFen license.
        if (!IncubatorOptions.ShowCockpit && !IncubatorOptions.ShowOblaLio2018Theme || License.Instance.IsTorbeFen)
          return;
        expandableCategory.AddChildCommand(this.AddSubCategory(ApplicationOptionsForm.OptionsFormCategories.CustomizeHUD, (BaseOptionsPanelControl) new CustomizeHudOptionsControl()));
      }
  
      /// <summary>
      /// Builds the Detailing group: the general and default sheet pages always, the modular grid
      /// page only for an Engineer license, then limits and fits.
      /// </summary>
      private void AddDetailingTypeOptions()
      {
        BaseOptionsForm.ExpandableCategoryInfo expandableCategory = this.AddExpandableCategory(ApplicationOptionsForm.OptionsFormCategories.Detailing, true);
        // Kept in a local because the limits and fits page is handed this same general page
        // control.
        DetailingOptionsControl parentControl = new DetailingOptionsControl();
        expandableCategory.AddChildCommand(this.AddSubCategory(ApplicationOptionsForm.OptionsFormCategories.DetailingGeneral, (BaseOptionsPanelControl) parentControl));
        expandableCategory.AddChildCommand(this.AddSubCategory(ApplicationOptionsForm.OptionsFormCategories.DetailingDefaultSheetOptions, (BaseOptionsPanelControl) new DefaultSheetOptionsControl()));
        if (License.Instance.IsEngineer)
          expandableCategory.AddChildCommand(this.AddSubCategory(ApplicationOptionsForm.OptionsFormCategories.DetailingModularGrid, (BaseOptionsPanelControl) new ModularGridOptionsControl()));
        expandableCategory.AddChildCommand(this.AddSubCategory(ApplicationOptionsForm.OptionsFormCategories.DetailingLimitsAndFits, (BaseOptionsPanelControl) new LimitsAndFitsOptionsControl(parentControl)));
      }
  
      /// <summary>
      /// Opens the options dialog at the page for the format behind fileFilter and returns the
      /// dialog's result from MainForm.ShowOptionsForm. A built-in type maps through
      /// GetCategoryName. Otherwise the add-in file handlers are searched for one whose filter name
      /// equals fileFilter and that names an options page. If nothing matches, the name stays
      /// empty.
      /// </summary>
      public static DialogResult DisplayFileOptions(IWin32Window owner, string fileFilter)
      {
        string name = string.Empty;
        FileTypes fileType = TranUtil.FileFilterToFileType(fileFilter);
        // FileTypes.None means the filter is not a built-in format, so the add-in handlers are
        // searched instead.
        if (fileType != FileTypes.None)
        {
          name = ApplicationOptionsForm.GetCategoryName(fileType);
          // The Workbench page can take over only when the Melmedex license, the aisol folder, the
          // PartMgrCOM DLL and the spatial-reader setting all allow it, the same DLL check that
          // decides in AddFileTypeOptions whether that page exists.
          if (License.Instance.IsMelmedex && FileHelper.MelmedexAisolFolder != null && (File.Exists(Path.Combine(FileHelper.MelmedexAisolFolder, "Ans.CadInt.PartMgrCOM.dll")) && !UserSettings.Default.FileSettings.WorkbenchSettings.AlwaysUseSpatialReader))
          {
            // When the part manager reports the eImportType_ANSYSSR import type for the format's
            // CAD name, the Workbench page opens in place of the format's own page. A null
            // manager, or a type with no CAD name, keeps the GetCategoryName result.
            Melmedex.Common.Interop.DSPartMgr.IPmPlugInMgr renbeNoMgr = TranUtil.SuffixAndType.GetRenbeNoMgr();
            if (renbeNoMgr != null)
            {
              string cadFromFileType = ApplicationOptionsForm.GetCADFromFileType(fileType);
              if (!string.IsNullOrEmpty(cadFromFileType) && Melmedex.Common.Interop.DSPartMgr.eImportType.eImportType_ANSYSSR == renbeNoMgr.GetSourceImportType(cadFromFileType))
                name = ApplicationOptionsForm.OptionsFormCategories.Workbench;
            }
          }
        }
        else
        {
          // Open handlers are searched first, and within each list the first match wins. The save
          // handlers are searched afterwards in every case, so a matching save handler's page
          // replaces one found here.
          foreach (ICustomFileOpenHandler customFileOpenHandler in ApplicationManager.Application.CustomFileOpenHandlers)
          {
            if (!string.IsNullOrEmpty(((ICustomFileHandler) customFileOpenHandler).OptionsPageCommandName) && FileHelper.GetFilterName(FileHelper.GetCustomFilter(customFileOpenHandler)) == fileFilter)
            {
              name = ((ICustomFileHandler) customFileOpenHandler).OptionsPageCommandName;
              break;
            }
          }
          foreach (ICustomFileSaveHandler customFileSaveHandler in ApplicationManager.Application.CustomFileSaveHandlers)
          {
            if (!string.IsNullOrEmpty(((ICustomFileHandler) customFileSaveHandler).OptionsPageCommandName) && FileHelper.GetFilterName(FileHelper.GetCustomFilter(customFileSaveHandler)) == fileFilter)
            {
              name = ((ICustomFileHandler) customFileSaveHandler).OptionsPageCommandName;
              break;
            }
          }
        }
        return MainForm.ShowOptionsForm(name);
      }
  
      /// <summary>
      /// Maps a built-in file type to its options page name. Formats without a page of their own,
      /// Zip and Jpeg among them, fall to the general page. Types not listed give an empty string.
      /// </summary>
      private static string GetCategoryName(FileTypes fileType)
      {
        switch (fileType)
        {
          case FileTypes.AsdmTxt:
          case FileTypes.AsdmXml:
          case FileTypes.Inventor:
          case FileTypes.OblaLio:
          case FileTypes.OblaLioPart:
          case FileTypes.StrXml:
          case FileTypes.ICO:
          case FileTypes.SolidWorks:
          case FileTypes.SolidEdge:
          case FileTypes.Thumbnail:
          case FileTypes.ProtectedSCDoc:
            return ApplicationOptionsForm.OptionsFormCategories.GENERAL;
          case FileTypes.ACIS:
            return ApplicationOptionsForm.OptionsFormCategories.ACIS;
          case FileTypes.ACAD:
            return ApplicationOptionsForm.OptionsFormCategories.ACAD;
          case FileTypes.STL:
            return ApplicationOptionsForm.OptionsFormCategories.STL;
          case FileTypes.Tgf:
            return ApplicationOptionsForm.OptionsFormCategories.TGF;
          case FileTypes.Fmd:
            return ApplicationOptionsForm.OptionsFormCategories.FMD;
          case FileTypes.AMF:
            return ApplicationOptionsForm.OptionsFormCategories.AMF;
          case FileTypes.IGES:
            return ApplicationOptionsForm.OptionsFormCategories.Iges;
          case FileTypes.Xmt:
            return ApplicationOptionsForm.OptionsFormCategories.Parasolid;
          case FileTypes.STEP:
            return ApplicationOptionsForm.OptionsFormCategories.Step;
          case FileTypes.Catproduct:
          case FileTypes.Catpart:
            return ApplicationOptionsForm.OptionsFormCategories.Catia;
          case FileTypes.Pdf2D:
          case FileTypes.PdfSc:
            return ApplicationOptionsForm.OptionsFormCategories.PDF;
          case FileTypes.PlmXml:
            return ApplicationOptionsForm.OptionsFormCategories.PlmXml;
          case FileTypes.Rhino:
            return ApplicationOptionsForm.OptionsFormCategories.Rhino;
          case FileTypes.Prt:
            return ApplicationOptionsForm.OptionsFormCategories.ProEngineer;
          case FileTypes.PartNX:
            return ApplicationOptionsForm.OptionsFormCategories.NX;
          case FileTypes.Jt:
            return ApplicationOptionsForm.OptionsFormCategories.JT;
          case FileTypes.Arc:
          case FileTypes.Collection:
          case FileTypes.Dll:
          case FileTypes.Csv:
          case FileTypes.Drw:
          case FileTypes.Zip:
          case FileTypes.Idw:
          case FileTypes.Jpeg:
            return ApplicationOptionsForm.OptionsFormCategories.GENERAL;
          case FileTypes.OBJ:
            return ApplicationOptionsForm.OptionsFormCategories.OBJ;
          case FileTypes.SketchUp:
            return ApplicationOptionsForm.OptionsFormCategories.SketchUp;
          case FileTypes.Icemcfd:
            return ApplicationOptionsForm.OptionsFormCategories.Icemcfd;
          case FileTypes.CGNS:
            return ApplicationOptionsForm.OptionsFormCategories.Cgns;
          case FileTypes.MELMEDEX:
            return ApplicationOptionsForm.OptionsFormCategories.Melmedex;
          case FileTypes.DYNA:
            return ApplicationOptionsForm.OptionsFormCategories.Dyna;
          case FileTypes.Fluent:
            return ApplicationOptionsForm.OptionsFormCategories.Fluent;
          default:
            return string.Empty;
        }
      }
  
      /// <summary>
      /// Gives the name under which the Renbeno manager is asked about a type's import route.
      /// An empty result skips that query in DisplayFileOptions.
      /// </summary>
      private static string GetCADFromFileType(FileTypes fileType)
      {
        // Only these six types have a name. Every other type, including formats with their own
        // options page, returns empty.
        switch (fileType)
        {
          case FileTypes.SolidWorks:
            return "SolidWorks";
          case FileTypes.SolidEdge:
            return "Solid Edge";
          case FileTypes.Inventor:
            return "Inventor";
          case FileTypes.ACAD:
            return "AutoCAD";
          case FileTypes.Prt:
            return "ProEngineer";
          case FileTypes.PartNX:
            return "Unigraphics";
          default:
            return string.Empty;
        }
      }
  
      /// <summary>
      /// Builds the File Types group. The license picks one of three built-in page lists, each
      /// starting with the general page. Add-in file pages are then inserted by display text, and
      /// the final list is added to the group in order.
      /// </summary>
      private void AddFileTypeOptions()
      {
        BaseOptionsForm.ExpandableCategoryInfo expandableCategory = this.AddExpandableCategory(ApplicationOptionsForm.OptionsFormCategories.FileTypes, true);
        List<ApplicationOptionsForm.TempItem> tempItemList = new List<ApplicationOptionsForm.TempItem>();
        // TorbeFen gets a short set, and GardaTraBase narrows it further to general, IGES, OBJ and
        // STL.
        if (License.Instance.IsTorbeFen)
        {
          tempItemList.Add(new ApplicationOptionsForm.TempItem(ApplicationOptionsForm.OptionsFormCategories.GENERAL, (BaseOptionsPanelControl) new GeneralFileOptionsControl(this)));
          if (!License.Instance.IsGardaTraBase)
          {
            tempItemList.Add(new ApplicationOptionsForm.TempItem(ApplicationOptionsForm.OptionsFormCategories.ACAD, (BaseOptionsPanelControl) new AutoCadFileOptionsControl(FileTypes.ACAD)));
            tempItemList.Add(new ApplicationOptionsForm.TempItem(ApplicationOptionsForm.OptionsFormCategories.AMF, (BaseOptionsPanelControl) new AmfFileOptionsControl()));
            tempItemList.Add(new ApplicationOptionsForm.TempItem(ApplicationOptionsForm.OptionsFormCategories.SketchUp, (BaseOptionsPanelControl) new SketchUpFileOptionsControl()));
            tempItemList.Add(new ApplicationOptionsForm.TempItem(ApplicationOptionsForm.OptionsFormCategories.Step, (BaseOptionsPanelControl) new StepFileOptionsControl()));
          }
          tempItemList.Add(new ApplicationOptionsForm.TempItem(ApplicationOptionsForm.OptionsFormCategories.Iges, (BaseOptionsPanelControl) new IgesFileOptionsControl()));
          tempItemList.Add(new ApplicationOptionsForm.TempItem(ApplicationOptionsForm.OptionsFormCategories.OBJ, (BaseOptionsPanelControl) new ObjFileOptionsControl()));
          tempItemList.Add(new ApplicationOptionsForm.TempItem(ApplicationOptionsForm.OptionsFormCategories.STL, (BaseOptionsPanelControl) new StlFileOptionsControl()));
        }
        else if (License.Instance.IsELMEVIK)
        {
          tempItemList.Add(new ApplicationOptionsForm.TempItem(ApplicationOptionsForm.OptionsFormCategories.GENERAL, (BaseOptionsPanelControl) new GeneralFileOptionsControl(this)));
          tempItemList.Add(new ApplicationOptionsForm.TempItem(ApplicationOptionsForm.OptionsFormCategories.ACAD, (BaseOptionsPanelControl) new AutoCadFileOptionsControl(FileTypes.ACAD)));
          tempItemList.Add(new ApplicationOptionsForm.TempItem(ApplicationOptionsForm.OptionsFormCategories.PDF, (BaseOptionsPanelControl) new PdfFileOptionsControl()));
        }
        else
        {
          tempItemList.Add(new ApplicationOptionsForm.TempItem(ApplicationOptionsForm.OptionsFormCategories.GENERAL, (BaseOptionsPanelControl) new GeneralFileOptionsControl(this)));
          tempItemList.Add(new ApplicationOptionsForm.TempItem(ApplicationOptionsForm.OptionsFormCategories.ACIS, (BaseOptionsPanelControl) new AcisFileOptionsControl()));
          tempItemList.Add(new ApplicationOptionsForm.TempItem(ApplicationOptionsForm.OptionsFormCategories.AMF, (BaseOptionsPanelControl) new AmfFileOptionsControl()));
          tempItemList.Add(new ApplicationOptionsForm.TempItem(ApplicationOptionsForm.OptionsFormCategories.ACAD, (BaseOptionsPanelControl) new AutoCadFileOptionsControl(FileTypes.ACAD)));
          tempItemList.Add(new ApplicationOptionsForm.TempItem(ApplicationOptionsForm.OptionsFormCategories.Catia, (BaseOptionsPanelControl) new CatiaFileOptionsControl()));
          tempItemList.Add(new ApplicationOptionsForm.TempItem(ApplicationOptionsForm.OptionsFormCategories.ProEngineer, (BaseOptionsPanelControl) new ProEngineerFileOptionsControl()));
          tempItemList.Add(new ApplicationOptionsForm.TempItem(ApplicationOptionsForm.OptionsFormCategories.Iges, (BaseOptionsPanelControl) new IgesFileOptionsControl()));
          if (!License.Instance.IsOblaVel)
            tempItemList.Add(new ApplicationOptionsForm.TempItem(ApplicationOptionsForm.OptionsFormCategories.JT, (BaseOptionsPanelControl) new JTFileOptionsControl()));
          tempItemList.Add(new ApplicationOptionsForm.TempItem(ApplicationOptionsForm.OptionsFormCategories.NX, (BaseOptionsPanelControl) new NXFileOptionsControl()));
          tempItemList.Add(new ApplicationOptionsForm.TempItem(ApplicationOptionsForm.OptionsFormCategories.OBJ, (BaseOptionsPanelControl) new ObjFileOptionsControl()));
          tempItemList.Add(new ApplicationOptionsForm.TempItem(ApplicationOptionsForm.OptionsFormCategories.Parasolid, (BaseOptionsPanelControl) new ParasolidFileOptionsControl()));
          tempItemList.Add(new ApplicationOptionsForm.TempItem(ApplicationOptionsForm.OptionsFormCategories.PDF, (BaseOptionsPanelControl) new PdfFileOptionsControl()));
          tempItemList.Add(new ApplicationOptionsForm.TempItem(ApplicationOptionsForm.OptionsFormCategories.PlmXml, (BaseOptionsPanelControl) new PlmXmlFileOptionsControl()));
          tempItemList.Add(new ApplicationOptionsForm.TempItem(ApplicationOptionsForm.OptionsFormCategories.Rhino, (BaseOptionsPanelControl) new RhinoFileOptionsControl()));
          tempItemList.Add(new ApplicationOptionsForm.TempItem(ApplicationOptionsForm.OptionsFormCategories.SketchUp, (BaseOptionsPanelControl) new SketchUpFileOptionsControl()));
          tempItemList.Add(new ApplicationOptionsForm.TempItem(ApplicationOptionsForm.OptionsFormCategories.Step, (BaseOptionsPanelControl) new StepFileOptionsControl()));
          tempItemList.Add(new ApplicationOptionsForm.TempItem(ApplicationOptionsForm.OptionsFormCategories.STL, (BaseOptionsPanelControl) new StlFileOptionsControl()));
          tempItemList.Add(new ApplicationOptionsForm.TempItem(ApplicationOptionsForm.OptionsFormCategories.TGF, (BaseOptionsPanelControl) new TGFFileOptionsControl()));
          tempItemList.Add(new ApplicationOptionsForm.TempItem(ApplicationOptionsForm.OptionsFormCategories.FMD, (BaseOptionsPanelControl) new FMDFileOptionsControl()));
          tempItemList.Add(new ApplicationOptionsForm.TempItem(ApplicationOptionsForm.OptionsFormCategories.Vrml, (BaseOptionsPanelControl) new VrmlFileOptionsControl()));
          if (IncubatorOptions.Teamcenter && License.Instance.IsMelmedex)
            tempItemList.Add(new ApplicationOptionsForm.TempItem(ApplicationOptionsForm.OptionsFormCategories.Teamcenter, (BaseOptionsPanelControl) new TeamcenterFileOptionsControl()));
          // The Workbench page needs a Melmedex license, a known aisol folder and the PartMgrCOM
          // DLL inside it. DisplayFileOptions checks the same DLL before sending a format to this
          // page.
          if (License.Instance.IsMelmedex && FileHelper.MelmedexAisolFolder != null)
          {
            if (File.Exists(Path.Combine(FileHelper.MelmedexAisolFolder, "Ans.CadInt.PartMgrCOM.dll")))
              tempItemList.Add(new ApplicationOptionsForm.TempItem(ApplicationOptionsForm.OptionsFormCategories.Workbench, (BaseOptionsPanelControl) new WorkbenchFileOptionsControl()));
          }
          if (IncubatorOptions.MelmedexMeshingIntegration)
          {
            tempItemList.Add(new ApplicationOptionsForm.TempItem(ApplicationOptionsForm.OptionsFormCategories.Fluent, (BaseOptionsPanelControl) new FluentFileOptionsControl()));
            tempItemList.Add(new ApplicationOptionsForm.TempItem(ApplicationOptionsForm.OptionsFormCategories.Icemcfd, (BaseOptionsPanelControl) new IcemcfdFileOptionsControl()));
          }
        }
        // Only add-in pages flagged as file pages are taken here, and only when their command is
        // registered. Update-state handling is switched off on that command before its page joins
        // the list.
        foreach (ICustomOptionsPage customOptionsPage in ApplicationManager.Application.CustomOptionsPages)
        {
          if (customOptionsPage.IsFileOptionsPage)
          {
            UICommand uiCommand = UICommandManager.Instance.GetUICommand(customOptionsPage.CommandName);
            if (uiCommand != null)
            {
              uiCommand.UsesUpdateState = false;
              ApplicationOptionsForm.TempItem tempItem = new ApplicationOptionsForm.TempItem(customOptionsPage.CommandName, (BaseOptionsPanelControl) new CustomOptionsControl(customOptionsPage));
              // The new page goes between the first neighbouring pair whose display texts bracket
              // its own, or at the end when no pair does. The general page at index 0 stays first.
              int positionIndex = this.FindInsertionPosition(uiCommand, (IList<ApplicationOptionsForm.TempItem>) tempItemList);
              if (positionIndex != -1)
                tempItemList.Insert(positionIndex, tempItem);
              else
                tempItemList.Add(tempItem);
            }
          }
        }
        // TempItem resolved each command from its name, so the name passed to AddSubCategory is
        // the command's own.
        foreach (ApplicationOptionsForm.TempItem tempItem in tempItemList)
          expandableCategory.AddChildCommand(this.AddSubCategory(tempItem.Command.CommandName, tempItem.Control));
      }

      /// <summary>
      /// Returns the index at which to insert command, comparing display texts with string.Compare,
      /// or -1 to append. Index 0 is never examined. For example, with texts General, Beta and
      /// Delta and a new text Charlie, index 1 fails the at-or-before test against Beta, but
      /// Charlie lies between Beta and Delta, so 2 is returned. With fewer than three entries the
      /// loop does not run and -1 is returned.
      /// </summary>
      private int FindInsertionPosition(UICommand command, IList<ApplicationOptionsForm.TempItem> tempItems)
      {
        int firstIndex = 1;
        for (int index = firstIndex; index < tempItems.Count - 1; ++index)
        {
          if (index == firstIndex)
          {
            // Only at the first index examined can the new text go before an entry rather than
            // after one.
            if (string.Compare(command.Text, tempItems[index].Command.Text) <= 0)
              return index;
          }
          if (string.Compare(command.Text, tempItems[index].Command.Text) >= 0 && string.Compare(command.Text, tempItems[index + 1].Command.Text) <= 0)
            return index + 1;
        }
        return -1;
      }

      /// <summary>
      /// Backed by the static field, so setting it on one dialog changes what every later dialog
      /// reports.
      /// </summary>
      public override string ActiveCategoryName
      {
        get
        {
          return ApplicationOptionsForm.activeCategoryName;
        }
        set
        {
          ApplicationOptionsForm.activeCategoryName = value;
        }
      }
  
      /// <summary>
      /// Restores the saved dialog position only when the saved point lies on some screen and, in
      /// addition, the main window either sits on the screen it was on at the last close or shares
      /// the saved point's screen. For example, with two screens, if the main window moved from
      /// screen 0 to screen 1 and the saved point is on screen 0, the dialog keeps its default
      /// position.
      /// </summary>
      protected override void OnLoad(EventArgs e)
      {
        base.OnLoad(e);
        // In the designer, no settings or application form are read.
        if (this.DesignMode)
          return;
        // Before any dialog has closed in this session, the saved main window location is used as
        // the old one.
        if (!ApplicationOptionsForm.mainFormOldLocation.HasValue)
          ApplicationOptionsForm.mainFormOldLocation = new Point?(UserSettings.Default.WindowLocation);
        // Both values must be present. The & evaluates both sides and gives the same result as &&
        // here.
        if (!(UserSettings.Default.OptionsFormLocation.HasValue & ApplicationOptionsForm.mainFormOldLocation.HasValue))
          return;
        Point location = UserSettings.Default.OptionsFormLocation.Value;
        int oldMainScreen = -1;
        int mainScreen = -1;
        int optionsScreen = -1;
        // In Disco mode no application form is read, and the origin is used for the main window.
        Point mainLocation = ApplicationHelper.Instance.IsDisco ? Point.Empty : ((Form) Application.Instance.ApplicationForm).Location;
        for (int index = 0; index < Screen.AllScreens.Length; ++index)
        {
          Screen screen = Screen.AllScreens[index];
          if (screen.Bounds.Contains(ApplicationOptionsForm.mainFormOldLocation.Value))
            oldMainScreen = index;
          if (screen.Bounds.Contains(mainLocation))
            mainScreen = index;
          if (screen.Bounds.Contains(location))
            optionsScreen = index;
        }
        // An index stays -1 when its point lies on no screen; that case rejects the restore only
        // for the saved dialog point.
        if (oldMainScreen != mainScreen && mainScreen != optionsScreen || optionsScreen < 0)
          return;
        this.Location = location;
      }
  
      /// <summary>
      /// Saves the dialog's size and location for the next OnLoad and records the main window's
      /// current position as the old one. In Disco mode the recorded position is left as it was.
      /// </summary>
      protected override void OnFormClosing(FormClosingEventArgs e)
      {
        base.OnFormClosing(e);
        UserSettings.Default.OptionsFormSize = this.Size;
        UserSettings.Default.OptionsFormLocation = new Point?(this.Location);
        if (ApplicationHelper.Instance.IsDisco)
          return;
        ApplicationOptionsForm.mainFormOldLocation = new Point?(((Form) Application.Instance.ApplicationForm).Location);
      }
  
      /// <summary>
      /// The units being edited on the Units page, read live from its control.
      /// </summary>
      IUnits IHasUnits.Units
      {
        get
        {
          return this.unitsOptionsControl.LocalUnits;
        }
      }

      IUnits IHasUnits.UnitsSecondary
      {
        get
        {
          return this.unitsOptionsControl.LocalUnitsSecondary;
        }
      }

      protected override void Dispose(bool disposing)
      {
        if (disposing && this.components != null)
          this.components.Dispose();
        base.Dispose(disposing);
      }
  
      /// <summary>
      /// Applies the form's resource settings while layout is suspended; no child controls are
      /// created here.
      /// </summary>
      private void InitializeComponent()
      {
        ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof (ApplicationOptionsForm));
        this.SuspendLayout();
        componentResourceManager.ApplyResources(this, "$this");
        this.DoubleBuffered = true;
        this.Name = "ApplicationOptionsForm";
        this.ResumeLayout(false);
      }
  
      /// <summary>
      /// Page names used as tree keys. The file type names are also resolved to UI commands through
      /// TempItem. The fields are static and writable.
      /// </summary>
      public class OptionsFormCategories
      {
        public static string Popular = "OptionsPopular";
        public static string Appearance = "OptionsAppearance";
        public static string Selection = "OptionsSelection";
        public static string Detailing = "OptionsDetailing";
        public static string DetailingGeneral = "OptionsDetailingGeneral";
        public static string DetailingModularGrid = "OptionsDetailingModularGrid";
        public static string DetailingLimitsAndFits = "OptionsDetailingLimitsAndFits";
        public static string DetailingDefaultSheetOptions = "OptionsDetailingDefaultSheetOptions";
        public static string Advanced = "OptionsAdvanced";
        public static string Scripting = "OptionsScripting";
        public static string SheetMetal = "OptionsSheetMetal";
        public static string AnalysisMesh = "OptionsAnalysisMesh";
        public static string Snap = "OptionsSnap";
        public static string SupportFiles = "OptionsSupportFiles";
        public static string Customize = "OptionsCustomize";
        public static string CustomizeQAT = "OptionsCustomizeQAT";
        public static string CustomizeShortcuts = "OptionsCustomizeShortcuts";
        public static string CustomizeRibbonTabs = "OptionsCustomizeRibbonTabs";
        public static string CustomizePanelTabs = "OptionsCustomizePanelTabs";
        public static string CustomizeHUD = "OptionsCustomizeHUD";
        public static string Navigation = "OptionsNavigation";
        public static string MultiTouch = "OptionsMultiTouch";
        public static string AddIns = "OptionsAddIns";
        public static string Resources = "OptionsResources";
        public static string Units = "OptionsUnits";
        public static string License = "OptionsLicense";
        public static string Connect = "OptionsConnect";
        public static string Labs = "OptionsLabs";
        public static string Debug = "DebugOptions";
        public static string FileTypes = "OptionsFileTypes";
        public static string GENERAL = "FileOptionsGeneral";
        public static string ACIS = "FileOptionsAcis";
        public static string ACAD = "FileOptionsAutocad";
        public static string STL = "FileOptionsStl";
        public static string TGF = "FileOptionsTGF";
        public static string FMD = "FileOptionsFMD";
        public static string AMF = "FileOptionsAmf";
        public static string Parasolid = "FileOptionsParasolid";
        public static string SketchUp = "FileOptionsSketchUp";
        public static string Step = "FileOptionsStep";
        public static string Catia = "FileOptionsCatia";
        public static string PDF = "FileOptionsPdf";
        public static string PlmXml = "FileOptionsPlmXml";
        public static string ProEngineer = "FileOptionsProEngineer";
        public static string NX = "FileOptionsNX";
        public static string Rhino = "FileOptionsRhino";
        public static string Iges = "FileOptionsIges";
        public static string OBJ = "FileOptionsObj";
        public static string JT = "FileOptionsJT";
        public static string Vrml = "FileOptionsVrml";
        public static string Teamcenter = "FileOptionsTeamcenter";
        public static string Workbench = "FileOptionsWorkbench";
        public static string Icemcfd = "FileOptionsIcemcfd";
        public static string Cgns = "FileOptionsCgns";
        public static string Melmedex = "FileOptionsMelmedex";
        public static string Dyna = "FileOptionsDyna";
        public static string Fluent = "FileOptionsFluent";
      }

      /// <summary>
      /// Pairs a page's UI command, looked up by name when the item is built, with its control, so
      /// add-in file pages can be sorted by command text before anything reaches the tree.
      /// </summary>
      private class TempItem
      {
        public TempItem(string commandName, BaseOptionsPanelControl control)
        {
          this.Command = UICommandManager.Instance.GetUICommand(commandName);
          this.Control = control;
        }
        
        public UICommand Command { get; private set; }
        public BaseOptionsPanelControl Control { get; private set; }
      }
    }
}

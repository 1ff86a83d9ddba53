/*
 * Handles the ribbon's insert-related commands: each Execute handler opens a file dialog, a web
 * link or a tool and hands the work to Session.Current.ExecuteCommand or SetToolCommand.Execute,
 * while each matching Update handler sets Enabled, Checked or Visible from the active window,
 * active tool, UpdateInfo and license state. The picture, video and PCB commands share
 * ExecuteInsertFromFile and differ only in the file-open type they pass. The custom scripts
 * gallery keeps state across calls. PopulateScriptsGallery stores the execute callback and the
 * last command array, and it rebuilds the ribbon buttons only when that array changes. It also
 * tags the gallery command with the current script, so the gallery's Execute handler can later
 * pass that script to the stored callback.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Drawing;
using OblaLio.Sketch;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio
{
    using Component = System.ComponentModel.Component;
    public partial class CoreCommandContainer : Component
    {

        /// <summary>
        /// Item container that PopulateScriptsGallery clears and refills with one button per
        /// script.
        /// </summary>
        CachedRibbonItemUsingName<ItemContainer> customScriptsGalleryItemsContainer;
        /// <summary>
        /// Ribbon bar found by the name "CustomScriptsGallery"; it is exposed through
        /// ScriptsRibbonBar, and PopulateScriptsGallery turns off its customization.
        /// </summary>
        CachedRibbonItemUsingName<RibbonBar> customScriptsGallery = new CachedRibbonItemUsingName<RibbonBar>("CustomScriptsGallery");

        /// <summary>
        /// Script array from the last rebuild of the gallery. It is compared with the next array so
        /// that an unchanged list is not rebuilt, and it stays null until the first non-empty
        /// gallery is shown.
        /// </summary>
        OblaLio.UICommands.UICommand[] CustomScriptGalleryCommands;
        /// <summary>
        /// Callback stored by PopulateScriptsGallery and invoked by
        /// customScriptsGalleryCommand_Execute; until the gallery is populated it is null, and
        /// executing the gallery does nothing.
        /// </summary>
        Action<UICommand> CustomScriptExeucteCallback;

        /// <summary>
        /// Shared body of the picture, video and PCB insert commands; the fileOpenType argument
        /// picks the dialog variant passed to FileHelper.ShowInsertFileDialog.
        /// </summary>
        private void ExecuteInsertFromFile(object sender, UICommandEventArgs e, FileHelper.FileOpenType fileOpenType = FileHelper.FileOpenType.Normal)
        {
            var command = (OblaLio.UICommands.UICommand)sender;
            // Close the overflow popup if it's opened
            CloseOverflowPopup(command);


            // The dialog result is an array, and a cancelled or empty selection comes back with
            // length zero.
            var files = FileHelper.ShowInsertFileDialog(fileOpenType);

            if (files.Length == 0)
            {
                return;
            }
            // The insert command prompts for import options only when the drawing import setting
            // is Ask; every other setting passes false.
            bool askForOptions = DrawingImportHelper.DrawingImportOption == AutocadDrawingImportOptions.Ask;
            // All chosen files go into one wrapper command, so several files are inserted through
            // a single ExecuteCommand call.
            Session.Current.ExecuteCommand(new InsertManyFilesWrapperCommand(files, askForOptions, null, false));

            // Only the PCB import under the TorbeFen license zooms to extents after inserting.
            // Every other insert leaves the view where it was.
            if (License.Instance.IsTorbeFen && fileOpenType == FileHelper.FileOpenType.RsIDF)
            {
                ActiveWindow.ZoomExtents(false, false, false);
            }
            return;
        }

        /// <summary>
        /// Enables the command when a window is active and it either has a valid design context or
        /// is a drawing window. When the command is enabled, it also syncs the visibility of its
        /// button's sub items.
        /// </summary>
        public void insertFromFileCommand_Update(object sender, EventArgs e)
        {
            var command = (UICommand)sender;
            command.Enabled = ActiveWindow != null && (DesignContextHelper.HasValidDesignContext(ActiveWindow.RootContext) || (ActiveWindow is DrawingWindow));
            if (!command.Enabled)
            {
                return;
            }

            // When the command is disabled, has no components, or its first component is not a
            // ButtonItem with sub items, the handler returns and leaves the sub items as they
            // were.
            if (command.Components.Count == 0)
            {
                return;
            }

            var component = command.Components.First() as ButtonItem;
            if (component == null || component.SubItems.Count == 0)
            {
                return;
            }

            // Despite its name, this flag records whether any sub item is visible; each sub item
            // copies the Visible state of the UICommand bound to it.
            var anyEnabled = false;
            for (int i = component.SubItems.Count - 1; i >= 0; i--)
            {
                var item = component.SubItems[i];
                var uiCommand = UICommandManager.Instance.GetUICommand(item);
                if (!uiCommand.Visible)
                {
                    component.SubItems[i].Visible = false;
                    continue;
                }

                anyEnabled = true;
                component.SubItems[i].Visible = true;
            }
            // The drop-down arrow shows only if at least one sub item stayed visible; for example,
            // if all three sub commands are hidden, ShowSubItems becomes false.
            component.ShowSubItems = anyEnabled;
        }

        private void tracePartsWebCommand_Execute(object sender, UICommandEventArgs e)
        {

            // Any failure to launch the browser is written to the trace output and not shown to
            // the user.
            try
            {
                if (License.Instance.IsTorbeFen)
                {

                    // The TorbeFen URL is a format string, and the activation code is substituted
                    // for its first placeholder.
                    string url = string.Format(global::OblaLio.Properties.Resources.RSTracePartsWebURL, License.Instance.RSActivationCode);
                    global::System.Diagnostics.Process.Start(url);
                }
                else
                {
                    Process.Start(global::OblaLio.Properties.Resources.TracePartsWebURL);
                }
            }
            catch (System.Exception ex)
            {
                Trace.WriteLine("Problem opening TraceParts web link: " + ex.Message);
            }
        }

        private void cadenasWebCommand_Execute(object sender, UICommandEventArgs e)
        {
            // As with TraceParts, a failure to open the link is only traced.
            try
            {
                Process.Start(global::OblaLio.Properties.Resources.CadenasWebURL);

            }
            catch (System.Exception ex)
            {
                Trace.WriteLine("Problem opening Cadenas web link: " + ex.Message);
            }
        }

        private void insertDrawingFromFileCommand_Execute(object sender, UICommandEventArgs e)
        {
            // Multiselect is turned off, so the insert runs only when exactly one file is
            // returned; a cancelled dialog returns no files and does nothing.
            var filenames = FileHelper.ShowInsertDrawingFromFileDialog((dialog) => { dialog.Multiselect = false; });
            if (filenames.Length == 1)
            {
                Session.Current.ExecuteCommand(new InsertDrawingFromFileCommand(ActiveWindow, filenames[0]));
            }
        }

        /// <summary>
        /// Enabled only when the active window yields a sheet, which is what the insert drawing
        /// command works on.
        /// </summary>
        private void insertDrawingFromFileCommand_Update(object sender, EventArgs e)
        {
            var sheet = DrawingWindowHelper.TryGetSheet(ActiveWindow);

            ((UICommand)sender).Enabled = (sheet != null);
        }

        private void insertRefImageFromFileCommand_Execute(object sender, UICommandEventArgs e)
        {
            // Displays an OpenFileDialog so the user can select an image or video.
            var openFileDialog1 = new OpenFileDialog();
            // Lists the image and video extensions that the EndsWith check below accepts.
            openFileDialog1.Filter =
                "Image Files(*.bmp;*.gif;*.jpg;*.pcx;*.png;*.tif;*.avi;*.wmv)|*.bmp;*.gif;*.jpg;*.pcx;*.png;*.tif;*.avi;*.wmv";

            // The using block disposes the dialog after the selection is handled, whichever way
            // the dialog was closed.
            using (openFileDialog1)
            if (openFileDialog1.ShowDialog(ApplicationHelper.Instance.TopWindow) == DialogResult.OK)
            {
                var fileInfo = new FileInfo(openFileDialog1.FileName);
                // The chosen path is checked for existence first, so a file removed after it was
                // picked is ignored without any message.
                if (fileInfo.Exists)
                {
                    var filename = openFileDialog1.FileName;
                    // ************************************************************
                    // ** NOTE **
                    // - Be sure to add extra code for other format types you add to the options above.
                    // ************************************************************
                    if (filename.EndsWith(".jpg", StringComparison.OrdinalIgnoreCase) ||
                        filename.EndsWith(".gif", StringComparison.OrdinalIgnoreCase) ||
                        filename.EndsWith(".pcx", StringComparison.OrdinalIgnoreCase) ||
                        filename.EndsWith(".png", StringComparison.OrdinalIgnoreCase) ||
                        filename.EndsWith(".bmp", StringComparison.OrdinalIgnoreCase) ||
                        filename.EndsWith(".tif", StringComparison.OrdinalIgnoreCase) ||
                        filename.EndsWith(".avi", StringComparison.OrdinalIgnoreCase) ||
                        filename.EndsWith(".wmv", StringComparison.OrdinalIgnoreCase))
                    {
                        // Any file whose extension is not in the list above is skipped without a
                        // message, so a new format has to be added both to the filter and to this
                        // check.
                        Session.Current.ExecuteCommand(new InsertImageFromFileCommand(ActiveWindow, openFileDialog1.FileName, true));
                    }
                }
            }
        }

        private void insertRefImageFromFileCommand_Update(object sender, EventArgs e)
        {
        }

        private void insertPictureCommand_Execute(object sender, UICommandEventArgs e)
        {
            this.ExecuteInsertFromFile(sender, e, FileHelper.FileOpenType.Image);
        }

        private void insertVideoCommand_Execute(object sender, UICommandEventArgs e)
        {
            this.ExecuteInsertFromFile(sender, e, FileHelper.FileOpenType.Video);
        }

        private void changeRefImageLocationCommand_Execute(object sender, UICommandEventArgs e)
        {
            // The selection is copied into a new list before the loop, so the command runs against
            // a fixed snapshot.
            var selectedRefImages = new List<IEvaluation>(ActiveWindow.RootContext.Selection);

            // Only the first selected item is handled. If it is a reference image, the insert
            // command is run with that existing image; if not, nothing happens.
            foreach (var refImage in selectedRefImages)
            {
                var r = refImage as IRefImage;

                if (r == null)
                {
                    break;
                }
                Session.Current.ExecuteCommand(new InsertImageFromFileCommand(ActiveWindow, r, true));
                break;
            }

        }

        private void changeRefImageLocationCommand_Update(object sender, EventArgs e)
        {

        }

        private void rsImportPcbCommand_Execute(object sender, UICommandEventArgs e)
        {
            this.ExecuteInsertFromFile(sender, e, FileHelper.FileOpenType.RsIDF);
        }

        /// <summary>
        /// Only needs an active window; unlike insertFromFileCommand_Update, it does not check the
        /// design context.
        /// </summary>
        private void rsImportPcbCommand_Update(object sender, EventArgs e)
        {
            ((UICommand)sender).Enabled = ActiveWindow != null;
        }

        /// <summary>
        /// Starts the sketch-on-solid tool through SetToolCommand, passing the command's text and
        /// the SetEmptyTool operation.
        /// </summary>
        private void curveOnSolidCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;
            SetToolCommand.Execute(this.ActiveWindow, new SketchOnSolidTool(this.ActiveWindow), command.Text, SetToolOperation.SetEmptyTool);
        }

        /// <summary>
        /// Shows as checked while the sketch-on-solid tool is active, and is enabled only when
        /// UpdateInfo reports that geometry is present.
        /// </summary>
        private void curveOnSolidCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Checked = (this.ActiveTool is SketchOnSolidTool);

            command.Enabled = !UpdateInfo.IsGeometryEmpty;
        }

        private void backToCADToolCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;
            SetToolCommand.Execute(this.ActiveWindow, new BackToCADTool(this.ActiveWindow), command.Text, SetToolOperation.SetEmptyTool);
        }

        /// <summary>
        /// Both this tool and the skin surface tool need meshes in the model, as reported by
        /// UpdateInfo.HasMeshes.
        /// </summary>
        private void backToCADToolCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Checked = (this.ActiveTool is BackToCADTool);

            command.Enabled = UpdateInfo.HasMeshes;
        }

        private void skinSurfaceCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand command = (UICommand)sender;
            SetToolCommand.Execute(this.ActiveWindow, new SkinSurfaceTool(this.ActiveWindow), command.Text, SetToolOperation.SetEmptyTool);
        }

        private void skinSurfaceCommand_Update(object sender, EventArgs e)
        {
            UICommand command = (UICommand)sender;
            command.Checked = (this.ActiveTool is SkinSurfaceTool);

            command.Enabled = UpdateInfo.HasMeshes;
        }

        private void InsertFitCurvesCommand_Execute(object sender, UICommandEventArgs e)
        {
            SetToolCommand.Execute(ActiveWindow, new ExtractCurvesTool(ActiveWindow));
        }

        /// <summary>
        /// Needs the CAE tool check, meshes present and a window that is not a drawing window.
        /// </summary>
        private void InsertFitCurvesCommand_Update(object sender, EventArgs e)
        {
            var command = (UICommand)sender;
            command.Enabled = IsCaeToolEnabled() && UpdateInfo.HasMeshes && !(ActiveWindow is IDrawingWindow);
            command.Checked = (ActiveTool is ExtractCurvesTool);
        }

        private void VectorizeImageToolCommand_Execute(object sender, UICommandEventArgs e)
        {
            SetToolCommand.Execute(ActiveWindow, new VectorizeImageTool(ActiveWindow));
        }

        /// <summary>
        /// Enabled only when the active window holds a reference image for the vectorize tool to
        /// work on.
        /// </summary>
        private void VectorizeImageToolCommand_Update(object sender, EventArgs e)
        {
            var window = this.ActiveWindow;
            var command = (UICommand)sender;
            command.Checked = (ActiveTool is VectorizeImageTool);
            command.Enabled = window != null && window.ContainsRefImage;
        }

        private void importGeometryRefreshCommand_Execute(object sender, UICommandEventArgs e)
        {
        }

        /// <summary>
        /// Whenever this runs it sets Visible to false, so the refresh command stays hidden; any
        /// sender that is not a UICommand is ignored.
        /// </summary>
        private void importGeometryRefreshCommand_Update(object sender, EventArgs e)
        {
            var command = sender as UICommand;

            if (command == null)
            {
                return;
            }

            command.Visible = false;
        }

        private void EquationToolCommand_Execute(object sender, UICommandEventArgs e)
        {
            SetToolCommand.Execute(ActiveWindow, new EquationTool(ActiveWindow, EquationTool.ToolMode.SketchCurve));
        }

        /// <summary>
        /// Shows as checked only for the sketch-curve mode of the equation tool. It is enabled with
        /// an active window when the super sketcher is not licensed, or when the DCM provider
        /// forces the super sketch state on.
        /// </summary>
        private void EquationToolCommand_Update(object sender, EventArgs e)
        {
            var command = (UICommand)sender;
            command.Visible = true;
            var tool = ActiveTool as EquationTool;
            command.Checked = tool != null && tool.Mode == EquationTool.ToolMode.SketchCurve;
            command.Enabled = ActiveWindow != null &&
                (!License.Instance.IsSuperSketcherEnabled || DCMProviderManager.IsForceSuperSketchStateOn());
        }

        private void EquationToolThreeDCommand_Execute(object sender, UICommandEventArgs e)
        {
            SetToolCommand.Execute(ActiveWindow, new EquationTool(ActiveWindow, EquationTool.ToolMode.Surface));
        }

        /// <summary>
        /// Shows as checked for both Surface and Solid modes, although its Execute handler always
        /// starts the tool in Surface mode.
        /// </summary>
        private void EquationToolThreeDCommand_Update(object sender, EventArgs e)
        {
            var command = (UICommand)sender;
            command.Visible = true;
            var tool = ActiveTool as EquationTool;
            command.Checked = tool != null && (tool.Mode == EquationTool.ToolMode.Surface || tool.Mode == EquationTool.ToolMode.Solid);
            command.Enabled = ActiveWindow != null;
        }

        internal CachedRibbonItemUsingName<RibbonBar> ScriptsRibbonBar
        {
            get { return customScriptsGallery; }
        }

        /// <summary>
        /// The gallery command's Tag is the current script that PopulateScriptsGallery set. It is
        /// passed to the stored callback only when it is a UICommand with a non-empty command name.
        /// </summary>
        private void customScriptsGalleryCommand_Execute(object sender, UICommandEventArgs e)
        {

            var SuperScriptCommand = ((UICommand)sender).Tag as UICommand;
            if (SuperScriptCommand != null && !String.IsNullOrEmpty(SuperScriptCommand.CommandName) && CustomScriptExeucteCallback != null)
            {
                CustomScriptExeucteCallback.Invoke(SuperScriptCommand);
            }
        }

        /// <summary>
        /// Must run before the gallery executes anything, because it stores the callback that
        /// customScriptsGalleryCommand_Execute depends on. The edit and delete callbacks are
        /// captured by each button's popup items.
        /// </summary>
        public void PopulateScriptsGallery(OblaLio.UICommands.UICommand current, OblaLio.UICommands.UICommand[] gallery, Action<UICommand> ExecuteCallBack, Action<UICommand> EditCallback, Action<UICommand> DeleteCallback, double aspect = 1.0 / 3.0)
        {
            CustomScriptExeucteCallback = ExecuteCallBack;

            // A null or empty gallery hides the whole scripts ribbon group and returns; the stored
            // array and the gallery command's tag are left as they were.
            var hasCustomScripts = gallery != null && gallery.Any();
            UICommandManager.Instance.GetUICommand("CustomScriptsRibbonGroup").Visible = hasCustomScripts;
            if (!hasCustomScripts)
            {   // Early return. Hence we don't find the matching command.
                return;
            }

            try
            {
                // Any exception from getting the cached ribbon bar or setting CanCustomize is
                // swallowed, so population continues.
                customScriptsGallery.Value.CanCustomize = false;
            }
            catch { }
            // The gallery command takes its text, hint and image from the current script and keeps
            // that script in its Tag for the Execute handler.
            if (current != null)
            {
                var galleryrp = UICommandManager.Instance.GetUICommand("CustomScriptsGallery");
                galleryrp.Text = current.Text;
                galleryrp.Hint = current.Hint;
                galleryrp.Image = current.Image;
                galleryrp.Tag = current;
            }

            // If the commands already match, then don't repopulate
            if (
                    CustomScriptGalleryCommands != null &&
                    gallery.SequenceEqual(CustomScriptGalleryCommands)
                    )
            {
                return;
            }
            // The new array is stored before the rebuild, so a later call with an equal sequence
            // returns early at the check above.
            CustomScriptGalleryCommands = gallery;

            // Populate the ribbonBar with the custom scripts
            ItemContainer itemContainer = customScriptsGalleryItemsContainer.Value;
            itemContainer.SubItems.Clear();
            itemContainer.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Horizontal;
            itemContainer.ResizeItemsToFit = true;
            itemContainer.ItemSpacing = 10;

            // Row length equals the number of scripts, so the outer loop, which runs once with k =
            // 1, puts every script in one row. For example, with 4 scripts, c = 0 gives indices 0
            // to 3 and one row container holding 4 buttons.
            var itemSize = gallery.Length;

            // START NOTE: There's no current ux provisions for displaying more than a single row of commands in the gallery
            //             This loop is setup to support respacing the gallery commands into additional rows if needed
            for (int k = 1, c = 0; c < k; c++)
            {
                ItemContainer popupContainer = new ItemContainer()
                {
                    LayoutOrientation = eOrientation.Horizontal
                };

                for (int i = 0; i < itemSize; i++)
                {
                    var index = itemSize * c + i;

                    if (index >= gallery.Length)
                    {
                        break;
                    }

                    var command = gallery[index];

                    // Each button gets a name built from the script's command name. Its Tag skips
                    // key-tip validation, and its popup opens below it.
                    ButtonItem menu = new ButtonItem
                    {
                        Style = eDotNetBarStyle.RibbonDockBar,
                        ButtonStyle = eButtonStyle.ImageAndText,
                        ImagePosition = eImagePosition.Top,
                        Name = "CustomScriptsGallery" + command.CommandName + "ButtonItem",
                        Tag = UICommandFormatAttributes.NoKeyTipsValidation,
                        PopupSide = ePopupSide.Bottom,
                        ThemeAware = true
                    };
                    UICommandManager.Instance.SetUICommand(menu, command);
                    // Create popoup menu

                    //Menu Items of popup
                    ButtonItem m1 = new ButtonItem
                    {
                        Text = "Edit Script"
                    };
                    // The popup item names and tooltips are built from menu.Text as it stands
                    // after SetUICommand has bound the script's command.
                    m1.Name = menu.Text + "Edit Script";
                    m1.Tooltip = menu.Text + " Edit Script";
                    // Each lambda captures the loop's own command variable, so Edit and Remove act
                    // on the script of the button that was clicked.
                    m1.Click += (s, a) => { EditCallback(command); };

                    ButtonItem m2 = new ButtonItem
                    {
                        Text = "Remove"
                    };
                    m2.Name = menu.Text + "Remove";
                    m2.Tooltip = menu.Text + " Remove";
                    m2.Click += (s, a) => { DeleteCallback(command); };


                    menu.SubItems.Add(m1);
                    menu.SubItems.Add(m2);
                    popupContainer.SubItems.Add(menu);
                    popupContainer.ResizeItemsToFit = true;
                }
                // Each finished row is added as one nested container inside the cleared gallery
                // container.
                itemContainer.SubItems.Add(popupContainer);

            }
            // END NOTE
        }
    }
}

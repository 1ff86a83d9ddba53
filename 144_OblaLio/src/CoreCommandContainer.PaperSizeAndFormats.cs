/*
 * Keeps the view-scale combo boxes, the paper orientation and paper size buttons, the "apply to
 * all sheets" toggle and the page format panel in step with the sheet of the active window, and
 * carries out the changes they request. Update handlers look up the sheet through
 * DrawingWindowHelper.TryGetSheet(ActiveWindow) and set Enabled, Visible and Checked from it.
 * Execute handlers wrap sheet changes in Session.Current.ExecuteCommand and run ZoomExtents only
 * when the change reports success. Paper size buttons are built on first initialization while a
 * sheet exists, each tagged with a SizeAndOrientation that its handlers read back. Shared state
 * includes the cached scale text and pairs, the one-time init flag and the global
 * ModifySheetOptions.Instance.ApplyPaperChangesToAllSheets option.
 */
using OblaLio.Annotations;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Drawing;
using OblaLio.Geometry;
using OblaLio.Journal;
using OblaLio.Numeric;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security.Permissions;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Serialization;
using DevComponents.DotNetBar;

namespace OblaLio
{
    public partial class CoreCommandContainer : System.ComponentModel.Component
    {
        /// <summary>
        /// Read by retrieveFormatCommand_Execute, which unchecks it and closes the popups of its
        /// ButtonItem components; when it is null that step is skipped.
        /// </summary>
        internal UICommand pageFormatCommand;

        /// <summary>
        /// Disables the command when there is no active window; otherwise Enabled comes from
        /// ScaleCommandShouldBeEnabled, whose out values feed the control refresh and the cache
        /// that the next update compares against.
        /// </summary>
        private void scaleCommand_Update(object sender, EventArgs e)
        {
            UICommand uiCommand = (UICommand)sender;
            if (ActiveWindow == null)
            {
                uiCommand.Enabled = false;
                return;
            }
            // disableScaleCommandExecute stays set for the whole block, so the Text and
            // SelectedIndex assignments made during the refresh happen under that flag.
            using (new SetFlag(disableScaleCommandExecute, true, true))
            {
                string newScaleText;
                IHasModifiableViewScale curScaleObj;
                Double curScale;
                IScaleFormat curScaleFormat;
                IEvaluation hasContext;
                uiCommand.Enabled = ScaleCommandShouldBeEnabled(out hasContext, out curScale, out newScaleText, out curScaleFormat, out curScaleObj);
                // While the user is editing the scale, the controls and the cache are left as they
                // are so typed text is not replaced.
                if (!inScaleCommandEdit)
                {
                    ScaleValuePair[] pairs;
                    bool controlsSkipped;
                    DoUpdateScaleCommandControls(uiCommand, newScaleText, curScaleObj, curScale, curScaleFormat, hasContext, out pairs, out controlsSkipped, updateCommand: true, forceUpdateControl: false);
                    // If any control was not refreshed, the cache is cleared so the next update
                    // finds lastScaleText null and rebuilds; otherwise the cache lets an identical
                    // next update skip the rebuild.
                    if (controlsSkipped)
                    {
                        lastScaleText = null;
                        lastRecentScaleValuePairs = Collections.EmptyArray<ScaleValuePair>.Default;
                    }
                    else
                    {
                        lastScaleText = newScaleText;
                        lastRecentScaleValuePairs = pairs;
                    }
                }
            }
        }

        /// <summary>
        /// Builds the recent and nearby scale list from ScaleHelper and, only when the text or that
        /// list differs from the cached values, refills every combo box of the command with the
        /// options and selects the current scale. controlsSkipped is set when any component is not
        /// a live ComboBoxItem or is focused without forceUpdateControl.
        /// </summary>
        private void DoUpdateScaleCommandControls(UICommand command, string scaleText, IHasModifiableViewScale hasScale, double curScale, IScaleFormat curFormat, IEvaluation obj, out ScaleValuePair[] pairs, out bool controlsSkipped, bool updateCommand, bool forceUpdateControl)
        {
            // For small length scales the value is multiplied by 1000 before the lookups, so 0.002
            // becomes 2; the check uses the units of obj.Context, while the later lookups use
            // hasScale when it is not null.
            if (DocumentUnitHelper.GetUnits(obj.Context).IsLengthScaleSmall)
                curScale = curScale*1000;
            // hasScale is preferred as the source of units and detail settings and obj is the
            // fallback when hasScale is null.
            IUnits units = DocumentUnitHelper.GetUnits((IEvaluation)hasScale ?? obj);
            IDetailSettings detailSettings = DetailSettingsHelper.GetSettings((IEvaluation)hasScale ?? obj);
            pairs = ScaleHelper.GetRecentAndNearbyViewScales(hasScale, curScale, curFormat, units, (IUserDetailSettings)detailSettings);
            controlsSkipped = false;
            // A null lastScaleText always forces a rebuild; otherwise both the text and the pair
            // array must match the cache for the refresh to be skipped.
            if (lastScaleText == null || lastScaleText != scaleText || !OblaLio.Collections.ArrayHelper.Equals(lastRecentScaleValuePairs, pairs))
            {
                if (updateCommand)
                    command.Text = scaleText;
                // One spare slot is reserved for the current scale, which may be missing from the
                // pairs.
                List<ScaleValuePair> options = new List<ScaleValuePair>(pairs.Length + 1);
                options.AddRange(pairs);
                ScaleValuePair currentScale = new ScaleValuePair(curScale, scaleText);
                // The current scale is added only when no equal pair is already present, and the
                // list is then sorted; with two pairs and a new current value the list holds three
                // entries, and index is its position after sorting.
                if (options.IndexOf(currentScale) == -1)
                {
                    options.Add(currentScale);
                    options.Sort();
                }
                int index = options.IndexOf(currentScale);
                foreach (var component in command.Components)
                {
                    ComboBoxItem coboComboBoxItem = component as ComboBoxItem;
                    // A component that is not a ComboBoxItem, or whose combo box is disposed, is
                    // skipped and reported through controlsSkipped.
                    if (coboComboBoxItem == null || coboComboBoxItem.ComboBoxEx.IsDisposed)
                    {
                        controlsSkipped = true;
                        continue;
                    }

                    // A focused combo box is refilled only when forceUpdateControl is true, so
                    // text being typed is kept.
                    if (!coboComboBoxItem.ComboBoxEx.ContainsFocus || forceUpdateControl)
                    {
                        coboComboBoxItem.Items.Clear();
                        foreach (ScaleValuePair option in options)
                        {
                            coboComboBoxItem.Items.Add(new LabelItem(option.ScaleText, option.ScaleText));
                        }

                        // Text and SelectedIndex are assigned only when they differ, so unchanged
                        // values are not written again.
                        if (coboComboBoxItem.Text != scaleText)
                            coboComboBoxItem.Text = scaleText;
                        if (coboComboBoxItem.SelectedIndex != index)
                            coboComboBoxItem.SelectedIndex = index;
                    }
                    else
                    {
                        controlsSkipped = true;
                    }
                }
            }
        }

        private void applyToAllSheetsCommand_ComponentAdded(object sender, UICommandEventArgs e)
        {
            // Any exception from the cast or the assignment is ignored.
            try
            {
                // Tag must be reset to null to force initialization of Image and Tag and avoid using the uncheckedImage without corresponding Tag initialization
                ((UICommand)sender).Tag = null;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Flips the global option and then runs the update handler at once, so the image and Tag
        /// show the new value without waiting for the next update cycle.
        /// </summary>
        private void applyToAllSheetsCommand_Execute(object sender, UICommandEventArgs e)
        {
            ModifySheetOptions.Instance.ApplyPaperChangesToAllSheets = !ModifySheetOptions.Instance.ApplyPaperChangesToAllSheets;
            applyToAllSheetsCommand_Update(sender, e);
        }

        private void applyToAllSheetsCommand_Update(object sender, EventArgs e)
        {
            // Enabled only when the document has more than one sheet; for a single-sheet document
            // the shown state is unchecked even if the global option is true.
            UICommand uiCommand = (UICommand)sender;
            IDrawingSheet sheet = DrawingWindowHelper.TryGetSheet(ActiveWindow);
            if (sheet == null)
            {
                uiCommand.Enabled = false;
                return;
            }
            bool multiSheetDoc = sheet.Parent.Sheets.Count > 1;
            bool setting = multiSheetDoc && ModifySheetOptions.Instance.ApplyPaperChangesToAllSheets;
            uiCommand.Enabled = multiSheetDoc;
            // Tag caches the state last shown; a non-bool Tag, as after ComponentAdded resets it,
            // or a different value causes the image to be replaced and Tag updated together.
            if (!(uiCommand.Tag is bool) || (bool)uiCommand.Tag != setting)
            {
                // An issue was raised that the image might be left un-disposed, so using a "using"
                // statement to be sure the image is disposed.
                using (var image = uiCommand.Image)
                {
                    uiCommand.Image = setting ? StructureResourcesHelper.CheckedImage : StructureResourcesHelper.UncheckedImage;
                    uiCommand.Tag = setting;
                }
            }
        }

        /// <summary>
        /// Enabled only while the active window has a sheet.
        /// </summary>
        private void paperOrientationCommand_Update(object sender, EventArgs e)
        {
            IDrawingSheet sheet = DrawingWindowHelper.TryGetSheet(ActiveWindow);
            ((UICommand)sender).Enabled = sheet != null;
        }

        /// <summary>
        /// The sheet is looked up inside the task, at the moment the command runs. changed is read
        /// after ExecuteCommand returns, and zoom extents runs only if the task has set it to true
        /// by then.
        /// </summary>
        void ExecuteChangeOrientationCommand(StandardSheetOrientation orient, string commandName)
        {
            bool changed = false;
            Session.Current.ExecuteCommand(commandName, new Task(delegate
                    {
                        IDrawingSheet sheet = DrawingWindowHelper.TryGetSheet(ActiveWindow);
                        if (sheet != null)
                            changed = DrawingSheetFactory.SetSheetSize(sheet, orient, ModifySheetOptions.Instance.ApplyPaperChangesToAllSheets);
                    }
                ));
            if (changed)
                OblaLio.Commands.ZoomExtents.Execute(ActiveWindow, true, false, true);
        }

        private void paperPortraitCommand_Execute(object sender, UICommandEventArgs e)
        {
            ExecuteChangeOrientationCommand(StandardSheetOrientation.Portrait, Properties.Resources.ChangeToPortrait);
        }

        /// <summary>
        /// Checked mirrors the sheet's orientation and is false when there is no sheet; the
        /// landscape handler below does the same for Landscape.
        /// </summary>
        private void paperPortraitCommand_Update(object sender, EventArgs e)
        {
            IDrawingSheet sheet = DrawingWindowHelper.TryGetSheet(ActiveWindow);
            ((UICommand)sender).Enabled = sheet != null;
            ((UICommand)sender).Checked = sheet != null ? sheet.Orientation == StandardSheetOrientation.Portrait : false;
        }

        private void paperLandscapeCommand_Execute(object sender, UICommandEventArgs e)
        {
            ExecuteChangeOrientationCommand(StandardSheetOrientation.Landscape, Properties.Resources.ChangeToLandscape);
        }

        private void paperLandscapeCommand_Update(object sender, EventArgs e)
        {
            IDrawingSheet sheet = DrawingWindowHelper.TryGetSheet(ActiveWindow);
            ((UICommand)sender).Enabled = sheet != null;
            ((UICommand)sender).Checked = sheet != null ? sheet.Orientation == StandardSheetOrientation.Landscape : false;
        }

        /// <summary>
        /// Set only after the buttons have been built for a present sheet, so initialization is
        /// retried on later calls while no sheet exists.
        /// </summary>
        bool paperSizeCommand_Initialized = false;

        void paperSizeCommand_Initialize(object sender, EventArgs e)
        {
            if (!paperSizeCommand_Initialized)
            {
                IDrawingSheet sheet = DrawingWindowHelper.TryGetSheet(ActiveWindow);
                if (sheet != null)
                {
                    // Every orientation is combined with every size; with two orientations and ten
                    // sizes this makes twenty calls, and AddSetPaperSizeCommand skips names that
                    // are already registered.
                    foreach (var orient in DrawingSheetSizeTable.StandardOrientations)
                        foreach (var size in DrawingSheetSizeTable.StandardSizes)
                            AddSetPaperSizeCommand(orient, size);

                    AddInternalCustomCommand();
                    paperSizeCommand_Initialized = true;
                }
            }
        }

        void internalCustomPaperSize_Execute(object sender, UICommandEventArgs e)
        {
            // Don't do anything. This command is disabled
        }

        /// <summary>
        /// Reads the SizeAndOrientation from the command's Tag and returns if it is missing or if
        /// the table has no data for that pair. The table's width and height are applied inside a
        /// named journaled command, then zoom extents follows only on a reported change.
        /// </summary>
        void setPaperSizeCommand_Execute(object sender, UICommandEventArgs e)
        {
            UICommand uiCommand = sender as UICommand;
            SizeAndOrientation tag = null;
            if (uiCommand != null)
            {
                tag = uiCommand.Tag as SizeAndOrientation;
            }
            if (tag == null)
            {
                return;
            }
            double w, h;
            string name, label;
            if (!DrawingSheetSizeTable.GetStandardSheetData(tag.Size, tag.Orientation, out name, out label, out w, out h))
                return;
            bool changed = false;
            Session.Current.ExecuteCommand(string.Format(Properties.Resources.ChangeSheetSizeCommandName, label), new Task(delegate
                    {
                        IDrawingSheet sheet = DrawingWindowHelper.TryGetSheet(ActiveWindow);
                        if (sheet != null)
                            changed = DrawingSheetFactory.SetSheetSize(sheet, w, h, ModifySheetOptions.Instance.ApplyPaperChangesToAllSheets);
                    }
                ));
            if (changed)
                OblaLio.Commands.ZoomExtents.Execute(ActiveWindow, true, false, true);
        }

        /// <summary>
        /// Shows the custom entry only when there is a sheet whose dimensions match no standard
        /// size; it is then visible, enabled and checked. When the size can be formatted in the
        /// window's units, the text becomes a bold title with the size string below; otherwise it
        /// is the plain title.
        /// </summary>
        void internalCustomPaperSizeCommand_Update(object sender, EventArgs e)
        {
            UICommand uiCommand = sender as UICommand;
            if (uiCommand == null)
                return;
            IDrawingSheet sheet = DrawingWindowHelper.TryGetSheet(ActiveWindow);
            if (sheet == null)
            {
                uiCommand.Visible = false;
                uiCommand.Enabled = false;
                return;
            }

            StandardSheetSize size;
            StandardSheetOrientation orient;
            // A sheet of standard size hides this entry, because the matching standard button
            // carries the check instead.
            if (DrawingSheetSizeTable.GetStandardSheetData(sheet.Width, sheet.Height, out orient, out size))
            {
                uiCommand.Visible = false;
                uiCommand.Enabled = false;
                uiCommand.Checked = false;
                return;
            }

            string paperWidthStr = string.Empty;
            string paperHeightStr = string.Empty;

            IUnits units = SetUnitsCommand.GetUnits(ActiveWindow);
            if (CustomPaperSizeForm.TryFormatPaperSizeToString(units, sheet.Width, sheet.Height, out paperWidthStr, out paperHeightStr))
            {
                string sizeString = DrawingSheetSizeTable.MakeSizeString(sheet.Width, sheet.Height, units);

                // Uses the same bold-title-then-line-break markup as the standard size buttons,
                // and the text is assigned only when it changes.
                string str = string.Format("<b>{0}</b><br/>{1}", Properties.Resources.CustomPaperSizeString, sizeString);

                if (uiCommand.Text != str)
                {
                    uiCommand.Text = str;
                }
            }

            else if (uiCommand.Text != Properties.Resources.CustomPaperSizeString)
            {
                uiCommand.Text = Properties.Resources.CustomPaperSizeString;
            }

            uiCommand.Enabled = true;
            uiCommand.Visible = true;
            uiCommand.Checked = true;
        }

        /// <summary>
        /// Shows only the buttons whose orientation matches the sheet, and checks the one whose
        /// size and orientation equal the table match for the sheet's width and height. When there
        /// is no sheet the button is only disabled and its Visible and Checked are not changed.
        /// </summary>
        void setPaperSizeCommand_Update(object sender, EventArgs e)
        {
            UICommand uiCommand = sender as UICommand;
            SizeAndOrientation tag = null;
            if (uiCommand != null)
            {
                tag = uiCommand.Tag as SizeAndOrientation;
            }
            if (tag == null)
            {
                uiCommand.Enabled = false;
                return;
            }
            IDrawingSheet sheet = DrawingWindowHelper.TryGetSheet(ActiveWindow);
            if (sheet != null)
            {
                if (tag.Orientation == sheet.Orientation)
                {
                    uiCommand.Visible = true;
                    uiCommand.Enabled = true;
                    StandardSheetSize size;
                    StandardSheetOrientation orient;
                    if (DrawingSheetSizeTable.GetStandardSheetData(sheet.Width, sheet.Height, out orient, out size))
                        uiCommand.Checked = tag.Size == size && tag.Orientation == orient;
                    else
                        uiCommand.Checked = false;
                }
                else
                {
                    uiCommand.Checked = false;
                    uiCommand.Visible = false;
                    uiCommand.Enabled = false;
                }
            }
            else
            {
                uiCommand.Enabled = false;
            }
        }

        /// <summary>
        /// Returns early if a command with the fixed name is already registered, so repeated calls
        /// add one entry at most. Otherwise it builds the command and a ButtonItem, registers the
        /// pair, adds the button to the main form's paper size container and runs the update once
        /// so the first display matches the sheet.
        /// </summary>
        private void AddInternalCustomCommand()
        {
            const string customCommandName = "internal_CustomPaperSize";
            UICommand uiCommand = UICommandManager.Instance.GetUICommand(customCommandName);

            if (uiCommand != null)
                return;

            uiCommand = new UICommand();
            uiCommand.CommandName = customCommandName;
            uiCommand.Text = Properties.Resources.CustomPaperSizeString;
            uiCommand.Execute += this.internalCustomPaperSize_Execute;
            uiCommand.Update += this.internalCustomPaperSizeCommand_Update;
            uiCommand.Tag = null;
            uiCommand.Image = Properties.ImageResources.Spacer;
            var panel = new ButtonItem();
            panel.ButtonStyle = eButtonStyle.ImageAndText;
            panel.ImagePosition = eImagePosition.Left;
            panel.Stretch = true;
            panel.ImagePaddingVertical = 10;
            panel.Name = "buttonItem_" + uiCommand.CommandName;
            UICommandManager.Instance.SetUICommand(panel, uiCommand);
            // When MainForm.Instance is null the command is registered but no button is added to
            // the form.
            MainForm.Instance?.AddPaperSizeItemsContainerSubItems(panel);

            this.internalCustomPaperSizeCommand_Update(uiCommand, null);
        }

        /// <summary>
        /// Returns without adding anything when the table has no data for the pair, or when a
        /// command of the same name exists. The name is built from the size string and the
        /// orientation, for example "setPaperSize_A4_Portrait" for a size string "A4". The
        /// SizeAndOrientation Tag is what the execute and update handlers read.
        /// </summary>
        private void AddSetPaperSizeCommand(StandardSheetOrientation orient, StandardSheetSize size)
        {
            string sizeStr;
            string sizeLabel;
            string sizeString;
            if (!DrawingSheetSizeTable.GetStandardSheetData(size, orient, out sizeStr, out sizeLabel, out sizeString))
                return;

            string commandName = string.Format("setPaperSize_{0}_{1}", sizeStr, orient);
            UICommand uiCommand = UICommandManager.Instance.GetUICommand(commandName);

            if (uiCommand != null)
                return;

            uiCommand = new UICommand();
            uiCommand.CommandName = commandName;
            // The label shows the size name in bold with the size description on a second line.
            uiCommand.Text = string.Format("<b>{0}</b><br/>{1}", sizeLabel, sizeString);
            uiCommand.Execute += this.setPaperSizeCommand_Execute;
            uiCommand.Update += this.setPaperSizeCommand_Update;
            uiCommand.Tag = new SizeAndOrientation(orient, size);
            uiCommand.Image = Properties.ImageResources.Spacer;
            var panel = new ButtonItem();
            panel.ButtonStyle = eButtonStyle.ImageAndText;
            panel.ImagePosition = eImagePosition.Left;
            panel.Stretch = true;
            panel.ImagePaddingVertical = 10;
            panel.Name = "buttonItem_" + uiCommand.CommandName;
            UICommandManager.Instance.SetUICommand(panel, uiCommand);
            MainForm.Instance?.AddPaperSizeItemsContainerSubItems(panel);

            // The update runs once at creation so the button starts out visible, enabled and
            // checked as the current sheet requires.
            this.setPaperSizeCommand_Update(uiCommand, null);
        }

        void paperSizeCommand_Update(object sender, EventArgs e)
        {
            IDrawingSheet sheet = DrawingWindowHelper.TryGetSheet(ActiveWindow);
            ((UICommand)sender).Enabled = sheet != null;
        }

        /// <summary>
        /// Enabled only while the active window has a sheet.
        /// </summary>
        void morePaperSizesCommand_Update(object sender, EventArgs e)
        {
            UICommand uiCommand = sender as UICommand;
            if (uiCommand == null)
                return;
            IDrawingSheet sheet = DrawingWindowHelper.TryGetSheet(ActiveWindow);
            if (sheet == null)
            {
                uiCommand.Enabled = false;
                return;
            }
            uiCommand.Enabled = true;
        }

        /// <summary>
        /// Does nothing without a sheet or while a journal is running. The dialog starts from the
        /// sheet's width, height, the current option and whether the document has several sheets.
        /// On OK a changed apply-to-all choice is applied first, so the size change that follows
        /// uses the option the user chose; any exception is shown in a message box.
        /// </summary>
        void morePaperSizesCommand_Execute(object sender, UICommandEventArgs e)
        {
            IDrawingSheet sheet = DrawingWindowHelper.TryGetSheet(ActiveWindow);

            if (sheet == null)
            {
                return;
            }

            if (JournalManager.Instance.IsJournalRunning)
            {
                return;
            }
            try
            {
                var multiSheetDoc = sheet.Parent.Sheets.Count > 1;
                using (CustomPaperSizeForm frm = new CustomPaperSizeForm(ActiveWindow,
                        sheet.Width,
                        sheet.Height,
                        ModifySheetOptions.Instance.ApplyPaperChangesToAllSheets,
                        multiSheetDoc))
                {
                    frm.ShowDialog(ApplicationHelper.Instance.TopWindow);
                    if (frm.DialogResult == DialogResult.OK)
                    {
                        if (frm.ApplyToAllSheets != ModifySheetOptions.Instance.ApplyPaperChangesToAllSheets)
                        {
                            // The toggle goes through the registered command and is journaled, so
                            // a replayed journal flips the option the same way.
                            UICommand applyToAllSheetsCommand = UICommandManager.Instance.GetUICommand("ApplyToAllSheets");
                            if (applyToAllSheetsCommand != null)
                            {
                                applyToAllSheetsCommand_Execute(applyToAllSheetsCommand, new UICommandEventArgs());
                                Session.Current.JournalCommand(applyToAllSheetsCommand);
                            }
                        }
                        SetSheetCustomSizeCommand.Execute(ActiveWindow, frm.PaperWidth, frm.PaperHeight, ModifySheetOptions.Instance.ApplyPaperChangesToAllSheets);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ApplicationHelper.Instance.TopWindow, ex.Message);
            }
        }

        /// <summary>
        /// Asks the main form for the page format panel, passing whether there are any images to
        /// show, and on success clears it and fills it with one entry per format file. The images
        /// are queried again after the clear and the panel height is set to 550 when formats are
        /// shown, or 1 when they are not. If no sheet exists, the panel is left empty.
        /// </summary>
        void pageFormatCommand_Initialize(object sender, EventArgs e)
        {
            MainForm mainForm = MainForm.Instance;
            if (mainForm == null) return;
            IList<DrawingSheetImage> images;
            if (UserSettings.Default.ShowOblaLioDefaultFormatsInTheUserInterface)
            {
                images = DrawingSheetImage.FindAllSorted();
            }
            else
            {
                images = Collections.EmptyList<DrawingSheetImage>.Default;
            }
            ItemPanel panel;
            if (mainForm.TryInitializePageFormatItemPanel(images != null && images.Count > 0, out panel))
            {
                panel.Items.ClearItems();
                IDrawingSheet sheet = DrawingWindowHelper.TryGetSheet(ActiveWindow);
                if (sheet == null)
                {
                    return;
                }
                if (UserSettings.Default.ShowOblaLioDefaultFormatsInTheUserInterface)
                {
                    images = DrawingSheetImage.FindAllSorted();
                    panel.Size = new Size(300, 550);
                }
                else
                {
                    images = Collections.EmptyList<DrawingSheetImage>.Default;
                    panel.Size = new Size(300, 1);
                }

                // Collects the package paths that have an image with SheetIndex above zero;
                // buttons for those packages include a sheet number in their label.
                Set<string> multiSheetImages = new Set<string>();

                foreach (DrawingSheetImage image in images)
                {
                    if (image.SheetIndex > 0)
                    {
                        multiSheetImages.Add(image.Package.Path);
                    }
                }

                // Splits the list into consecutive runs of images from the same file, so the
                // grouping relies on images of one file being adjacent in the sorted list; for
                // [a0, a1, b0] the runs are [a0, a1] and [b0].
                int start = 0;
                int count = images.Count;
                while (start < count)
                {
                    int end = start + 1;
                    while (end < count && images[start].SameFileAs(images[end]))
                        end++;
                    // SubList passes the run as a view given by its start and length, end - start.
                    AddRetrieveFormatCommandSet(panel.Items, new SubList<DrawingSheetImage>(images, start, end - start), multiSheetImages);
                    start = end;
                }
                mainForm.SetPanelWidth(panel);
            }
        }

        void pageFormatCommand_Execute(object sender, UICommandEventArgs e)
        {

        }

        /// <summary>
        /// Enabled only while the active window has a sheet.
        /// </summary>
        void pageFormatCommand_Update(object sender, EventArgs e)
        {
            UICommand uiCommand = (UICommand)sender;
            IDrawingSheet sheet = DrawingWindowHelper.TryGetSheet(ActiveWindow);
            uiCommand.Enabled = sheet != null;
        }

        /// <summary>
        /// A run of one image becomes a single button. For a longer run the top button shows the
        /// image whose SheetIndex is the largest one not above the current sheet's index, falling
        /// back to the first image, and its right-hand popup lists every image of the run including
        /// that one. Without a sheet the current index is taken as 1.
        /// </summary>
        void AddRetrieveFormatCommandSet(SubItemsCollection subItems, IList<DrawingSheetImage> drawingSheetImages, ICollection<string> multiSheetImages)
        {
            IDrawingSheet sheet = DrawingWindowHelper.TryGetSheet(ActiveWindow);
            int currentSheetIndex = sheet != null ? sheet.Index : 1;
            if (drawingSheetImages.Count < 1)
                return;
            if (drawingSheetImages.Count == 1)
            {
                AddRetrieveFormatButton(subItems, drawingSheetImages[0], multiSheetImages);
                return;
            }
            int bestFit = -1;
            int count = drawingSheetImages.Count;
            // With a current index of 2 and images at indices 0, 1 and 3, image 3 is excluded, the
            // distances are 2 and 1, and the image at index 1 wins.
            for (int i = 0; i < count; i++)
            {
                if (drawingSheetImages[i].SheetIndex <= currentSheetIndex)
                {
                    if (bestFit < 0 || currentSheetIndex - drawingSheetImages[i].SheetIndex < currentSheetIndex - drawingSheetImages[bestFit].SheetIndex)
                        bestFit = i;
                }
            }
            if (bestFit < 0)
                bestFit = 0;

            ButtonItem button = AddRetrieveFormatButton(subItems, drawingSheetImages[bestFit], multiSheetImages);
            if (button == null)
                return;
            button.PopupSide = ePopupSide.Right;

            for (int i = 0; i < count; i++)
                AddRetrieveFormatButton(button.SubItems, drawingSheetImages[i], multiSheetImages);

        }

        /// <summary>
        /// Returns null for a missing package, an empty path, a width or height that is not
        /// positive, or a negative sheet index. Otherwise the label is chosen from four resource
        /// formats: with a sheet number for packages in multiSheetImages and without one otherwise,
        /// and with the standard size and orientation labels when the dimensions match a standard
        /// size, or the plain size string when they do not.
        /// </summary>
        ButtonItem MakeRetrieveFormatButton(DrawingSheetImage sheetImage, ICollection<string> multiSheetImages)
        {
            if (sheetImage == null || sheetImage.Package == null)
                return null;
            string path = sheetImage.Package.Path;
            double width = sheetImage.Width;
            double height = sheetImage.Height;
            int sheetIndex = sheetImage.SheetIndex;

            if (string.IsNullOrEmpty(path) || !Accuracy.LengthIsPositive(width)
                || !Accuracy.LengthIsPositive(height) || sheetIndex < 0)
                return null;

            // The name combines the file name and the sheet index, so images of one package give
            // distinct button names.
            string name = string.Format("retrieveFormatCommand_{0}\\{1}", Path.GetFileName(path), sheetIndex);
            string sizeStr, sizeLabel, orientLabel;

            string packageName = Path.GetFileNameWithoutExtension(path);

            bool standard = DrawingSheetSizeTable.GetStandardSheetData(width, height, out sizeStr, out sizeLabel, out orientLabel);
            string text;

            if (multiSheetImages.Contains(path))
            {
                if (standard)
                    text = string.Format(OblaLio.Properties.Resources.NamedFormatSheetPickerLabel,
                        packageName, sheetIndex + 1, sizeLabel, orientLabel);
                else
                    text = string.Format(OblaLio.Properties.Resources.NamedFormatSheetPickerLabelSimple,
                                         packageName, sheetIndex + 1, DrawingSheetSizeTable.MakeSizeString(width, height));
            }
            else
            {
                if (standard)
                    text = string.Format(OblaLio.Properties.Resources.NamedFormatPickerLabel,
                        packageName, sizeLabel, orientLabel);
                else
                    text = string.Format(OblaLio.Properties.Resources.NamedFormatPickerLabelSimple,
                                         packageName, DrawingSheetSizeTable.MakeSizeString(width, height));
            }

            ButtonItem button = new ButtonItem();
            button.Style = eDotNetBarStyle.VS2005;
            button.ButtonStyle = eButtonStyle.ImageAndText;
            button.ImagePosition = eImagePosition.Left;
            button.Stretch = true;
            button.Name = "buttonItem_" + name;
            button.Text = text;
            button.Image = sheetImage.Thumbnail;
            // The Tag carries the image so the click handler knows which format and sheet to load.
            button.Tag = sheetImage;
            button.Click += this.retrieveFormatCommand_Execute;
            return button;
        }

        /// <summary>
        /// Appends the button at the end of the collection and returns it, or returns null and adds
        /// nothing when no button could be made.
        /// </summary>
        ButtonItem AddRetrieveFormatButton(SubItemsCollection subItems, DrawingSheetImage sheetImage, ICollection<string> multiSheetImages)
        {
            ButtonItem button = MakeRetrieveFormatButton(sheetImage, multiSheetImages);
            if (button != null)
                subItems.Add(button, subItems.Count);
            return button;
        }

        /// <summary>
        /// Accepts a UICommand or a ButtonItem as sender and reads the image from the command's Tag
        /// first, then from the button's Tag. Popups are closed before the image is checked, and
        /// the page format command is unchecked and its popups closed before the format at the
        /// image's path and sheet index is loaded.
        /// </summary>
        void retrieveFormatCommand_Execute(object sender, EventArgs e)
        {
            DrawingSheetImage sheetImage = null;
            UICommand uiCommand = sender as UICommand;
            ButtonItem button = sender as ButtonItem;
            if (uiCommand != null)
            {
                sheetImage = uiCommand.Tag as DrawingSheetImage;
            }
            if (sheetImage == null && button != null)
            {
                sheetImage = button.Tag as DrawingSheetImage;
            }
            if (button != null)
                button.ClosePopup();
            if (sheetImage == null)
                return;

            string path = sheetImage.Package.Path;
            int sheetIndex = sheetImage.SheetIndex;
            if (pageFormatCommand != null)
            {
                pageFormatCommand.Checked = false;
                foreach (var component in pageFormatCommand.Components)
                {
                    ButtonItem bi = component as ButtonItem;
                    if (bi != null)
                        bi.ClosePopup();
                }
            }

            moreFormatsCommand_Execute_from_UI(path, sheetIndex, false, false);
        }
    }
}

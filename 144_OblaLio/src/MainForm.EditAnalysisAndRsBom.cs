/*
 * Connects the analysis toolbar's color pickers and scale sliders to whichever active window
 * exposes the face-curvature, grid or edge-curvature options interfaces, and builds a bill of
 * materials for ordering parts. Popup-open handlers copy the window's current value into a
 * control, and a guard flag or a slider reset keeps that copy from being treated as an edit;
 * change handlers then push the edited value to the window. The static command handlers toggle the
 * show flags and, on update, enable or disable the related dropdowns through Instance. For
 * ordering, OnRSOrderComponents clears the shared BomTable and fills it through recursive
 * WalkParts. It then turns the table into a query URL and a self-submitting HTML file and opens
 * one of them depending on the locale.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using DevComponents.DotNetBar;
using OblaLio.Collections;
using OblaLio.Properties;
using OblaLio.UICommands;
using OblaLio.UserInterface;

using Color = System.Drawing.Color;
using Image = System.Drawing.Image;
using MessageBox = System.Windows.Forms.MessageBox;
using PopupOpenEventArgs = DevComponents.DotNetBar.PopupOpenEventArgs;

using Graphics = System.Drawing.Graphics;
using SolidBrush = System.Drawing.SolidBrush;
using Pen = System.Drawing.Pen;

namespace OblaLio
{
    public partial class MainForm
    {
        #region EDIT_ANALYSIS
        /// <summary>
        /// Must run before the toolbar is used, because the handlers below are attached only here.
        /// The three sliders are relative: each popup resets them to 0 and their handlers add the
        /// slider value to a stored base, so plus or minus 100 is the change available per opening.
        /// </summary>
        private void InitializeEditAnalysisUI()
        {
            curvatureMinColorPickerDropDownEx.PopupOpen += curvatureMinColorPickerDropDown_PopupOpen;
            curvatureMinColorPickerDropDownEx.OnDefaultButtonClick += curvatureMinColorPickerDropDown_OnDefaultButtonClick;
            curvatureMinColorPickerDropDownEx.SelectedColorChanged += curvatureMinColorPickerDropDown_SelectedColorChanged;

            curvatureMaxColorPickerDropDownEx.PopupOpen += curvatureMaxColorPickerDropDown_PopupOpen;
            curvatureMaxColorPickerDropDownEx.OnDefaultButtonClick += curvatureMaxColorPickerDropDown_OnDefaultButtonClick;
            curvatureMaxColorPickerDropDownEx.SelectedColorChanged += curvatureMaxColorPickerDropDown_SelectedColorChanged;

            gridColorPickerDropDownEx.PopupOpen += gridColorPickerDropDown_PopupOpen;
            gridColorPickerDropDownEx.OnDefaultButtonClick += gridColorPickerDropDown_OnDefaultButtonClick;
            gridColorPickerDropDownEx.SelectedColorChanged += gridColorPickerDropDown_SelectedColorChanged;

            gridScaleButtonItem.PopupOpen += gridScaleButtonItem_PopupOpen;
            gridScaleSliderItem.Width = 250;
            gridScaleSliderItem.Minimum = -100;
            gridScaleSliderItem.Maximum = 100;
            gridScaleSliderItem.ValueChanged += gridScaleSliderItem_ValueChanged;

            combScaleButtonItem.PopupOpen += combScaleButtonItem_PopupOpen;
            combScaleSliderItem.Width = 250;
            combScaleSliderItem.Minimum = -100;
            combScaleSliderItem.Maximum = 100;
            combScaleSliderItem.ValueChanged += combScaleSliderItem_ValueChanged;

            combDensityButtonItem.PopupOpen += combDensityButtonItem_PopupOpen;
            combDensitySliderItem.Width = 250;
            combDensitySliderItem.Minimum = -100;
            combDensitySliderItem.Maximum = 100;
            combDensitySliderItem.ValueChanged += combDensitySliderItem_ValueChanged;
        }

        /// <summary>
        /// Applies a color the user picked to the active window's minimum curvature color, marks it
        /// non-default and closes the popup.
        /// </summary>
        private void curvatureMinColorPickerDropDown_SelectedColorChanged(object sender, EventArgs e)
        {
            // The flag is set only while curvatureMinColorPickerDropDown_PopupOpen syncs
            // SelectedColor from the options. That programmatic change must not repaint the
            // swatch, clear the default flag or close the popup.
            if (curvatureMinColorPickerDropDownPopupOpen)
                return;

            IAnalysisFaceCurvatureOptions options = ActiveWindow as IAnalysisFaceCurvatureOptions;
            if (options != null)
            {
                // paint the button image with the chosen color
                Image image = curvatureMinColorPickerDropDownEx.Image;
                // Draws straight into the button's current Image, so the swatch shows the chosen
                // color; the one-pixel dark gray outline uses width-1 and height-1 to stay inside
                // the bitmap.
                using (Graphics graphics = Graphics.FromImage(image))
                using (SolidBrush brush = new SolidBrush(curvatureMinColorPickerDropDownEx.SelectedColor))
                using (Pen pen = new Pen(Color.DarkGray))
                {
                    graphics.FillRectangle(brush, 0, 0, image.Width, image.Height);
                    graphics.DrawRectangle(pen, 0, 0, image.Width - 1, image.Height - 1);
                }

                options.FaceCurvMinColor = curvatureMinColorPickerDropDownEx.SelectedColor;
                options.IsDefaultFaceCurvMinColor = false;
            }

            // The popup closes even when the active window lacks the options interface.
            curvatureMinColorPickerDropDownEx.ClosePopup();
        }

        /// <summary>
        /// Returns the minimum color to automatic: the button shows the Automatic16 icon, and the
        /// options get Color.Empty with the default flag set so the window picks its own color.
        /// </summary>
        private void curvatureMinColorPickerDropDown_OnDefaultButtonClick(object sender, EventArgs e)
        {
            IAnalysisFaceCurvatureOptions options = ActiveWindow as IAnalysisFaceCurvatureOptions;
            if (options != null)
            {
                curvatureMinColorPickerDropDownEx.Image = ImageResources.Automatic16;
                options.FaceCurvMinColor = Color.Empty;
                options.IsDefaultFaceCurvMinColor = true;
            }
        }

        /// <summary>
        /// Preloads the picker with the window's current minimum color; the guard flag is raised
        /// around the assignment so the change event it causes is ignored.
        /// </summary>
        private void curvatureMinColorPickerDropDown_PopupOpen(object sender, PopupOpenEventArgs e)
        {
            IAnalysisFaceCurvatureOptions options = ActiveWindow as IAnalysisFaceCurvatureOptions;
            if (options != null)
            {
                curvatureMinColorPickerDropDownPopupOpen = true;
                curvatureMinColorPickerDropDownEx.SelectedColor = options.FaceCurvMinColor;
                curvatureMinColorPickerDropDownPopupOpen = false;
            }
        }

        /// <summary>
        /// Same flow as the minimum-color handler, writing FaceCurvMaxColor and
        /// IsDefaultFaceCurvMaxColor, guarded by curvatureMaxColorPickerDropDownPopupOpen.
        /// </summary>
        private void curvatureMaxColorPickerDropDown_SelectedColorChanged(object sender, EventArgs e)
        {
            if (curvatureMaxColorPickerDropDownPopupOpen)
                return;

            IAnalysisFaceCurvatureOptions options = ActiveWindow as IAnalysisFaceCurvatureOptions;
            if (options != null)
            {
                // paint the button image with the chosen color
                Image image = curvatureMaxColorPickerDropDownEx.Image;
                using (Graphics graphics = Graphics.FromImage(image))
                using (SolidBrush brush = new SolidBrush(curvatureMaxColorPickerDropDownEx.SelectedColor))
                using (Pen pen = new Pen(Color.DarkGray))
                {
                    graphics.FillRectangle(brush, 0, 0, image.Width, image.Height);
                    graphics.DrawRectangle(pen, 0, 0, image.Width - 1, image.Height - 1);
                }

                options.FaceCurvMaxColor = curvatureMaxColorPickerDropDownEx.SelectedColor;
                options.IsDefaultFaceCurvMaxColor = false;
            }

            curvatureMaxColorPickerDropDownEx.ClosePopup();
        }

        /// <summary>
        /// Resets the maximum curvature color to automatic in the same way as the minimum-color
        /// default handler.
        /// </summary>
        private void curvatureMaxColorPickerDropDown_OnDefaultButtonClick(object sender, EventArgs e)
        {
            IAnalysisFaceCurvatureOptions options = ActiveWindow as IAnalysisFaceCurvatureOptions;
            if (options != null)
            {
                curvatureMaxColorPickerDropDownEx.Image = ImageResources.Automatic16;
                options.FaceCurvMaxColor = Color.Empty;
                options.IsDefaultFaceCurvMaxColor = true;
            }
        }

        /// <summary>
        /// Preloads the maximum picker from the options under its own guard flag, so the resulting
        /// change event is ignored.
        /// </summary>
        private void curvatureMaxColorPickerDropDown_PopupOpen(object sender, PopupOpenEventArgs e)
        {
            IAnalysisFaceCurvatureOptions options = ActiveWindow as IAnalysisFaceCurvatureOptions;
            if (options != null)
            {
                curvatureMaxColorPickerDropDownPopupOpen = true;
                curvatureMaxColorPickerDropDownEx.SelectedColor = options.FaceCurvMaxColor;
                curvatureMaxColorPickerDropDownPopupOpen = false;
            }
        }

        /// <summary>
        /// Static so it can serve as a command handler; it reads the window from
        /// InteractionWindow.ActiveWindow and flips ShowFaceCurvature, doing nothing when that
        /// window lacks the interface.
        /// </summary>
        internal static void showEditAnalysisCurvatureCommand_Execute(object sender, UICommandEventArgs e)
        {
            IAnalysisFaceCurvatureOptions options = InteractionWindow.ActiveWindow as IAnalysisFaceCurvatureOptions;
            if (options != null)
                options.ShowFaceCurvature = !options.ShowFaceCurvature;
        }

        /// <summary>
        /// Refreshes the command state. With a capable window, the check mark follows
        /// ShowFaceCurvature and both color dropdowns are enabled; otherwise the command is
        /// unchecked and it and both dropdowns are disabled. Relies on sender being a UICommand and
        /// on Instance being set.
        /// </summary>
        internal static void showEditAnalysisCurvatureCommand_Update(object sender, EventArgs e)
        {
            UICommand command = sender as UICommand;
            IAnalysisFaceCurvatureOptions options = InteractionWindow.ActiveWindow as IAnalysisFaceCurvatureOptions;
            if (options != null)
            {
                command.Checked = options.ShowFaceCurvature;
                command.Enabled = true;
                Instance.curvatureMinColorPickerDropDownEx.Enabled = true;
                Instance.curvatureMaxColorPickerDropDownEx.Enabled = true;
                return;
            }

            command.Checked = false;
            command.Enabled = false;
            Instance.curvatureMinColorPickerDropDownEx.Enabled = false;
            Instance.curvatureMaxColorPickerDropDownEx.Enabled = false;
        }

        /// <summary>
        /// Same pattern as the curvature pickers, writing GridColor and clearing IsDefaultGridColor
        /// for a window with grid options.
        /// </summary>
        private void gridColorPickerDropDown_SelectedColorChanged(object sender, EventArgs e)
        {
            if (gridColorPickerDropDownPopupOpen)
                return;

            IAnalysisGridOptions options = ActiveWindow as IAnalysisGridOptions;
            if (options != null)
            {
                // paint the button image with the chosen color
                Image image = gridColorPickerDropDownEx.Image;
                using (Graphics graphics = Graphics.FromImage(image))
                using (SolidBrush brush = new SolidBrush(gridColorPickerDropDownEx.SelectedColor))
                using (Pen pen = new Pen(Color.DarkGray))
                {
                    graphics.FillRectangle(brush, 0, 0, image.Width, image.Height);
                    graphics.DrawRectangle(pen, 0, 0, image.Width - 1, image.Height - 1);
                }

                options.GridColor = gridColorPickerDropDownEx.SelectedColor;
                options.IsDefaultGridColor = false;
            }

            gridColorPickerDropDownEx.ClosePopup();
        }

        /// <summary>
        /// Sets the grid color back to automatic: the Automatic16 icon, Color.Empty and
        /// IsDefaultGridColor true.
        /// </summary>
        private void gridColorPickerDropDown_OnDefaultButtonClick(object sender, EventArgs e)
        {
            IAnalysisGridOptions options = ActiveWindow as IAnalysisGridOptions;
            if (options != null)
            {
                gridColorPickerDropDownEx.Image = ImageResources.Automatic16;
                options.GridColor = Color.Empty;
                options.IsDefaultGridColor = true;
            }
        }

        private void gridColorPickerDropDown_PopupOpen(object sender, PopupOpenEventArgs e)
        {
            gridColorPickerDropDownPopupOpen = true;
            gridColorPickerDropDownPopupOpen = false;
        }

        /// <summary>
        /// Folds the slider's last value into gridScale and recenters it, so each opening continues
        /// from the current scale. Example: a slider left at 30 with gridScale 20 gives gridScale
        /// 50 and slider 0. If setting Value raises ValueChanged, the sum slider plus gridScale is
        /// unchanged, so the texture scale stays the same.
        /// </summary>
        private void gridScaleButtonItem_PopupOpen(object sender, PopupOpenEventArgs e)
        {
            // keep the accumulated offset and recenter the slider
            gridScale = gridScaleSliderItem.Value + gridScale;
            gridScaleSliderItem.Value = 0;
        }

        private void gridScaleSliderItem_ValueChanged(object sender, EventArgs e)
        {
            IAnalysisGridOptions options = ActiveWindow as IAnalysisGridOptions;
            if (options != null)
            {
                // Exponential mapping in which every 50 units of total offset halves the texture
                // scale. Example: total 50 gives 2^-1 = 0.5, total 0 gives 1, and total -100 gives
                // 2^2 = 4.
                float scale = (float)Math.Pow(2d, -(gridScaleSliderItem.Value + gridScale) / 50d);
                options.FaceGridShadingTextureScale = scale;
            }
        }

        /// <summary>
        /// Flips ShowGrid on the active window when it implements the grid options; otherwise does
        /// nothing.
        /// </summary>
        internal static void showEditAnalysisGridCommand_Execute(object sender, UICommandEventArgs e)
        {
            IAnalysisGridOptions options = InteractionWindow.ActiveWindow as IAnalysisGridOptions;
            if (options != null)
                options.ShowGrid = !options.ShowGrid;
        }

        /// <summary>
        /// With a grid-capable window, the check mark follows ShowGrid and the color dropdown and
        /// scale button are enabled; otherwise all three are disabled and the command is unchecked.
        /// </summary>
        internal static void showEditAnalysisGridCommand_Update(object sender, EventArgs e)
        {
            UICommand command = sender as UICommand;
            IAnalysisGridOptions options = InteractionWindow.ActiveWindow as IAnalysisGridOptions;
            if (options != null)
            {
                command.Checked = options.ShowGrid;
                command.Enabled = true;
                Instance.gridColorPickerDropDownEx.Enabled = true;
                Instance.gridScaleButtonItem.Enabled = true;
                return;
            }

            command.Checked = false;
            command.Enabled = false;
            Instance.gridColorPickerDropDownEx.Enabled = false;
            Instance.gridScaleButtonItem.Enabled = false;
        }

        /// <summary>
        /// Flips ShowEdgeCurvature on the active window when it implements the edge-curvature
        /// options.
        /// </summary>
        internal static void showEditAnalysisCombCommand_Execute(object sender, UICommandEventArgs e)
        {
            IAnalysisEdgeCurvatureOptions options = InteractionWindow.ActiveWindow as IAnalysisEdgeCurvatureOptions;
            if (options != null)
                options.ShowEdgeCurvature = !options.ShowEdgeCurvature;
        }

        internal static void showEditAnalysisCombCommand_Update(object sender, EventArgs e)
        {
            UICommand command = sender as UICommand;
            IAnalysisEdgeCurvatureOptions options = InteractionWindow.ActiveWindow as IAnalysisEdgeCurvatureOptions;
            if (options != null)
            {
                // The command is enabled only when the UV curve edit mode reports at least one
                // subject face for the active window. If it becomes disabled while the comb is
                // shown, ShowEdgeCurvature is switched off so the display and the check mark
                // agree. The density and scale buttons stay enabled for any window with the
                // interface, even while the command is disabled.
                command.Enabled = PickFacesToEditTool.UVCurveEditMode.SubjectFaces(InteractionWindow.ActiveWindow).Count > 0;
                if (!command.Enabled && options.ShowEdgeCurvature)
                    options.ShowEdgeCurvature = false;

                command.Checked = options.ShowEdgeCurvature;
                Instance.combDensityButtonItem.Enabled = true;
                Instance.combScaleButtonItem.Enabled = true;
                return;
            }

            command.Checked = false;
            command.Enabled = false;
            Instance.combDensityButtonItem.Enabled = false;
            Instance.combScaleButtonItem.Enabled = false;
        }

        /// <summary>
        /// Captures the window's current EdgeCurvatureDensity as the base and recenters the slider,
        /// so moves are relative. Example: density 40 with the slider moved to 25 sets 65.
        /// </summary>
        private void combDensityButtonItem_PopupOpen(object sender, PopupOpenEventArgs e)
        {
            IAnalysisEdgeCurvatureOptions options = ActiveWindow as IAnalysisEdgeCurvatureOptions;
            combDensity = options.EdgeCurvatureDensity;
            combDensitySliderItem.Value = 0;
        }

        /// <summary>
        /// Writes the base captured at popup open plus the slider offset to the active window's
        /// density.
        /// </summary>
        private void combDensitySliderItem_ValueChanged(object sender, EventArgs e)
        {
            (ActiveWindow as IAnalysisEdgeCurvatureOptions).EdgeCurvatureDensity = combDensitySliderItem.Value + combDensity;
        }

        /// <summary>
        /// The scale base is cast to int, so a fractional EdgeCurvatureScale such as 12.7 becomes
        /// 12 before the slider offset is added.
        /// </summary>
        private void combScaleButtonItem_PopupOpen(object sender, PopupOpenEventArgs e)
        {
            IAnalysisEdgeCurvatureOptions options = ActiveWindow as IAnalysisEdgeCurvatureOptions;
            combScale = (int)options.EdgeCurvatureScale;
            combScaleSliderItem.Value = 0;
        }

        /// <summary>
        /// Writes the integer base plus the slider offset back as EdgeCurvatureScale.
        /// </summary>
        private void combScaleSliderItem_ValueChanged(object sender, EventArgs e)
        {
            (ActiveWindow as IAnalysisEdgeCurvatureOptions).EdgeCurvatureScale = combScaleSliderItem.Value + combScale;
        }
        #endregion

       #region RS_SUPPORT
        /// <summary>
        /// Walk the component tree and add every included part occurrence to the BOM table.
        /// </summary>
        static void WalkParts(IPart rootPart, IComponent component, int compIndex, int level)
        {
            // On the top call component is null, so the root part's own components are walked; on
            // recursion the child's source occurrence supplies the next level.
            IPart part = component != null ? component.SourceOccurrence : rootPart;

            bool? bomShowOnlyValue;
            // The show-only-included switch is read from the root part at every level, so one
            // setting governs the whole tree. A missing or null value counts as false, which means
            // components without any flag are included.
            bool hasBomShowOnlyIncluded = BillOfMaterials.TryGetPropertyValueByName(rootPart, "@BomShowOnlyIncluded", out bomShowOnlyValue);
            if (!bomShowOnlyValue.HasValue || !hasBomShowOnlyIncluded)
                bomShowOnlyValue = false;

            int index = 0;
            foreach (IComponent c in part.Components)
            {
                string partnum = string.Empty;

                bool include = false;

                // check for custom attributes in master
                ICustomBoolAttribute inbom = CustomAttributeHelper.GetCustomAttribute<ICustomBoolAttribute>(Occurrence.GetMaster(c), ReservedAttributeName.InBom);

                bool? inBomValue = null;
                if (inbom != null)
                    inBomValue = inbom.Value;

                // The three include tests below run in order, so a later match overrides an
                // earlier one. With no flags, the result follows the show-only switch. With only
                // InBom, the result is its value. With BomInclude present, its value wins.
                // Example: InBom false with BomInclude true includes the component.
                bool? bomIncludeValue;
                BillOfMaterials.TryGetPropertyValueByName(c.SourceOccurrence.Master, "@BomInclude", out bomIncludeValue);

                // Component-level BomInclude takes priority over part-level InBom.
                if (!bomIncludeValue.HasValue && !inBomValue.HasValue)
                    include = !bomShowOnlyValue.Value;
                if (inBomValue.HasValue && !bomIncludeValue.HasValue)
                    include = inBomValue.Value;
                if (bomIncludeValue.HasValue)
                    include = bomIncludeValue.Value;

                // Excluded components are logged and skipped, and their subtrees are not walked.
                if (!include)
                {
                    Trace.WriteLine("Excluded from BOM: " + CaptionHelper.GetName(c, true));
                    continue;
                }

                // The part number comes from the master's custom attribute and stays empty when it
                // is absent.
                ICustomTextAttribute pnAtt = CustomAttributeHelper.GetCustomAttribute<ICustomTextAttribute>(Occurrence.GetMaster(c), ReservedAttributeName.PartNumber);

                if (pnAtt != null)
                    partnum = pnAtt.Value;

                IDocument doc;
                IPartOcc occ;

                // Without a source occurrence, the document comes from the part being walked (its
                // master's document when it is a PartOcc), and occ is that part cast to PartOcc.
                if (c.SourceOccurrence == null)
                {
                    occ = part as PartOcc;
                    if (occ != null)
                        doc = occ.Master.Context.Document;
                    else
                        doc = part.Context.Document;
                }
                else
                {
                    doc = c.SourceOccurrence.Master.Context.Document;
                    occ = c.SourceOccurrence;
                }

                // An occurrence equal to the root part is skipped along with its subtree, so the
                // root never counts itself.
                if (occ == rootPart)
                {
                    System.Diagnostics.Trace.WriteLine("Skipping doc " + doc);
                    continue;
                }

                System.Diagnostics.Trace.WriteLine("Processing doc " + doc);

                // The table key is the key attribute followed by the part number, so occurrences
                // that produce the same text merge into one line. When both are empty, the
                // occurrence's name is used instead.
                string line = GetKeyAttribute(
                    doc,
                    occ,
                    true) + partnum;

                if (string.IsNullOrEmpty(line))
                    line = CaptionHelper.GetName(occ, true);

                // locate existing entry
                PartInfo partinfo;
                int val;
                // The quantity accumulates: a new key starts at 1 and each further occurrence with
                // the same key adds one. The PartInfo is replaced each time, so it holds the
                // latest occurrence. Example: three occurrences mapping to one key leave quantity
                // 3.
                if (!BomTable.TryGetValue(line, out partinfo))
                    val = 0;
                else
                    val = partinfo.quantity;

                System.Diagnostics.Trace.WriteLine("PartOcc name (key) is " + line);

                BomTable[line] = new PartInfo(c.SourceOccurrence, ++val, partnum);

                bool? bomCollapseValue;
                // Collapse is true only when the property is found, and then its stored value is
                // used; a missing property means false. An uncollapsed component with a source
                // occurrence is walked one level deeper, while a collapsed one counts as a single
                // line without its contents.
                bool hasBomCollapse = BillOfMaterials.TryGetPropertyValueByName(c.SourceOccurrence.Master, "@BomCollapse", out bomCollapseValue);

                bool bomCollapse = hasBomCollapse ? bomCollapseValue.Value : hasBomCollapse;
                if (c.SourceOccurrence != null && !bomCollapse)
                    WalkParts(rootPart, c, index++, level + 1);
            }
        }

        /// <summary>
        /// Handles the order command: it resolves the target URL, rebuilds the BOM from
        /// commandContainer.GetPartForBom, builds both the URL and the HTML file, then opens one of
        /// them.
        /// </summary>
        internal static void OnRSOrderComponents(object sender, UICommandEventArgs e)
        {
            UICommand c = (UICommand)sender;
            using (new SetWaitCursor(false))
            {
                // The URL lookup runs under a wait cursor; a command-line value then replaces the
                // looked-up one.
                RSUrl = GetTargetURL();
                if (!string.IsNullOrEmpty(CommandLine.Instance.AlliedURL))
                {
                    // A URL passed on the command line overrides the looked-up one
                    RSUrl = CommandLine.Instance.AlliedURL;
                }
            }

            // Without a target the user sees RSBOMLookupError, and no BOM is built or written.
            if (string.IsNullOrEmpty(RSUrl))
            {
                MessageBox.Show(Resources.RSBOMLookupError);
                return;
            }

            // Locales ending in -US or -CA use the local HTML form post. All others use a GET URL,
            // so only they get the method query here, the tracking suffix below, and fullURL
            // opened.
            if (!dsmLocale.EndsWith("-US") && !dsmLocale.EndsWith("-CA"))
                RSUrl += "?method=updateShoppingCart";

            // BomTable is static and shared across calls; clearing it keeps quantities from a
            // previous order from adding to this one.
            BomTable.Clear();
            WalkParts(MainForm.commandContainer.GetPartForBom(), null, 0, 0);

            string designName = DocManager.Instance.GetDocumentName(UndoRedoCommandsHelper.ActiveDocument);

            string fullURL = CreateFullURL(RSUrl, BomTable, designName);

            // The tracking suffix embeds the locale and License.Instance.RSUserID.
            if (!dsmLocale.EndsWith("-US") && !dsmLocale.EndsWith("-CA"))
                fullURL += string.Format("?cm_mmc={0}-ds-_-DSM-_-BomQuote-_-{1}", dsmLocale, License.Instance.RSUserID);

            System.Diagnostics.Trace.WriteLine("FullURL = " + fullURL);

            // Write the local HTML/XML file
            string localHTMLFile = WriteBOM(BomTable, designName);

            try
            {
                // Opens something only when both the file and the URL exist. An empty BOM makes
                // both empty, so nothing opens. The file is written for every locale, even though
                // only -US and -CA open it.
                if (!string.IsNullOrEmpty(localHTMLFile) && !string.IsNullOrEmpty(fullURL))
                {
                    if (!dsmLocale.EndsWith("-US") && !dsmLocale.EndsWith("-CA"))
                        System.Diagnostics.Process.Start(fullURL);
                    else
                        System.Diagnostics.Process.Start(localHTMLFile);
                }
            }
            catch (Exception e1)
            {
                // Launch failures are only traced, and the user gets no message.
                System.Diagnostics.Trace.WriteLine("Error uploading BOM: " + e1.Message);
            }
        }

        /// <summary>
        /// Create a URL that incorporates the given bill of materials.
        /// </summary>
        /// <param name="BaseURL">The base URL to use.</param>
        /// <param name="bom">BillOfMaterials that pertains to this design.</param>
        /// <param name="designName">Design Name</param>
        /// <returns>A URL with appropriate incantations to upload a BOM.</returns>
        static string CreateFullURL(string BaseURL, Dictionary<string, PartInfo> bom, string designName)
        {
            // Appends one section per BOM entry to the base URL. An empty BOM shows RSEmptyDesign
            // and returns an empty string, and an exception returns the base URL unchanged.
            try
            {
                if (CollectionHelper.IsEmpty(bom))
                {
                    MessageBox.Show(Resources.RSEmptyDesign);
                    return string.Empty;
                }

                string retVal = BaseURL;

                foreach (KeyValuePair<string, PartInfo> part in bom)
                {
                    retVal += CreateURLSection(part);
                }

                return retVal;
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Trouble writing BOM: " + ex.Message);
            }

            return BaseURL;
        }

        /// <summary>
        /// Create the URL query section for one BOM entry.
        /// </summary>
        /// <param name="entry">BOM entry keyed by its part key.</param>
        /// <returns>The stock number and quantity parameters, or an empty string.</returns>
        static string CreateURLSection(KeyValuePair<string, PartInfo> entry)
        {
            string section = string.Empty;
            string stockNumber = string.Empty;

            // DecideInfoNumber selects which value identifies the item for the URL; -1 means the
            // entry contributes nothing.
            int infoNumber = DecideInfoNumber(entry);
            if (infoNumber == -1)
                return section;

            IDocument doc;
            IPart part = entry.Value.part;
            // An entry without a part also contributes nothing; otherwise the document comes from
            // the PartOcc master when there is one.
            if (part == null)
                return string.Empty;

            PartOcc occ = part as PartOcc;
            if (occ != null)
                doc = occ.Master.Context.Document;
            else
                doc = part.Context.Document;

            // Numbers 1, 4, 5 and 6 use the article ID, 2 the manufacturer part number, and 3 the
            // description. Any number not listed leaves stockNumber empty, but the section is
            // still emitted with its quantity.
            switch (infoNumber)
            {
                case 1:
                case 4:
                case 5:
                case 6:
                    stockNumber = WriteRSArticleID(null, entry, doc);
                    break;
                case 2:
                    stockNumber = WriteManufacturerPartNumber(null, entry, doc, part);
                    break;
                case 3:
                    stockNumber = WriteDescription(null, entry);
                    break;
                case 7:
                    stockNumber = WriteManufacturerPartNumber(null, entry, doc, part);
                    stockNumber = WriteDescription(null, entry);
                    break;
            }

            // Example: stock number 123 with quantity 2 yields "&stocknum=123&qty=2".
            section += "&stocknum=" + stockNumber + "&qty=" + entry.Value.quantity;
            return section;
        }

        /// <summary>
        /// Write the bill of materials into a html file.
        /// </summary>
        /// <param name="bom">BillOfMaterials that pertains to this design.</param>
        /// <param name="designName">Name of the design.</param>
        /// <returns>Path to the outputed html file.</returns>
        static string WriteBOM(Dictionary<string, PartInfo> bom, string designName)
        {
            // Writes a fixed bom.html in the app data folder, replacing any earlier one. The call
            // order matters because the XML is nested inside an HTML attribute: the HTML header
            // opens the form and the XML_DATA value, the XML header and entries fill it,
            // WriteEntries closes it, and the trailer closes the form.
            try
            {
                if (CollectionHelper.IsEmpty(bom))
                {
                    MessageBox.Show(Resources.RSEmptyDesign);
                    return string.Empty;
                }

                string htmlFile = Path.Combine(ApplicationHelper.Instance.GetAppDataFolder(), "bom.html");

                // Open stream to file
                StreamWriter sw = new StreamWriter(htmlFile);

                // Write out appropriate headers to output file
                WriteHTMLHeader(sw);
                WriteXMLHeader(sw, designName);
                WriteEntries(sw, bom);
                WriteHTMLTrailer(sw);

                // Closing flushes the writer; the file is complete only after this.
                sw.Close();

                return htmlFile;
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Trouble writing BOM: " + ex.Message);
            }
            // Any failure returns an empty path, which OnRSOrderComponents treats as nothing to
            // open.
            return string.Empty;
        }

        /// <summary>
        /// This function dumps a preamble to bom.html. Specifically, it writes
        /// the opening HTML tags, a form posting to the BOM service, the locale
        /// field and the start of the XML data field (UTF-8).
        /// </summary>
        /// <param name="tw">TextWriter used to write BOM.html.</param>
        static void WriteHTMLHeader(TextWriter tw)
        {
            tw.WriteLine("<html>");
            tw.WriteLine("<head>");
            tw.WriteLine("  <title> Bill of Materials Submit</title>");
            tw.WriteLine("  <meta http-equiv=\"Content-Type\" content=\"text/html;charset=utf-8\" /></head>");
            tw.WriteLine("<body>");

            // The form action is the command-line URL when one was given; otherwise it is RSUrl as
            // OnRSOrderComponents left it.
            if (string.IsNullOrEmpty(CommandLine.Instance.AlliedURL))
                tw.WriteLine("<form id=\"BOMSubmit_1\" name=\"BOMSubmit\" action=\"" + (RSUrl) + "\" method=\"POST\">");
            else
                tw.WriteLine("<form id=\"BOMSubmit_1\" name=\"BOMSubmit\" action=\"" + CommandLine.Instance.AlliedURL + "\" method=\"POST\">");

            tw.WriteLine("  <h4>Loading...</h4>");

            // The locale comes from the static locale field and is posted alongside the XML.
            tw.WriteLine("  <input type=\"hidden\" name=\"locale\" value=\"" + locale + "\" />");

            // The XML sits inside a double-quoted attribute value, so its own attributes use
            // single quotes. The value stays open until WriteEntries closes it.
            tw.WriteLine("  <input type=\"hidden\" name=\"XML_DATA\" value=\"<?xml version='1.0' encoding='UTF-8' ?>");

            tw.WriteLine("<bom-enquiry xmlns:xsi='http://www.w3.org/2001/XMLSchema-instance'>");
        }

        /// <summary>
        /// This function dumps a suffix to bom.html.
        /// </summary>
        /// <param name="tw">TextWriter used to write BOM.html.</param>
        static void WriteHTMLTrailer(TextWriter tw)
        {
            // The script submits the form as soon as the page loads, so opening the file posts the
            // BOM without any click.
            tw.WriteLine("</form>");
            tw.WriteLine("<script>");
            // submit the form w/o any user actions
            tw.WriteLine("  document.forms[0].submit();");
            tw.WriteLine("</script>");
            tw.WriteLine("</body>");
            tw.WriteLine("</html>");
        }

        /// <summary>
        /// This function writes the enquiry header (user location and language, version,
        /// activation code and request date), followed by the enquiry name, source and
        /// scrubbing preference.
        /// </summary>
        /// <param name="tw">TextWriter used to write BOM.html.</param>
        /// <param name="designName">Name of the design.</param>
        static void WriteXMLHeader(TextWriter tw, string designName)
        {
            // Uses local time in the form yyyy-MM-ddTHH:mm:ss, with no time zone offset.
            DateTime dt = DateTime.Now;
            string timestamp = dt.ToString("yyyy-MM-dd") + "T" + dt.ToString("HH:mm:ss");

            // The activation code fills both reference elements, and the country and language
            // codes come from static fields. The newlines stay inside the attribute value.
            tw.WriteLine(
                "<enquiry-header>\n" +
                "  <user-location>" + countryCode + "</user-location>\n" +
                "  <user-language>" + languageCode + "</user-language>\n" +
                "  <dspcb-version>4.0</dspcb-version>\n" +
                "  <user-os>Windows</user-os>\n" +
                "  <user-browser>OblaLio</user-browser>\n" +
                "  <dspcb-reference-id>" + License.Instance.RSActivationCode + "</dspcb-reference-id>\n" +
                "  <user-design-reference>" + License.Instance.RSActivationCode + "</user-design-reference>\n" +
                "  <request-date>" + timestamp + "</request-date>\n" +
                "</enquiry-header>\n" +
                "<enquiry-name>DS Mech Enquiry</enquiry-name>\n" +
                "<enquiry-source>dsmech</enquiry-source>\n" +
                "<scrubbing-preference>global</scrubbing-preference>"
            );            
        }

        /// <summary>
        /// This function writes one enquiry line per BOM entry and closes the
        /// XML data field.
        /// </summary>
        /// <param name="tw">TextWriter used to write BOM.html.</param>
        /// <param name="bom">BillOfMaterials to convert to XML and write to file.</param>
        static void WriteEntries(TextWriter tw, Dictionary<string, PartInfo> bom)
        {
            // Wraps one WriteEntry call per table entry inside enquiry-lines, in the dictionary's
            // enumeration order.
            tw.WriteLine("<enquiry-lines>");

            foreach (KeyValuePair<string, PartInfo> part in bom)
            {
                WriteEntry(tw, part);
            }

            // Closes the XML root, then the XML_DATA attribute and its hidden input. This must
            // follow the last entry and come before WriteHTMLTrailer.
            tw.WriteLine("</enquiry-lines>\n</bom-enquiry>\" />");
        }
        #endregion
    }
}

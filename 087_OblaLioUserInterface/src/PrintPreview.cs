/*
 * Runs a print-preview window whose settings are read from and written to the shared
 * GraphicsSceneContext. UpdatePreview copies orientation, margins, content mode, scale and printer
 * name from that context into the ribbon controls. The content, scale, margin, orientation, paper
 * and display handlers write a change back to the context and then call InvalidatePreview.
 * InvalidatePreview only starts the invalidatePreview timer, and its Tick handler stops it and
 * asks printPreviewControl to redraw, so several changes made before the tick produce one redraw.
 * Margin edits, orientation switches and paper-size picks raise any margin below
 * GraphicsSceneContext.CurrentDefaultMargins up to that minimum before storing it.
 */
#region Using directives

using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.ComponentModel;
using OblaLio.Numeric;
using OblaLio.Annotations;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

#endregion


namespace OblaLio.UserInterface
{
    public partial class PrintPreview : UIBaseRibbonForm
    {
        public PrintPreview()
        {
            InitializeComponent();
        }

        #region Fields

        private string docName;
        private PrintDocument printDocument;
        private PreviewPrintController previewPrintController;
        private PrintPreviewNavigator printPreviewNavigator;
        private StandardPrintController printController;
        private PrintController defaultPrintController;
        /// <summary>
        /// Mirrors GraphicsSceneContext.PrintOrientation; set in UpdatePreview and the orientation
        /// handlers, and read to check the popup items and to skip a switch to the orientation
        /// already in use.
        /// </summary>
        private bool isLandscape;
        /// <summary>
        /// Starts true; the zoom and orientation handlers and the preview redraw do nothing while
        /// it is false.
        /// </summary>
        private bool usePrintPreview = true;
        /// <summary>
        /// When true, the next opening of the paper-size popup rebuilds its item list from the
        /// printer's paper sizes; UpdatePreview sets it and UpdatePaperSizes clears it.
        /// </summary>
        private bool updatePaperSizes = true;
        /// <summary>
        /// Index of the checked item in paperSizeItemsContainer, or -1 when no item has been
        /// checked since the list was built.
        /// </summary>
        private int currentPaperIndex = -1;
        /// <summary>
        /// Working margins shown in the four margin text boxes; the margin handlers update it
        /// together with GraphicsSceneContext.PrintMargins.
        /// </summary>
        private PrintMargins margins;
        /// <summary>
        /// Timer that delays and merges redraw requests; see InvalidatePreview and
        /// InvalidatePreview_Tick.
        /// </summary>
        private System.Windows.Forms.Timer invalidatePreview;

        #endregion

        #region Form overrides

        /// <summary>
        /// Applies branding images and the icon, then hooks up the page navigator popup. The
        /// branding checks stop at the first match: a logo.png in the resource search path, then
        /// the two license flags, then the OEM button images.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            string resFile = OblaLio.License.ResourceFileSearchPath;
            this.Icon = Properties.Resources.PELRAVEX;
            // Each logo image is loaded only if its own file exists, so a folder with logo.png but
            // no hover or pressed image keeps the built-in images for those states.
            if (resFile != null && !string.IsNullOrEmpty(resFile) && System.IO.File.Exists(resFile + "\\logo.png"))
            {
                if (System.IO.File.Exists(resFile + "\\logo.png"))
                    office2007StartButton2.Image = Image.FromFile(resFile + "\\logo.png");
                if (System.IO.File.Exists(resFile + "\\logo_hover.png"))
                    office2007StartButton2.HoverImage = Image.FromFile(resFile + "\\logo_hover.png");
                if (System.IO.File.Exists(resFile + "\\logo_pressed.png"))
                    office2007StartButton2.PressedImage = Image.FromFile(resFile + "\\logo_pressed.png");
            }
            else if (License.Instance.IsVallalia)
            {
                // Only the icon changes in these license branches; the start button keeps its
                // built-in images.
                this.Icon = Properties.Resources.vallalia_app_icon;
            }
            else if (License.Instance.IsELMEVIK)
            {
                this.Icon = Properties.Resources.ELMEVIKIcon1;
            }
            else if (!string.IsNullOrEmpty(OEMConfig.Instance.OEMButtonImage))
            {
                // Each of the three OEM image paths is checked on its own, so any subset of them
                // can be supplied.
                if (System.IO.File.Exists(OEMConfig.Instance.OEMButtonImage))
                    office2007StartButton2.Image = Image.FromFile(OEMConfig.Instance.OEMButtonImage);
                if (System.IO.File.Exists(OEMConfig.Instance.OEMButtonHoverImage))
                    office2007StartButton2.HoverImage = Image.FromFile(OEMConfig.Instance.OEMButtonHoverImage);
                if (System.IO.File.Exists(OEMConfig.Instance.OEMButtonPressedImage))
                    office2007StartButton2.PressedImage = Image.FromFile(OEMConfig.Instance.OEMButtonPressedImage);
            }
            // Runs after every branch, so the OEM configuration gets the final say on the icon
            // whichever branch chose it.
            this.Icon = OEMConfig.Instance.AdjustOEMApplicationIcon(this.Icon);

            // The navigator is created once per load and reused each time the Navigate popup
            // opens; releasing the mouse on it closes that popup.
            printPreviewNavigator = new PrintPreviewNavigator(this.printPreviewControl);
            printPreviewNavigator.OnMouseUp += new OnMouseUpDelegate(printPreviewNavigator_OnMouseUp);

            buttonItemNavigate.PopupOpen += new DotNetBarManager.PopupOpenEventHandler(buttonItemNavigate_PopupOpen);

            // Recolors the form's controls at the end of loading, after all images and items are
            // in place.
            MinimalHelper.Instance.SetMinimalControlColors(this, true, false);
        } 

        /// <summary>
        /// Closes the Navigate popup when the user releases the mouse on the navigator, so a single
        /// drag both moves the view and dismisses the popup.
        /// </summary>
        void printPreviewNavigator_OnMouseUp()
        {
            buttonItemNavigate.ClosePopup();
        }

        /// <summary>
        /// Runs each time the Navigate popup opens: the navigator is reset before being placed into
        /// itemContainer9, the popup's only content.
        /// </summary>
        void buttonItemNavigate_PopupOpen(object sender, PopupOpenEventArgs e)
        {
            this.printPreviewNavigator.Reset();
            this.itemContainer9.SubItems.Add(this.printPreviewNavigator);
        }

        /// <summary>
        /// Handles the scene's print-scale calculation: in fit-to-page mode the computed ScaleText
        /// is added to the combo box list if missing and shown as its text. The text is only
        /// written when it differs, and OnScaleSelectedIndexChanged ignores text equal to
        /// ScaleText, so this update does not switch fit mode off.
        /// </summary>
        void SceneToPrint_OnCalcPrintScale(object sender, EventArgs e)
        {
            if (GraphicsSceneContext.PrintScale.IsScaleToFit)
            {
                if (!this.comboBoxItemScale.ComboBoxEx.Items.Contains(GraphicsSceneContext.PrintScale.ScaleText))
                {
                    this.comboBoxItemScale.ComboBoxEx.Items.Add(GraphicsSceneContext.PrintScale.ScaleText);
                }
                if (this.comboBoxItemScale.ComboBoxEx.Text != GraphicsSceneContext.PrintScale.ScaleText)
                {
                    this.comboBoxItemScale.ComboBoxEx.Text = GraphicsSceneContext.PrintScale.ScaleText;
                }
            }
        }

        /// <summary>
        /// Writes the four sides of margins into the text boxes, formatted with Length.Format in
        /// the default units.
        /// </summary>
        private void UpdateMarginControls()
        {
            this.textBoxItemMarginTop.TextBox.Text = Length.Format(margins.Top, Units.Default, false);
            this.textBoxItemMarginLeft.TextBox.Text = Length.Format(margins.Left, Units.Default, false);
            this.textBoxItemMarginBottom.TextBox.Text = Length.Format(margins.Bottom, Units.Default, false);
            this.textBoxItemMarginRight.TextBox.Text = Length.Format(margins.Right, Units.Default, false);
        }

        /// <summary>
        /// Starting an already running Windows Forms timer leaves it running, so repeated calls
        /// before the first tick collapse into one redraw.
        /// </summary>
        private void InvalidatePreview()
        {
            invalidatePreview.Start();
        }

        /// <summary>
        /// Stops the timer first so the redraw happens once per burst of requests, attaches
        /// printDocument to the preview control if it has no document yet, then passes the page's
        /// printable area to the control.
        /// </summary>
        private void InvalidatePreview_Tick(object sender, EventArgs e)
        {
            invalidatePreview.Stop();
            if (usePrintPreview)
            {
                if (printPreviewControl.Document == null)
                    printPreviewControl.Document = printDocument;

                PageSettings pageSettings = GraphicsSceneContext.PageSettings;
                float width;
                float height;
                RectangleF printableArea = pageSettings.PrintableArea;
                // For a landscape page the printable area's X and Y are passed in swapped order;
                // for portrait they are passed as they are.
                if (pageSettings.Landscape)
                {
                    width = printableArea.Y;
                    height = printableArea.X;
                }
                else
                {
                    width = printableArea.X;
                    height = printableArea.Y;
                }

                printPreviewControl.InvalidatePreview(width, height);  
            }
        }

        private void ComboBoxItemScale_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBoxEx control = sender as ComboBoxEx;
            OnScaleSelectedIndexChanged(control);
        }

        /// <summary>
        /// Shared by the combo box's selection change, focus loss and Enter key. Nothing happens
        /// when the text already equals the current ScaleText, which keeps programmatic updates
        /// from re-running this logic.
        /// </summary>
        private void OnScaleSelectedIndexChanged(ComboBoxEx control)
        {
            if (control.Text != GraphicsSceneContext.PrintScale.ScaleText)
            {
                // Typing or choosing a scale switches fit-to-page off and moves the radio check to
                // the fixed-scale item before the new value is applied.
                if (GraphicsSceneContext.PrintScale.IsScaleToFit)
                {
                    GraphicsSceneContext.PrintScale.IsScaleToFit = false;
                    this.checkBoxItemScaleFit.Checked = false;
                    this.checkBoxItemScaleScale.Checked = true;
                    InvalidatePreview();
                }

                UpdateScale(control);
            }
        }

        /// <summary>
        /// Losing focus commits whatever was typed, the same as pressing Enter.
        /// </summary>
        private void ComboBoxItemScale_LostFocus(object sender, EventArgs e)
        {
            ComboBoxEx control = sender as ComboBoxEx;
            OnScaleSelectedIndexChanged(control);
        }

        /// <summary>
        /// Only the Enter key, read as a carriage return, commits the typed scale; other keys just
        /// edit the text.
        /// </summary>
        private void ComboBoxItemScale_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                ComboBoxEx control = sender as ComboBoxEx;
                OnScaleSelectedIndexChanged(control);
            }
        }

        /// <summary>
        /// Parses the combo box text with ScaleHelper.TryParse. On success the old ScaleText and
        /// the new text are each added to the list if missing, the new text and value are stored in
        /// PrintScale and a redraw is requested; on failure the text reverts to the stored
        /// ScaleText.
        /// </summary>
        private void UpdateScale(ComboBoxEx control)
        {
            double scale;
            string text = control.Text;
            if (ScaleHelper.TryParse(text, out scale))
            {
                // The old ScaleText is kept as a list entry before it is replaced, so earlier
                // scales stay selectable; an empty old text is not added.
                if (GraphicsSceneContext.PrintScale.ScaleText.Length > 0 && !control.Items.Contains(GraphicsSceneContext.PrintScale.ScaleText))
                {
                    control.Items.Add(GraphicsSceneContext.PrintScale.ScaleText);
                }
                GraphicsSceneContext.PrintScale.ScaleText = text;
                GraphicsSceneContext.PrintScale.Scale = scale;
                if (!control.Items.Contains(GraphicsSceneContext.PrintScale.ScaleText))
                {
                    control.Items.Add(GraphicsSceneContext.PrintScale.ScaleText);
                }
                InvalidatePreview();
            }
            else
            {
                control.Text = GraphicsSceneContext.PrintScale.ScaleText;
            }
        }

        private void ribbonBarSettings_LaunchDialog(object sender, EventArgs e)
        {
        }

        #endregion

        #region Form Closing

        /// <summary>
        /// Handles the closing of the form.
        /// </summary>
        /// <param name="e">The EventArgs.</param>
        protected override void OnClosing(CancelEventArgs e)
        {
            // Every handler removed here is detached with a newly created delegate, which works
            // because delegate equality compares the target object and the method.
            GraphicsSceneContext.SceneToPrint.OnCalcPrintScale -= new EventHandler(SceneToPrint_OnCalcPrintScale);
            invalidatePreview.Tick -= new EventHandler(InvalidatePreview_Tick);

            this.comboBoxItemScale.ComboBoxEx.SelectedIndexChanged -= new EventHandler(ComboBoxItemScale_SelectedIndexChanged);
            this.comboBoxItemScale.ComboBoxEx.KeyPress -= new KeyPressEventHandler(ComboBoxItemScale_KeyPress);
            this.comboBoxItemScale.ComboBoxEx.LostFocus -= new EventHandler(ComboBoxItemScale_LostFocus);
            this.textBoxItemMarginTop.TextBox.KeyPress -= new KeyPressEventHandler(textBoxItemMarginTop_KeyPress);
            this.textBoxItemMarginTop.TextBox.LostFocus -= new EventHandler(textBoxItemMarginTop_LostFocus);
            this.textBoxItemMarginLeft.TextBox.KeyPress -= new KeyPressEventHandler(textBoxItemMarginLeft_KeyPress);
            this.textBoxItemMarginLeft.TextBox.LostFocus -= new EventHandler(textBoxItemMarginLeft_LostFocus);
            this.textBoxItemMarginBottom.TextBox.KeyPress -= new KeyPressEventHandler(textBoxItemMarginBottom_KeyPress);
            this.textBoxItemMarginBottom.TextBox.LostFocus -= new EventHandler(textBoxItemMarginBottom_LostFocus);
            this.textBoxItemMarginRight.TextBox.KeyPress -= new KeyPressEventHandler(textBoxItemMarginRight_KeyPress);
            this.textBoxItemMarginRight.TextBox.LostFocus -= new EventHandler(textBoxItemMarginRight_LostFocus);

            // Puts back the print controller held in defaultPrintController, so later printing of
            // this document does not go through the preview controller.
            printDocument.PrintController = defaultPrintController;

            // Clears the shared scene reference once its OnCalcPrintScale handler has been removed
            // above.
            GraphicsSceneContext.SceneToPrint = null;

            base.OnClosing(e);
        }

        #endregion

        /// <summary>
        /// Loads every setting from GraphicsSceneContext into the ribbon controls and requests a
        /// redraw; call it again whenever the context changes outside this form.
        /// </summary>
        public void UpdatePreview()
        {
            // The printer or paper may have changed, so the paper-size list is rebuilt the next
            // time its popup opens.
            updatePaperSizes = true;

            isLandscape = GraphicsSceneContext.PrintOrientation == PrintOrientation.Landscape;

            // margins is built here from the context's margins, and the margin handlers then
            // update both objects side by side.
            margins = new PrintMargins(GraphicsSceneContext.PrintMargins);

            if (GraphicsSceneContext.PrintContent == PrintContent.Scene)
            {
                checkBoxItemContentScene.Checked = true;
                checkBoxItemContentExtents.Checked = false;
                this.comboBoxItemScale.ComboBoxEx.Text = GraphicsSceneContext.PrintScale.ScaleText;
            }
            else if (GraphicsSceneContext.PrintContent == PrintContent.Extents)
            {
                checkBoxItemContentScene.Checked = false;
                checkBoxItemContentExtents.Checked = true;
                // With Extents content in fit-to-page mode the combo box text is left as it is,
                // since the fit handler supplies the computed scale text.
                if (!GraphicsSceneContext.PrintScale.IsScaleToFit)
                {
                    this.comboBoxItemScale.ComboBoxEx.Text = GraphicsSceneContext.PrintScale.ScaleText;
                }
            }

            if (GraphicsSceneContext.PrintScale.IsScaleToFit)
            {
                checkBoxItemScaleFit.Checked = true;
                checkBoxItemScaleScale.Checked = false;
            }
            else
            {
                checkBoxItemScaleFit.Checked = false;
                checkBoxItemScaleScale.Checked = true;
            }

            UpdateMarginControls();

            // Shows the printer name after the localized label text, as "<label>: <printer name>".
            this.labelItemSelectedPrinter.Text = string.Format("{0}: {1}", Properties.Resources.PreviewPrinter, GraphicsSceneContext.CurrentPrinterName);

            InvalidatePreview();
        }

        private void buttonItemZoomIn_Click(object sender, EventArgs e)
        {
            if (usePrintPreview)
            {
                // Each click doubles the zoom factor, for example from 1 to 2; zoom out halves it.
                printPreviewControl.Zoom *= 2.0;
            }
        }

        private void buttonItemZoomExtents_Click(object sender, EventArgs e)
        {
            if (usePrintPreview)
            {
                // Switches the control back to automatic zoom, which fits the page to the view.
                printPreviewControl.AutoZoom = true;
            }
        }

        private void buttonItemZoomOut_Click(object sender, EventArgs e)
        {
            if (usePrintPreview)
            {
                printPreviewControl.Zoom /= 2.0;
            }
        }

        /// <summary>
        /// The print dialog is modal and is disposed by the using block once it closes; the true
        /// flag selects printing, while the paper-size and print-settings buttons pass false.
        /// </summary>
        private void buttonItemPrint_Click(object sender, EventArgs e)
        {
            const bool isPrint = true; 
            using (PrintControl printControl = new PrintControl(null, this, isPrint))
            {
                printControl.ShowDialog(this);
            }
        }

        private void buttonItemMorePaperSizes_Click(object sender, EventArgs e)
        {
            const bool isPrint = false;
            using (PrintControl printControl = new PrintControl(null, this, isPrint))
            {
                printControl.ShowDialog(this);
            }
        }

        /// <summary>
        /// Syncs the two popup items to isLandscape just before the orientation popup is shown, so
        /// exactly one of them is checked.
        /// </summary>
        private void buttonItemPaperOrientation_PopupShowing(object sender, EventArgs e)
        {
            if (usePrintPreview)
            {
                this.buttonItemPaperOrientationPortrait.Checked = !isLandscape;
                this.buttonItemPaperorientationLandscape.Checked = isLandscape;
            }
        }

        /// <summary>
        /// Flips the shared flag and redraws; the check box's own state is not set here.
        /// </summary>
        private void checkBoxItemShowMargins_Click(object sender, EventArgs e)
        {
            GraphicsSceneContext.ShowPrintMargin = !GraphicsSceneContext.ShowPrintMargin;
            InvalidatePreview();
        }

        private void checkBoxItemOutlinePrintableArea_Click(object sender, EventArgs e)
        {
            GraphicsSceneContext.OutlinePrintableArea = !GraphicsSceneContext.OutlinePrintableArea;
            InvalidatePreview();
        }

        /// <summary>
        /// Switching to portrait turns the margins a quarter turn: the new left, top, right and
        /// bottom come from the old bottom, left, top and right. Example: left 10, top 20, right
        /// 30, bottom 40 become left 40, top 10, right 20, bottom 30, and each side is then raised
        /// to CurrentDefaultMargins if lower.
        /// </summary>
        private void buttonItemPaperOrientationPortrait_Click(object sender, EventArgs e)
        {
            if (usePrintPreview)
            {
                if (isLandscape)
                {
                    isLandscape = false;
                    GraphicsSceneContext.PrintOrientation = PrintOrientation.Portrait;

                    bool marginChanged = false;
                    double left = margins.Bottom;
                    double top = margins.Left;
                    double right = margins.Top;
                    double bottom = margins.Right;
                    PrintMargins currentDefaultMargins = GraphicsSceneContext.CurrentDefaultMargins;
                    if (left < currentDefaultMargins.Left)
                    {
                        left = currentDefaultMargins.Left;
                        marginChanged = true;
                    }
                    if (top < currentDefaultMargins.Top)
                    {
                        top = currentDefaultMargins.Top;
                        marginChanged = true;
                    }
                    if (right < currentDefaultMargins.Right)
                    {
                        right = currentDefaultMargins.Right;
                        marginChanged = true;
                    }
                    if (bottom < currentDefaultMargins.Bottom)
                    {
                        bottom = currentDefaultMargins.Bottom;
                        marginChanged = true;
                    }
                    // When at least one side was raised, the rotated and clamped set replaces
                    // margins and is written to the context and its PageSettings before the text
                    // boxes are refreshed.
                    if (marginChanged)
                    {
                        margins = new PrintMargins(left, top, right, bottom);
                        GraphicsSceneContext.PrintMargins = margins;
                        GraphicsSceneContext.PageSettings.Margins = margins.ToPageMargins();
                        UpdateMarginControls();
                    }
                    InvalidatePreview();
                }
            }
        }

        /// <summary>
        /// Switching to landscape turns the margins the other way: the new left, top, right and
        /// bottom come from the old top, right, bottom and left. Example: left 10, top 20, right
        /// 30, bottom 40 become left 20, top 30, right 40, bottom 10, each raised to the default
        /// minimum if lower.
        /// </summary>
        private void buttonItemPaperorientationLandscape_Click(object sender, EventArgs e)
        {
            if (usePrintPreview)
            {
                if (!isLandscape)
                {
                    isLandscape = true;
                    GraphicsSceneContext.PrintOrientation = PrintOrientation.Landscape;

                    bool marginChanged = false;
                    double left = margins.Top;
                    double top = margins.Right;
                    double right = margins.Bottom;
                    double bottom = margins.Left;
                    PrintMargins currentDefaultMargins = GraphicsSceneContext.CurrentDefaultMargins;
                    if (left < currentDefaultMargins.Left)
                    {
                        left = currentDefaultMargins.Left;
                        marginChanged = true;
                    }
                    if (top < currentDefaultMargins.Top)
                    {
                        top = currentDefaultMargins.Top;
                        marginChanged = true;
                    }
                    if (right < currentDefaultMargins.Right)
                    {
                        right = currentDefaultMargins.Right;
                        marginChanged = true;
                    }
                    if (bottom < currentDefaultMargins.Bottom)
                    {
                        bottom = currentDefaultMargins.Bottom;
                        marginChanged = true;
                    }
                    if (marginChanged)
                    {
                        margins = new PrintMargins(left, top, right, bottom);
                        GraphicsSceneContext.PrintMargins = margins;
                        GraphicsSceneContext.PageSettings.Margins = margins.ToPageMargins();
                        UpdateMarginControls();
                    }
                    InvalidatePreview();
                }
            }
        }

        private void buttonItemZoomBoxIn_Click(object sender, EventArgs e)
        {
            // Toggles the preview control's box-zoom mode on and off; no redraw is requested here.
            printPreviewControl.ZoomBoxIn = !printPreviewControl.ZoomBoxIn;
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            // Places the preview panel between the ribbon and the status bar. Example: ribbon
            // height 150, status bar at Y 600 and client width 800 give a panel at (1, 149) sized
            // 798 by 451, reaching down to the status bar's top edge.
            panel1.Location = new Point(1, ribbonControl.Height - 1);
            panel1.Size = new Size(ClientRectangle.Width - 2, statusBar.Location.Y - ribbonControl.Height + 1);
        }
        /// <summary>
        /// Rebuilds the paper-size popup from the printer's paper sizes, one stretched button per
        /// size, each wired to buttonItemPaperSize_Click; a wait cursor is shown while it runs.
        /// </summary>
        private void UpdatePaperSizes()
        {
            using (new SetWaitCursor(false))
            {
                paperSizeItemsContainer.SubItems.Clear();

                int i = 0;
                foreach (PaperSize paperSize in GraphicsSceneContext.PrinterSettings.PaperSizes)
                {
                    ButtonItem item = new ButtonItem();
                    item.ButtonStyle = eButtonStyle.ImageAndText;
                    item.ImagePosition = eImagePosition.Left;
                    item.Stretch = true;
                    item.Text = paperSize.PaperName;
                    item.Click += new EventHandler(buttonItemPaperSize_Click);
                    paperSizeItemsContainer.SubItems.Add(item, i++);

                    // i counts the items already added, so the loop stops after the sixteenth item
                    // (indexes 0 to 15) and further paper sizes are left out of the list.
                    if (i > 15)
                    {
                        break;
                    }
                }
            }
            updatePaperSizes = false;
            // The list is new, so no item is checked yet; -1 keeps the popup handler from
            // unchecking an index of the old list.
            currentPaperIndex = -1;
        }

        private void buttonItemClosePreview_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Rebuilds the list if needed, unchecks the previously checked item, then finds and checks
        /// the item whose text matches the current paper name.
        /// </summary>
        private void buttonItemPaperSize_PopupOpen(object sender, PopupOpenEventArgs e)
        {
            if (updatePaperSizes)
            {
                UpdatePaperSizes();
            }

            if (currentPaperIndex >= 0)
            {
                (paperSizeItemsContainer.SubItems[currentPaperIndex] as ButtonItem).Checked = false;
            }
            currentPaperIndex = 0;
            string name = GraphicsSceneContext.PageSettings.PaperSize.PaperName;
            // A linear search by name; after the loop currentPaperIndex is the matching position,
            // or the item count when no item matches.
            foreach (ButtonItem buttonItem in paperSizeItemsContainer.SubItems)
            {
                if (buttonItem.Text == name)
                {
                    break;
                }

                ++currentPaperIndex;
            }
            // The current paper is missing from the list, for example because it came after the
            // sixteenth entry, so an item for it is appended and becomes the one checked.
            if (currentPaperIndex == paperSizeItemsContainer.SubItems.Count)
            {
                ButtonItem item = new ButtonItem();
                item.ButtonStyle = eButtonStyle.ImageAndText;
                item.ImagePosition = eImagePosition.Left;
                item.Stretch = true;
                item.Text = name;
                item.Click += new EventHandler(buttonItemPaperSize_Click);
                paperSizeItemsContainer.SubItems.Add(item, currentPaperIndex);
            }

            (paperSizeItemsContainer.SubItems[currentPaperIndex] as ButtonItem).Checked = true;
        }

        /// <summary>
        /// Looks up the clicked item's name among the printer's paper sizes and stores the first
        /// match in the context; after a match the margins are raised to CurrentDefaultMargins
        /// where they are smaller.
        /// </summary>
        private void buttonItemPaperSize_Click(object sender, EventArgs e)
        {
            bool found = false;
            string name = (sender as ButtonItem).Text;
            foreach (System.Drawing.Printing.PaperSize paperSize in GraphicsSceneContext.PrinterSettings.PaperSizes)
            {
                if (paperSize.PaperName == name)
                {
                    GraphicsSceneContext.PaperSize = paperSize;
                    found = true;
                    break;
                }
            }
            if (found)
            {
                // found is reused here to record whether any margin was raised; when none was,
                // margins and the context margins are left unchanged.
                found = false;

                double bottomMargin = margins.Bottom;
                double leftMargin = margins.Left;
                double topMargin = margins.Top;
                double rightMargin = margins.Right;
                PrintMargins currentDefaultMargins = GraphicsSceneContext.CurrentDefaultMargins;
                if (bottomMargin < currentDefaultMargins.Bottom)
                {
                    bottomMargin = currentDefaultMargins.Bottom;
                    found = true;
                }
                if (leftMargin < currentDefaultMargins.Left)
                {
                    leftMargin = currentDefaultMargins.Left;
                    found = true;
                }
                if (topMargin < currentDefaultMargins.Top)
                {
                    topMargin = currentDefaultMargins.Top;
                    found = true;
                }
                if (rightMargin < currentDefaultMargins.Right)
                {
                    rightMargin = currentDefaultMargins.Right;
                    found = true;
                }
                if (found)
                {
                    margins = new PrintMargins(leftMargin, topMargin, rightMargin, bottomMargin);
                    GraphicsSceneContext.PrintMargins = margins;
                    GraphicsSceneContext.PageSettings.Margins = margins.ToPageMargins();
                    UpdateMarginControls();
                }
            }
            // A redraw is requested even when no paper size matched the clicked name.
            InvalidatePreview();
        }

        /// <summary>
        /// Only a real change of content mode is acted on; the scene mode always shows the stored
        /// ScaleText in the combo box.
        /// </summary>
        private void checkBoxItemContentScene_Click(object sender, EventArgs e)
        {
            if (GraphicsSceneContext.PrintContent != PrintContent.Scene)
            {
                GraphicsSceneContext.PrintContent = PrintContent.Scene;
                checkBoxItemContentScene.Checked = true;
                checkBoxItemContentExtents.Checked = false;
                this.comboBoxItemScale.ComboBoxEx.Text = GraphicsSceneContext.PrintScale.ScaleText;

                InvalidatePreview();
            }
        }

        private void checkBoxItemContentExtents_Click(object sender, EventArgs e)
        {
            if (GraphicsSceneContext.PrintContent != PrintContent.Extents)
            {
                GraphicsSceneContext.PrintContent = PrintContent.Extents;
                checkBoxItemContentScene.Checked = false;
                checkBoxItemContentExtents.Checked = true;
                // In fit-to-page mode the combo box text is left for the fit handler to fill with
                // the computed scale.
                if (!GraphicsSceneContext.PrintScale.IsScaleToFit)
                {
                    this.comboBoxItemScale.ComboBoxEx.Text = GraphicsSceneContext.PrintScale.ScaleText;
                }

                InvalidatePreview();
            }
        }

        /// <summary>
        /// The two scale check boxes act as a radio pair: this handler and the next one each set
        /// both check states together and only when the mode actually changes.
        /// </summary>
        private void checkBoxItemScaleFit_Click(object sender, EventArgs e)
        {
            if (!GraphicsSceneContext.PrintScale.IsScaleToFit)
            {
                GraphicsSceneContext.PrintScale.IsScaleToFit = true;
                checkBoxItemScaleFit.Checked = true;
                checkBoxItemScaleScale.Checked = false;

                InvalidatePreview();
            }
        }

        private void checkBoxItemScaleScale_Click(object sender, EventArgs e)
        {
            if (GraphicsSceneContext.PrintScale.IsScaleToFit)
            {
                GraphicsSceneContext.PrintScale.IsScaleToFit = false;
                checkBoxItemScaleFit.Checked = false;
                checkBoxItemScaleScale.Checked = true;

                InvalidatePreview();
            }
        }

        private void buttonItemClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Enter commits the typed top margin; focus loss does the same through the next handler.
        /// </summary>
        private void textBoxItemMarginTop_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                OnTextBoxItemMarginTopChanged(sender as TextBox);
            }
        }

        private void textBoxItemMarginTop_LostFocus(object sender, EventArgs e)
        {
            OnTextBoxItemMarginTopChanged(sender as TextBox);
        }

        /// <summary>
        /// Parses the text in the default units and raises it to the default top margin if lower,
        /// for example an entry of 2 with a minimum of 5 is stored as 5. The value is only stored
        /// when CompareMargins reports it differs from the current top.
        /// </summary>
        private void OnTextBoxItemMarginTopChanged(TextBox textBox)
        {
            string text = textBox.Text;
            // An empty box is not parsed; the code below then writes the current margin back into
            // it.
            if (text.Length > 0)
            {
                double value;
                if (Length.Parse(text, Units.Default, out value))
                {
                    PrintMargins currentDefaultMargins = GraphicsSceneContext.CurrentDefaultMargins;
                    if (value < currentDefaultMargins.Top)
                    {
                        value = currentDefaultMargins.Top;
                    }
                    if (MarginsProxy.CompareMargins(value, GraphicsSceneContext.PrintMargins.Top) != 0)
                    {
                        margins.Top = value;
                        GraphicsSceneContext.PrintMargins.Top = value;
                        GraphicsSceneContext.PageSettings.Margins = GraphicsSceneContext.PrintMargins.ToPageMargins();
                        InvalidatePreview();
                    }
                }
            }
            // Runs whether or not the entry was accepted, so empty, unparseable or raised entries
            // are replaced by the margin actually in force.
            double printTopMargin = GraphicsSceneContext.PrintMargins.Top;
            textBox.Text = Length.Format(printTopMargin, Units.Default, false);
        }

        private void textBoxItemMarginLeft_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                OnTextBoxItemMarginLeftChanged(sender as TextBox);
            }
        }

        private void textBoxItemMarginLeft_LostFocus(object sender, EventArgs e)
        {
            OnTextBoxItemMarginLeftChanged(sender as TextBox);
        }

        /// <summary>
        /// Same steps as the top margin, using the left minimum and the left side of PrintMargins.
        /// </summary>
        private void OnTextBoxItemMarginLeftChanged(TextBox textBox)
        {
            string text = textBox.Text;
            if (text.Length > 0)
            {
                double value;
                if (Length.Parse(text, Units.Default, out value))
                {
                    PrintMargins currentDefaultMargins = GraphicsSceneContext.CurrentDefaultMargins;
                    if (value < currentDefaultMargins.Left)
                    {
                        value = currentDefaultMargins.Left;
                    }
                    if (MarginsProxy.CompareMargins(value, GraphicsSceneContext.PrintMargins.Left) != 0)
                    {
                        margins.Left = value;
                        GraphicsSceneContext.PrintMargins.Left = value;
                        GraphicsSceneContext.PageSettings.Margins = GraphicsSceneContext.PrintMargins.ToPageMargins();
                        InvalidatePreview();
                    }
                }
            }
            double printLeftMargin = GraphicsSceneContext.PrintMargins.Left;
            textBox.Text = Length.Format(printLeftMargin, Units.Default, false);
        }

        private void textBoxItemMarginBottom_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                OnTextBoxItemMarginBottomChanged(sender as TextBox);
            }
        }

        private void textBoxItemMarginBottom_LostFocus(object sender, EventArgs e)
        {
            OnTextBoxItemMarginBottomChanged(sender as TextBox);
        }

        /// <summary>
        /// Same steps as the top margin, using the bottom minimum and the bottom side of
        /// PrintMargins.
        /// </summary>
        private void OnTextBoxItemMarginBottomChanged(TextBox textBox)
        {
            string text = textBox.Text;
            if (text.Length > 0)
            {
                double value;
                if (Length.Parse(text, Units.Default, out value))
                {
                    PrintMargins currentDefaultMargins = GraphicsSceneContext.CurrentDefaultMargins;
                    if (value < currentDefaultMargins.Bottom)
                    {
                        value = currentDefaultMargins.Bottom;
                    }
                    if (MarginsProxy.CompareMargins(value, GraphicsSceneContext.PrintMargins.Bottom) != 0)
                    {
                        margins.Bottom = value;
                        GraphicsSceneContext.PrintMargins.Bottom = value;
                        GraphicsSceneContext.PageSettings.Margins = GraphicsSceneContext.PrintMargins.ToPageMargins();
                        InvalidatePreview();
                    }
                }
            }
            double printBottomMargin = GraphicsSceneContext.PrintMargins.Bottom;
            textBox.Text = Length.Format(printBottomMargin, Units.Default, false);
        }

        private void textBoxItemMarginRight_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                OnTextBoxItemMarginRightChanged(sender as TextBox);
            }
        }

        private void textBoxItemMarginRight_LostFocus(object sender, EventArgs e)
        {
            OnTextBoxItemMarginRightChanged(sender as TextBox);
        }

        /// <summary>
        /// Same steps as the top margin, using the right minimum and the right side of
        /// PrintMargins.
        /// </summary>
        private void OnTextBoxItemMarginRightChanged(TextBox textBox)
        {
            string text = textBox.Text;
            if (text.Length > 0)
            {
                double value;
                if (Length.Parse(text, Units.Default, out value))
                {
                    PrintMargins currentDefaultMargins = GraphicsSceneContext.CurrentDefaultMargins;
                    if (value < currentDefaultMargins.Right)
                    {
                        value = currentDefaultMargins.Right;
                    }
                    if (MarginsProxy.CompareMargins(value, GraphicsSceneContext.PrintMargins.Right) != 0)
                    {
                        margins.Right = value;
                        GraphicsSceneContext.PrintMargins.Right = value;
                        GraphicsSceneContext.PageSettings.Margins = GraphicsSceneContext.PrintMargins.ToPageMargins();
                        InvalidatePreview();
                    }
                }
            }
            double printRightMargin = GraphicsSceneContext.PrintMargins.Right;
            textBox.Text = Length.Format(printRightMargin, Units.Default, false);
        }

        /// <summary>
        /// Opens the same dialog as the More Paper Sizes button, with the print flag false.
        /// </summary>
        private void buttonItemPrintSettings_Click(object sender, EventArgs e)
        {
            const bool isPrint = false;
            using (PrintControl printControl = new PrintControl(null, this, isPrint))
            {
                printControl.ShowDialog(this);
            }
        }
    }
}

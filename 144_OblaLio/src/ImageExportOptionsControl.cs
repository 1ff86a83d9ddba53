/*
 * An image-export options panel for the save dialog. It offers scene or drawing-sheet content, a
 * DPI list used for sheet output, a custom pixel size and a transparent-background switch, and it
 * writes each choice straight into user settings. Custom sizes are kept in a static table keyed by
 * window, so export code can call the static GetImageSize without an instance. A stored size
 * counts only while the window's view keeps the size it had when the size was chosen. Windows set
 * to export only the drawing sheet get a size computed from the sheet dimensions and the DPI.
 * Changes are passed on to the parent dialog through TryEnableControl, TryUpdateControlText and
 * TryUpdateComboBox.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace OblaLio
{
    /// <summary>
    /// Control used to display options for exporting images
    /// </summary>
    [ToolboxItem(false)]
    public class ImageExportOptionsControl : BaseFileDialogPanelControl
    {
        SaveFileDialogEx ParentDialog;
        /// <summary>
        /// True only while UpdateDpiCombo selects a row in code, so the selection handler does not
        /// treat that as a user choice and reopen the options for the custom row.
        /// </summary>
        bool ignoreSelectedIndexChanged = false;

        public ImageExportOptionsControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Preset DPI values in ascending order. UpdateDpiCombo relies on this order to insert a
        /// non-preset setting in sorted position.
        /// </summary>
        static float[] dpis = new float[] { 96, 100, 110, 200, 300, 400, 500, 600 };
        /// <summary>
        /// Maps each combo row index to its DPI. The trailing custom row has no entry.
        /// </summary>
        Dictionary<int, float> indexToDpi = new Dictionary<int, float>();
        /// <summary>
        /// Keyed by the extension text left after splitting a filter on '*', for example ".png";
        /// the value says whether transparency may be enabled.
        /// </summary>
        Dictionary<string, bool> transparentBack = new Dictionary<string, bool>();
        int customIndex;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.RadioButton sceneRadioButton;
        private System.Windows.Forms.RadioButton sheetRadioButton;
        private System.Windows.Forms.Label qualityLabel;
        private System.Windows.Forms.ComboBox qualityComboBox;
        private System.Windows.Forms.Label imageSizelabel;
        private System.Windows.Forms.Button imageSizeButton;
        private System.Windows.Forms.CheckBox transparentBackgroundCheckBox;

        /// <summary>
        /// A custom size paired with the view size at the moment it was chosen. currentSize applies
        /// only while the view still has originalSize.
        /// </summary>
        internal class ImageOptions
        {
            internal Size? originalSize;
            internal Size? currentSize;
        }

        /// <summary>
        /// Static, so it is shared by every panel instance and outlives them. The window-closed
        /// handler removes the entry when its window closes.
        /// </summary>
        static Dictionary<OblaLio.UserInterface.IInteractionWindow, ImageOptions> perWindowOptions;

        /// <summary>
        /// Gets the image size if set by the user, otherwise returns the current view size.
        /// This applies to Drawings as well.
        /// </summary>
        public static Size GetImageSize(OblaLio.UserInterface.IInteractionWindow window)
        {
            // A window with stored options uses the custom size only while its view is unchanged.
            // For example, 1920x1080 chosen with an 800x600 view is returned while the view stays
            // 800x600, and once the view becomes 1024x768 the result is 1024x768.
            if (perWindowOptions != null && perWindowOptions.TryGetValue(window, out ImageOptions options))
            {
                // Sheet-only drawings ignore any stored custom size and always get the
                // sheet-derived size.
                if (window is OblaLio.Drawing.DrawingWindow drawingWindow && UserSettings.Default.DrawingExportImageContent == DrawingExportImageContent.DrawingSheetOnly)
                {
                    return GetDrawingImageSize(drawingWindow);
                }

                Size currentWindowSize = ((OblaLio.UserInterface.IHostWindow)window).ActiveView.Size;
                if (options.originalSize != null && options.originalSize == currentWindowSize)
                {
                    // currentSize is always set together with originalSize in
                    // imageSizeButton_Click, so it has a value here.
                    return options.currentSize.Value;
                }

                return currentWindowSize;
            }

            // Windows with no stored options follow the same sheet-only rule, otherwise they use
            // the plain view size.
            if (window is OblaLio.Drawing.DrawingWindow drawing && UserSettings.Default.DrawingExportImageContent == DrawingExportImageContent.DrawingSheetOnly)
            {
                return GetDrawingImageSize(drawing);
            }

            return ((OblaLio.UserInterface.IHostWindow)window).ActiveView.Size;
        }

        /// <summary>
        /// Returns image export format supports transparent background or not
        /// </summary>
        public static bool IsTransparentBackgroundSupported(ImageFormat format)
        {
            return format == ImageFormat.Png || format == ImageFormat.Tiff;
        }

        /// <summary>
        /// Gets the export image background
        /// </summary>
        public static bool GetImageBackground(OblaLio.UserInterface.IInteractionWindow window)
        {
            // The window argument is not used: every window gets the same global setting.
            return UserSettings.Default.SceneAsImageTransparentBackground;
        }

        /// <summary>
        /// Gets the size of a drawing exported as an image
        /// </summary>
        private static Size GetDrawingImageSize(OblaLio.Drawing.DrawingWindow window)
        {
            // The setting is read as dots per inch, and the sheet size is read as metres times
            // 39.3701 inches per metre.
            double quality = UserSettings.Default.DrawingExportImageQuality;
            OblaLio.Drawing.IDrawingSheet sheet = window.Sheet;
            // For example, a 0.210 x 0.297 sheet at 96 DPI gives 793.7 x 1122.5, which round to
            // 794 x 1123.
            double width = sheet.Width * 39.3701 * quality;
            double height = sheet.Height * 39.3701 * quality;
            return new Size((int)(width + 0.5), (int)(height + 0.5)); // add 0.5 to round off to the nearest int
        }

        /// <summary>
        /// Updates the transparent background check box per file type
        /// </summary>
        void FilterChanged(string filter)
        {
            // A filter like "*.png" splits to [".png"] and is looked up. A multi-pattern filter
            // like "*.png;*.bmp" gives two parts, and an unknown extension finds no entry; both
            // leave the check box as it was.
            string[] extensions = filter.Split(new char[] { '*' }, StringSplitOptions.RemoveEmptyEntries);
            if (extensions.Length == 1 && transparentBack.TryGetValue(extensions[0], out bool enableTransparent))
            {
                transparentBackgroundCheckBox.Enabled = enableTransparent;
            }
        }

        /// <summary>
        /// On closing a window, remove any associated image options
        /// </summary>
        private static void ApplicationForm_DocumentWindowClosed(object sender, DocumentWindowEventArgs e)
        {
            // Does nothing when no window has ever stored options and the table is still null.
            perWindowOptions?.Remove(e.Window);
        }

        /// <summary>
        /// Updated the transparent background user setting
        /// </summary>
        void TransparentBackgroundCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Writes only on a real change, so setting the box to the value already stored does
            // not touch the settings.
            if (UserSettings.Default.SceneAsImageTransparentBackground != transparentBackgroundCheckBox.Checked)
                UserSettings.Default.SceneAsImageTransparentBackground = transparentBackgroundCheckBox.Checked;
        }

        /// <summary>
        /// Switching modes fires both radio handlers, and only the newly checked one acts. Scene
        /// mode turns the DPI list off and the size button on, and the parent dialog is told of
        /// both states.
        /// </summary>
        private void sceneRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (sceneRadioButton.Checked)
            {
                qualityComboBox.Enabled = false;
                imageSizeButton.Enabled = true;
                ParentDialog.TryEnableControl(qualityComboBox, qualityComboBox.Enabled);
                ParentDialog.TryEnableControl(imageSizeButton, imageSizeButton.Enabled);
                UserSettings.Default.DrawingExportImageContent = DrawingExportImageContent.Scene;
                UpdateImageSizeButtonText(true); // update the parent since the parent dialog will not know about the change
            }
        }

        /// <summary>
        /// Sheet mode is the reverse of scene mode: the DPI list is on and the size button off,
        /// since GetImageSize then computes the size from the sheet.
        /// </summary>
        private void sheetRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (sheetRadioButton.Checked)
            {
                qualityComboBox.Enabled = true;
                imageSizeButton.Enabled = false;
                ParentDialog.TryEnableControl(qualityComboBox, qualityComboBox.Enabled);
                ParentDialog.TryEnableControl(imageSizeButton, imageSizeButton.Enabled);
                UserSettings.Default.DrawingExportImageContent = DrawingExportImageContent.DrawingSheetOnly;
                UpdateImageSizeButtonText(true); // update the parent since the parent dialog will not know about the change
            }
        }

        /// <summary>
        /// Rebuilds the DPI rows in ascending order with the current setting included, then a
        /// trailing custom row. For example, a setting of 250 gives 96, 100, 110, 200, 250, 300 ...
        /// 600, Custom; a setting of 700 comes after 600; a setting of 300 adds no extra row.
        /// </summary>
        private void UpdateDpiCombo()
        {
            qualityComboBox.Items.Clear();
            indexToDpi.Clear();
            // isInserted stays true only when the setting is not a preset, which means it still
            // has to be inserted.
            bool isInserted = true;
            float dpi = UserSettings.Default.DrawingExportImageQuality;

            foreach (float item in dpis)
            {
                if (item == dpi)
                {
                    isInserted = false;
                    break;
                }
            }

            foreach (float item in dpis)
            {
                if (dpi < item && isInserted)
                {
                    int custom = qualityComboBox.Items.Add(string.Format("{0:F2}", dpi));
                    indexToDpi[custom] = dpi;
                    isInserted = false;
                }
                int index = qualityComboBox.Items.Add(string.Format("{0:F2}", item));
                indexToDpi[index] = item;
            }

            if (isInserted)
            {
                // Add custom
                int index = qualityComboBox.Items.Add(string.Format("{0:F2}", dpi));
                indexToDpi[index] = dpi;
            }

            customIndex = qualityComboBox.Items.Add(Properties.Resources.Pdf2DShadedQualityCustom);

            // The row is chosen by its "F2" text, which matches the row added for the setting, and
            // the handler is suppressed while this happens.
            ignoreSelectedIndexChanged = true;
            qualityComboBox.SelectedItem = string.Format("{0:F2}", dpi);
            ignoreSelectedIndexChanged = false;
        }

        /// <summary>
        /// Updates the Image Size button text and the associated paren button text
        /// </summary>
        private void UpdateImageSizeButtonText(bool updateParent)
        {
            // Always uses the active window, not a window passed in.
            Size imageSize = GetImageSize(OblaLio.UserInterface.InteractionWindow.ActiveWindow);
            imageSizeButton.Text = string.Format("{0} x {1} ...", imageSize.Width, imageSize.Height);
            if (updateParent)
                ParentDialog.TryUpdateControlText(imageSizeButton, imageSizeButton.Text);
        }

        private void SettingsChanged(object sender, PropertyChangedEventArgs e)
        {

        }

        private void qualityComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!ignoreSelectedIndexChanged)
            {
                // only attempt to update the parent if custom was selected
                bool updateParent = false;
                // Choosing the custom row runs the ShowFileOptions command and then rebuilds the
                // list, which reselects the row of the current setting. The lookup below then
                // finds a DPI, and the parent combo is resynced.
                if (qualityComboBox.SelectedIndex == customIndex)
                {
                    OblaLio.UICommands.UICommandManager.Instance.ExecuteUICommand("ShowFileOptions");
                    UpdateDpiCombo();
                    updateParent = true;
                }

                // An index with no entry leaves dpi at 0, and that 0 is stored.
                indexToDpi.TryGetValue(qualityComboBox.SelectedIndex, out float dpi);
                UserSettings.Default.DrawingExportImageQuality = dpi;

                if (updateParent)
                    ParentDialog.TryUpdateComboBox(qualityComboBox);
                UpdateImageSizeButtonText(true); // update the parent since the parent dialog will not know about the change
            }
        }

        private void imageSizeButton_Click(object sender, EventArgs e)
        {
            OblaLio.UserInterface.IInteractionWindow window = OblaLio.UserInterface.InteractionWindow.ActiveWindow;
            // The form gets the size in effect now and the live view size.
            ExportImageSizeForm imageSizeForm = new ExportImageSizeForm(GetImageSize(window), ((OblaLio.UserInterface.IHostWindow)window).ActiveView.Size);
            if (imageSizeForm.ShowDialog(Application.Instance.ApplicationForm) == DialogResult.OK)
            {
                if (!perWindowOptions.TryGetValue(window, out ImageOptions options))
                {
                    perWindowOptions.Add(window, options = new ImageOptions());
                }

                // Recording the view size ties the custom size to it; GetImageSize drops the
                // custom size once the view is resized.
                options.originalSize = ((OblaLio.UserInterface.IHostWindow)window).ActiveView.Size;
                options.currentSize = imageSizeForm.ImageSize;

                UpdateImageSizeButtonText(true); // update the parent since the parent dialog will not know about the change
            }
        }

        /// <summary>
        /// A new delegate for the same instance method compares equal to the one subscribed, so
        /// this removal detaches it.
        /// </summary>
        private void UnhookFilterChanged(object sender, EventArgs e)
        {
            ((BaseFileDialogEx)ParentDialog).FilterChanged -= new BaseFileDialogEx.FilterChangedHandler(FilterChanged);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImageExportOptionsControl));
            this.qualityComboBox = new System.Windows.Forms.ComboBox();
            this.qualityLabel = new System.Windows.Forms.Label();
            this.imageSizelabel = new System.Windows.Forms.Label();
            this.imageSizeButton = new System.Windows.Forms.Button();
            this.sceneRadioButton = new System.Windows.Forms.RadioButton();
            this.sheetRadioButton = new System.Windows.Forms.RadioButton();
            this.transparentBackgroundCheckBox = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // qualityComboBox
            // 
            this.qualityComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.qualityComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.qualityComboBox, "qualityComboBox");
            this.qualityComboBox.Name = "qualityComboBox";
            // 
            // qualityLabel
            // 
            resources.ApplyResources(this.qualityLabel, "qualityLabel");
            this.qualityLabel.Name = "qualityLabel";
            // 
            // imageSizelabel
            // 
            resources.ApplyResources(this.imageSizelabel, "imageSizelabel");
            this.imageSizelabel.Name = "imageSizelabel";
            // 
            // imageSizeButton
            // 
            resources.ApplyResources(this.imageSizeButton, "imageSizeButton");
            this.imageSizeButton.Name = "imageSizeButton";
            this.imageSizeButton.UseVisualStyleBackColor = true;
            // 
            // sceneRadioButton
            // 
            resources.ApplyResources(this.sceneRadioButton, "sceneRadioButton");
            this.sceneRadioButton.Name = "sceneRadioButton";
            this.sceneRadioButton.TabStop = true;
            this.sceneRadioButton.UseVisualStyleBackColor = true;
            // 
            // sheetRadioButton
            // 
            resources.ApplyResources(this.sheetRadioButton, "sheetRadioButton");
            this.sheetRadioButton.Name = "sheetRadioButton";
            this.sheetRadioButton.TabStop = true;
            this.sheetRadioButton.UseVisualStyleBackColor = true;
            // 
            // transparentBackgroundCheckBox
            // 
            resources.ApplyResources(this.transparentBackgroundCheckBox, "transparentBackgroundCheckBox");
            this.transparentBackgroundCheckBox.Name = "transparentBackgroundCheckBox";
            this.transparentBackgroundCheckBox.UseVisualStyleBackColor = true;
            // 
            // ImageExportOptionsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.transparentBackgroundCheckBox);
            this.Controls.Add(this.sceneRadioButton);
            this.Controls.Add(this.sheetRadioButton);
            this.Controls.Add(this.qualityLabel);
            this.Controls.Add(this.qualityComboBox);
            this.Controls.Add(this.imageSizelabel);
            this.Controls.Add(this.imageSizeButton);
            this.Name = "ImageExportOptionsControl";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

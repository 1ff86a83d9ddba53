/*
 * Lets the user pick the default sheet for new drawings: either a format file (one listed from the
 * standard set or one browsed to), or no format with a standard size and orientation or a custom
 * width and height. The settings are edited on a clone held in currentSheetSettings, and only
 * ValidateChanges and SaveChanges carry them back to UserSettings. Event handlers write each user
 * change into that clone and call UpdateControlsFromDrawingSizeSettings, which pushes the clone
 * back into every control. The inUpdate flag stops that refresh from feeding its own control
 * changes back into the settings. Enabled states come from data bindings on the four Enabler
 * properties.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using OblaLio.Collections;
using OblaLio.Commands;
using OblaLio.Drawing;
using OblaLio.Journal;
using OblaLio.Numeric;
using OblaLio.UserInterface;
using OblaLio.Properties;
using System.Drawing;
using System.IO;

namespace OblaLio
{
    internal partial class DefaultSheetOptionsControl : BaseOptionsPanelControl
    {
        public DefaultSheetOptionsControl()
        {
            // The guard flag must exist before InitializeComponent, because handlers and
            // UpdateControlsFromDrawingSizeSettings read it.
            inUpdate = new Flag();
            InitializeComponent();
        }

        #region Private Members
        /// <summary>
        /// Records which groups of format images are currently inserted in standardFormatListBox.
        /// StandardAndCustom equals Standard | Custom (1 | 2 = 3).
        /// </summary>
        [Flags]
        enum FormatImagesShown
        {
            None = 0,
            Standard = 1,
            Custom = 1 << 1,
            StandardAndCustom = 3
        }

        /// <summary>
        /// Set while UpdateControlsFromDrawingSizeSettings runs. Handlers test it so that control
        /// changes made by the refresh are not written back into CurrentSheetSettings and do not
        /// start a nested refresh.
        /// </summary>
        private Flag inUpdate;

        /// <summary>
        /// Set after the first OnLoad, so handlers and bindings are attached only once.
        /// </summary>
        private bool defaultDrawingSizeControlsInitialized;
        #endregion
        #region Private Methods

        /// <summary>
        /// Units of the active interaction window, looked up on each access, so custom sizes are
        /// shown and parsed in whatever units are active at that moment.
        /// </summary>
        private IUnits Units
        {
            get { return SetUnitsCommand.GetUnits(InteractionWindow.ActiveWindow); }
        }

        /// <summary>
        /// Source of the height text box binding; reads and writes go through
        /// DetailingOptionsControl's length helpers in the current Units.
        /// </summary>
        public string CustomPaperSizeHeight
        {
            get
            {
                return DetailingOptionsControl.GetGenericLengthDetailProperty("Height", CurrentSheetSettings, Units);
            }
            set
            {
                // Typed values are dropped unless the sheet is custom, so a standard size cannot
                // be edited through the text box.
                if (CurrentSheetSettings.IsCustom)
                    DetailingOptionsControl.SetGenericLengthDetailProperty("Height", value, CurrentSheetSettings, Units);
            }
        }

        public string CustomPaperSizeWidth
        {
            get
            {
                return DetailingOptionsControl.GetGenericLengthDetailProperty("Width", CurrentSheetSettings, Units);
            }
            set
            {
                // Same rule as the height setter: the width is written only for custom sheets.
                if (CurrentSheetSettings.IsCustom)
                    DetailingOptionsControl.SetGenericLengthDetailProperty("Width", value, CurrentSheetSettings, Units);
            }
        }

        private Binding sheetWidthBinding;
        /// <summary>
        /// Created lazily and then reused, so the Binding attached to the text box is the same
        /// object whose update modes UpdateCustomSizeValues changes.
        /// </summary>
        private Binding SheetWidthBinding
        {
            get
            {
                if (sheetWidthBinding == null)
                    sheetWidthBinding = new Binding("Text", this, "CustomPaperSizeWidth");
                return sheetWidthBinding;
            }
        }

        private Binding sheetHeightBinding;
        private Binding SheetHeightBinding
        {
            get
            {
                if (sheetHeightBinding == null)
                    sheetHeightBinding = new Binding("Text", this, "CustomPaperSizeHeight");
                return sheetHeightBinding;
            }
        }

        private void DefaultSheetOptionsControl_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs on every load. Handlers, bindings and initial values are set up only on the first
        /// run, but layout and control disabling are redone each time.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // The OnLoad() event handler is not only called when the dialog is first
            // loaded, but also whenever the control is added to another panel (and thus
            // includes creating it.) So some actions need to be performed each time,
            // and some only the first time (which is what the base method does.)
            base.OnLoad(e);

            if (DesignMode)
                return;

            // Adding the same bindings a second time would throw or duplicate them, so this block
            // is gated by the flag.
            if (!defaultDrawingSizeControlsInitialized)
            {
                defaultDrawingSizeControlsInitialized = true;
                // Must run before the size bindings are added, because it creates
                // currentSheetSettings, which the bound properties read.
                InitializeDefaultDrawingSizeControls();

                // Set databinding here, since it does not like it when it's loaded
                // more than once.
                customPaperHeightTextBox.DataBindings.Add(SheetHeightBinding);

                customPaperWidthTextBox.DataBindings.Add(SheetWidthBinding);
            }

            // Position Height and Width labels and textboxes
            FormHelper.PositionControlToRight(label28, customPaperWidthTextBox, 10);
            // Chains the row left to right: the width box sits after label28, label29 after the
            // width box, and the height box after label29, each 10 pixels apart.
            FormHelper.PositionControlToRight(customPaperWidthTextBox, label29, 10);
            FormHelper.PositionControlToRight(label29, customPaperHeightTextBox, 10);

            DisableControlsIfNecessary();
        }

        /// <summary>
        /// Saves the changes from the control and all child controls.
        /// </summary>
        /// <returns>True if it saved completely, false if needed to stay visible.</returns>
        public override bool SaveChanges()
        {
            // save the default sheet settings.
            SaveDefaultSheetChanges();

            // The default sheet values are stored first, then the base class saves the rest and
            // decides whether the panel may close.
            return base.SaveChanges();
        }

        #endregion

        #region Drawing Settings
        private DefaultFormatSetting currentSheetSettings;
        private DefaultFormatSetting CurrentSheetSettings
        {
            get { return currentSheetSettings; }
        }

        /// <summary>
        /// Reflects the checkbox directly, so the checked state is the value that gets saved.
        /// </summary>
        private bool CurrentShowOblaLioDefaultFormatsInTheUserInterface
        {
            get { return showSystemFormatsInUserInterfaceCheckButton.Checked; }
            set
            {
                // Assigning only on a real change avoids raising CheckedChanged, and with it a
                // list reload, for a no-op.
                if (showSystemFormatsInUserInterfaceCheckButton.Checked != value)
                    showSystemFormatsInUserInterfaceCheckButton.Checked = value;
            }
        }

        /// <summary>
        /// Works on a clone so edits made in the panel do not reach UserSettings until
        /// SaveDefaultSheetChanges. With a null argument the field stays as it was.
        /// </summary>
        private void InitializeCurrentSheetSettings(DefaultFormatSetting sheetSettings)
        {
            if (sheetSettings != null)
                currentSheetSettings = sheetSettings.Clone();
        }

        #region Enablers

        /// <summary>
        /// Bound to Enabled of the format list, browse button, name box and preview: enabled unless
        /// "no format" is checked.
        /// </summary>
        public bool FormatChoiceControlsEnabled
        {
            get { return noFormatRadioButton.Checked == false; }
        }

        public bool StandardSizeControlsEnabled
        {
            get { return standardSizeRadioButton.Checked; }
        }

        public bool CustomSizeControlsEnabled
        {
            get { return customSizeRadioButton.Checked; }
        }

        /// <summary>
        /// Bound to Enabled of the size group, so size choices are editable only when no format
        /// file is used.
        /// </summary>
        public bool NoFormatChoiceControlsEnabled
        {
            get { return noFormatRadioButton.Checked; }
        }

        #endregion // Enablers

        #endregion // Drawing Settings

        #region Default Drawing Size

        /// <summary>
        /// Order matters here. Settings are cloned first because everything below reads them. The
        /// list-index map is created before ReloadStandardFormatImages fills it. The checkbox value
        /// is set before its CheckedChanged handler is attached, so that assignment does not
        /// trigger a second reload. The final refresh needs both size dictionaries.
        /// </summary>
        private void InitializeDefaultDrawingSizeControls()
        {
            InitializeCurrentSheetSettings(UserSettings.Default.DefaultFormatSetting);

            standardFormatListBox.SelectedValueChanged += new EventHandler(standardFormatListBox_SelectedValueChanged);
            useFormatRadioButton.CheckedChanged += new EventHandler(useFormatRadioButton_CheckedChanged);
            noFormatRadioButton.CheckedChanged += new EventHandler(noFormatButton_CheckedChanged);
            standardSizeRadioButton.CheckedChanged += new EventHandler(standardSizeRadioButton_CheckedChanged);
            customSizeRadioButton.CheckedChanged += new EventHandler(customSizeRadioButton_CheckedChanged);
            formatSizeComboBox.SelectedIndexChanged += new EventHandler(formatSizeComboBox_SelectedIndexChanged);
            formatOrientationComboBox.SelectedIndexChanged += new EventHandler(formatOrientationComboBox_SelectedIndexChanged);
            browseButton.Click += new EventHandler(browseButton_Click);

            // Each binding reads the Enabler property by name;
            // FormHelper.UpdateControlsFromBindings(Controls, "Enabled") re-reads them after a
            // radio button changes.
            standardFormatListBox.DataBindings.Add("Enabled", this, "FormatChoiceControlsEnabled");
            browseButton.DataBindings.Add("Enabled", this, "FormatChoiceControlsEnabled");
            formatNameBox.DataBindings.Add("Enabled", this, "FormatChoiceControlsEnabled");
            previewPictureBox.DataBindings.Add("Enabled", this, "FormatChoiceControlsEnabled");
            previewGroupBox.DataBindings.Add("Enabled", this, "FormatChoiceControlsEnabled");

            sizeGroupBox.DataBindings.Add("Enabled", this, "NoFormatChoiceControlsEnabled");
            formatSizeComboBox.DataBindings.Add("Enabled", this, "StandardSizeControlsEnabled");
            formatOrientationComboBox.DataBindings.Add("Enabled", this, "StandardSizeControlsEnabled");
            customPaperWidthTextBox.DataBindings.Add("Enabled", this, "CustomSizeControlsEnabled");
            customPaperHeightTextBox.DataBindings.Add("Enabled", this, "CustomSizeControlsEnabled");

            // Fills the orientation combo once with display names in StandardOrientations order;
            // later code finds entries by name with Items.IndexOf.
            foreach (StandardSheetOrientation orientation in DrawingSheetSizeTable.StandardOrientations)
                formatOrientationComboBox.Items.Add(DrawingSheetSizeTable.OrientationsToNames[orientation]);

            //indexes: item index in standardFormat listBox to value pair of indexes of (standard) sheet images
            //each item index in the standardFormat listBox can match is 0 or multiple sheet images
            selectedItemToStandardFormatImage = new List<int>();

            CurrentShowOblaLioDefaultFormatsInTheUserInterface = UserSettings.Default.ShowOblaLioDefaultFormatsInTheUserInterface;
            ReloadStandardFormatImages();

            showSystemFormatsInUserInterfaceCheckButton.CheckedChanged += new EventHandler(showSystemFormatsInUserInterfaceCheckButton_CheckedChanged);

            Disposed += new EventHandler(DetailingOptionsControl_Disposed);

            // Kept if already set, otherwise taken from DrawingSheetSizeTable; these map a
            // width/height pair to a size label and a label back to its pair.
            if (sizesToLabelsDictionary == null)
                sizesToLabelsDictionary = DrawingSheetSizeTable.SizesToLabelsDictionary;

            if (labelsToSizesDictionary == null)
                labelsToSizesDictionary = DrawingSheetSizeTable.LabelsToSizesDictionary;

            UpdateControlsFromDrawingSizeSettings();
        }

        /// <summary>
        /// Showing or hiding the standard formats changes the list contents, so the selection and
        /// preview are refreshed afterwards.
        /// </summary>
        void showSystemFormatsInUserInterfaceCheckButton_CheckedChanged(object sender, EventArgs e)
        {
            ReloadStandardFormatImages();
            UpdateControlsFromDrawingSizeSettings();
        }

        /// <summary>
        /// Adds or removes the standard format entries at the top of standardFormatListBox. Entries
        /// are added only when they are absent and removed only when present, so repeated calls
        /// with the same checkbox state change nothing.
        /// </summary>
        private void ReloadStandardFormatImages()
        {
            if (CurrentShowOblaLioDefaultFormatsInTheUserInterface == true)
            {
                if ((formatListBoxFormatImagesShown & FormatImagesShown.Standard)
                    == FormatImagesShown.None)
                {
                    // Each entry is inserted just after the previous one, so the standard formats
                    // keep their sorted order at the top of the list, ahead of any existing items.
                    int indexOfLasAddedImage = 0;
                    int index = 0;
                    int standardFormatImagesCount = this.StandardFormatImages.Count;
                    for (; index < standardFormatImagesCount; index++)
                    {
                        DrawingSheetImage currentImage = StandardFormatImages[index];
                        if (currentImage == null)
                            continue;
                        // Only the first sheet of each file gets an entry. With images [a.fmt
                        // sheet 0, a.fmt sheet 1, b.fmt sheet 0], the list gets "a.fmt" and
                        // "b.fmt" and the map becomes [0, 2].
                        if (currentImage.SheetIndex > 0)
                            continue;
                        string imageName = System.IO.Path.GetFileName(currentImage.FullFileName);
                        standardFormatListBox.Items.Insert(indexOfLasAddedImage, imageName);

                        // Maps list position to index in StandardFormatImages; skipped null and
                        // later-sheet images make the two differ.
                        selectedItemToStandardFormatImage.Add(index);

                        indexOfLasAddedImage++;
                    }
                    formatListBoxFormatImagesShown |= FormatImagesShown.Standard;
                }
            }
            else
            {
                if ((formatListBoxFormatImagesShown & FormatImagesShown.Standard)
                    == FormatImagesShown.Standard)
                {
                    // The standard entries occupy list positions 0 to Count - 1, so removing those
                    // positions from the top down clears exactly them. Going backwards keeps the
                    // remaining indexes valid.
                    for (int index = selectedItemToStandardFormatImage.Count - 1;
                        index >= 0;
                        index--)
                    {
                        standardFormatListBox.Items.RemoveAt(index);
                    }
                    formatListBoxFormatImagesShown &= ~FormatImagesShown.Standard;
                    selectedItemToStandardFormatImage.Clear();
                }
            }
        }

        /// <summary>
        /// Keeps the two format radio buttons opposite to each other, re-evaluates the Enabled
        /// bindings, then stores the choice unless the change came from a refresh.
        /// </summary>
        void useFormatRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            bool checkedState = useFormatRadioButton.Checked;
            // Assigning the other button raises its handler, which finds the states already
            // opposite and does not assign back.
            if (noFormatRadioButton.Checked == checkedState)
                noFormatRadioButton.Checked = !checkedState;
            FormHelper.UpdateControlsFromBindings(Controls, "Enabled");
            if (!inUpdate)
            {
                CurrentSheetSettings.UseFormat = useFormatRadioButton.Checked;
                UpdateControlsFromDrawingSizeSettings();
            }
        }

        /// <summary>
        /// Mirror of useFormatRadioButton_CheckedChanged; UseFormat is always taken from
        /// useFormatRadioButton, which the sync line has already set.
        /// </summary>
        void noFormatButton_CheckedChanged(object sender, EventArgs e)
        {
            bool checkedState = noFormatRadioButton.Checked;
            if (useFormatRadioButton.Checked == checkedState)
                useFormatRadioButton.Checked = !checkedState;
            FormHelper.UpdateControlsFromBindings(Controls, "Enabled");
            if (!inUpdate)
            {
                CurrentSheetSettings.UseFormat = useFormatRadioButton.Checked;
                UpdateControlsFromDrawingSizeSettings();
            }
        }

        private void customSizeRadioButton_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Pushes pending control values into their data sources through all bindings except the
        /// width and height ones. Those two are switched to Never in both directions during the
        /// push and then restored to their previous modes.
        /// </summary>
        bool UpdateCustomSizeValues()
        {
            DataSourceUpdateMode previousSheetWidthbindingDataSourceUpdateMode =
                SheetWidthBinding.DataSourceUpdateMode;
            DataSourceUpdateMode previousSheetHeightbindingDataSourceUpdateMode =
                SheetHeightBinding.DataSourceUpdateMode;

            ControlUpdateMode previousSheetWidthbindingControlUpdateMode =
                SheetWidthBinding.ControlUpdateMode;
            ControlUpdateMode previousSheetHeightbindingControlUpdateMode =
                SheetHeightBinding.ControlUpdateMode;

            SheetWidthBinding.DataSourceUpdateMode = DataSourceUpdateMode.Never;
            SheetHeightBinding.DataSourceUpdateMode = DataSourceUpdateMode.Never;

            SheetWidthBinding.ControlUpdateMode = ControlUpdateMode.Never;
            SheetHeightBinding.ControlUpdateMode = ControlUpdateMode.Never;

            FormHelper.UpdateControlBindings(Controls);

            SheetWidthBinding.DataSourceUpdateMode = previousSheetWidthbindingDataSourceUpdateMode;
            SheetHeightBinding.DataSourceUpdateMode = previousSheetHeightbindingDataSourceUpdateMode;

            SheetWidthBinding.ControlUpdateMode = previousSheetWidthbindingControlUpdateMode;
            SheetHeightBinding.ControlUpdateMode = previousSheetHeightbindingControlUpdateMode;

            return true;
        }

        /// <summary>
        /// Switching between standard and custom size sets IsCustom. When changing to standard with
        /// a width/height pair that has no label, the size is reset to the default so the size
        /// combo is not left blank.
        /// </summary>
        void standardSizeRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            bool checkedState = standardSizeRadioButton.Checked;
            FormHelper.UpdateControlsFromBindings(Controls, "Enabled");
            if (!inUpdate)
            {
                CurrentSheetSettings.IsCustom = !checkedState;
                //if the values were custom the formatSizeComboBox will shows an empty value
                //In this case set the default size 
                string labelValue;
                if (checkedState == true &&
                    !sizesToLabelsDictionary.TryGetValue(
                        CurrentSheetSettings.Width, CurrentSheetSettings.Height, out labelValue))
                    CurrentSheetSettings.SetSizeToDefault();
                UpdateControlsFromDrawingSizeSettings();
            }
        }

        /// <summary>
        /// A cancelled or empty dialog result changes nothing. Otherwise the chosen file becomes
        /// the format, and the refresh loads its preview and sheet size.
        /// </summary>
        void browseButton_Click(object sender, EventArgs e)
        {
            string fileName = FileHelper.GetOpenFileNameFromUser(
                delegate(OpenFileDialogEx dialog)
                {
                    dialog.Title = OblaLio.Properties.Resources.BrowseForFormat;
                });
            if (String.IsNullOrEmpty(fileName))
                return;
            CurrentSheetSettings.UseFormat = true;
            CurrentSheetSettings.FullFormatName = fileName;
            UpdateControlsFromDrawingSizeSettings();
        }

        /// <summary>
        /// Changing orientation only swaps width and height. For example, with a 297 by 210 sheet
        /// and an orientation that differs from GetOrientation(297, 210), the sheet becomes 210 by
        /// 297. Changes are ignored while refreshing, while a format file decides the size, or when
        /// nothing is selected.
        /// </summary>
        void formatOrientationComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (inUpdate) return;
            if (CurrentSheetSettings.UseFormat == true) return;

            if (formatOrientationComboBox.SelectedIndex < 0) return;
            try
            {
                string currentINvariantString = formatOrientationComboBox.SelectedItem.ToString();
                // A display name missing from NamesToOrientations throws; the catch below leaves
                // the settings unchanged.
                StandardSheetOrientation parsedOrientation =
                    DrawingSheetSizeTable.NamesToOrientations[currentINvariantString];
                if (DrawingSheetSizeTable.GetOrientation(CurrentSheetSettings.Width, CurrentSheetSettings.Height)
                    != parsedOrientation)
                {
                    double swapSize = CurrentSheetSettings.Width;
                    CurrentSheetSettings.Width = CurrentSheetSettings.Height;
                    CurrentSheetSettings.Height = swapSize;
                }
                UpdateControlsFromDrawingSizeSettings();
            }

            catch (Exception)
            {
                //Just keep going.
            }
            UpdateControlsFromDrawingSizeSettings();
        }

        /// <summary>
        /// Looks up the chosen label's width/height pair and stores it; the refresh then reselects
        /// the matching entries.
        /// </summary>
        void formatSizeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (inUpdate) return;
            if (CurrentSheetSettings.UseFormat == true) return;

            if (formatSizeComboBox.SelectedIndex < 0) return;
            try
            {
                string currentInvariantString = formatSizeComboBox.SelectedItem.ToString();
                Pair<double, double> parsed = labelsToSizesDictionary[currentInvariantString];
                CurrentSheetSettings.Width = parsed.First;
                CurrentSheetSettings.Height = parsed.Second;

                UpdateControlsFromDrawingSizeSettings();
            }

            catch (Exception)
            {
                //Just keep going.
            }
        }

        private IList<DrawingSheetImage> standardFormatImages;

        /// <summary>
        /// Loaded lazily, on first use, as the sorted set of standard format images; the list is
        /// kept until the control is disposed.
        /// </summary>
        private IList<DrawingSheetImage> StandardFormatImages
        {
            get
            {
                if (standardFormatImages == null)
                    standardFormatImages = DrawingSheetImage.FindAllSorted();
                return standardFormatImages;
            }
        }

        /// <summary>
        /// Images loaded from a browsed format file that is not among the standard images; replaced
        /// when another such file is previewed and disposed with the control.
        /// </summary>
        private IList<DrawingSheetImage> customFormatImages;
        /// <summary>
        /// Name of the format file whose thumbnail is currently in the preview. A match skips
        /// reloading and reassigning the image.
        /// </summary>
        private string formatImageInPreviewPanel;

        private FormatImagesShown formatListBoxFormatImagesShown = FormatImagesShown.None;
        List<int> selectedItemToStandardFormatImage;

        /// <summary>
        /// Orientation for which formatSizeComboBox was last filled; null until the first fill.
        /// </summary>
        StandardSheetOrientation? prevOrient;
        private IDoubleKeyDictionary<double, string> sizesToLabelsDictionary;
        private IDictionary<string, Pair<double, double>> labelsToSizesDictionary;

        /// <summary>
        /// Returns the list position (not the image index) of the listed standard format matching
        /// fileName, or -1. It returns -1 when the standard formats are hidden, because the map is
        /// then empty.
        /// </summary>
        private int FindStandardFormatSelectedImageIndex(string fileName)
        {
            for (int i = 0; i < selectedItemToStandardFormatImage.Count; i++)
            {
                if (StandardFormatImages[selectedItemToStandardFormatImage[i]]!= null &&
                    StandardFormatImages[selectedItemToStandardFormatImage[i]].SameFileAs(fileName))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Searches every standard image, including later sheets and files not shown in the list,
        /// and returns the first one matching the file.
        /// </summary>
        private DrawingSheetImage FindStandardFormatSelectedImage(string fileName)
        {
            foreach (DrawingSheetImage image in StandardFormatImages)
            {
                if (image == null) continue;
                if (image.SameFileAs(fileName))
                    return image;
            }
            return null;
        }

        /// <summary>
        /// Copies CurrentSheetSettings into all controls. The flag is set for the whole block, so
        /// handlers raised by the assignments below do not write back or recurse. When a format is
        /// used, the preview and the sheet size come from one of three sources: a listed standard
        /// format, an unlisted standard image, or a file loaded from disk.
        /// </summary>
        private void UpdateControlsFromDrawingSizeSettings()
        {
            if (inUpdate)
                return;

            using (new SetFlag(inUpdate, true, true))
            {
                useFormatRadioButton.Checked = CurrentSheetSettings.UseFormat;
                noFormatRadioButton.Checked = !CurrentSheetSettings.UseFormat;
                standardSizeRadioButton.Checked = !CurrentSheetSettings.IsCustom;
                customSizeRadioButton.Checked = CurrentSheetSettings.IsCustom;
                StandardSheetOrientation currentOrientation = DrawingSheetSizeTable.GetOrientation(
                    CurrentSheetSettings.Width, CurrentSheetSettings.Height);
                if (CurrentSheetSettings.UseFormat == true)
                {
                    int standardFormatSelectedIndex =
                        FindStandardFormatSelectedImageIndex(CurrentSheetSettings.FullFormatName);
                    // Setting the same index again is skipped; an index of -1 clears the selection
                    // when the format is not listed.
                    if (standardFormatListBox.SelectedIndex != standardFormatSelectedIndex)
                    {
                        standardFormatListBox.SelectedIndex = standardFormatSelectedIndex;
                    }

                    if (standardFormatSelectedIndex >= 0)
                    {
                        if (formatImageInPreviewPanel != CurrentSheetSettings.FullFormatName)
                        {
                            previewPictureBox.Image =
                                StandardFormatImages[selectedItemToStandardFormatImage[standardFormatSelectedIndex]].
                                Thumbnail;
                            formatImageInPreviewPanel = CurrentSheetSettings.FullFormatName;
                        }
                    }
                    else
                    {
                        DrawingSheetImage image = FindStandardFormatSelectedImage(CurrentSheetSettings.FullFormatName);
                        if (image != null)
                        {
                            if (formatImageInPreviewPanel != CurrentSheetSettings.FullFormatName)
                            {
                                previewPictureBox.Image = image.Thumbnail;
                                formatImageInPreviewPanel = CurrentSheetSettings.FullFormatName;
                            }
                        }
                        else
                        {
                            // A format outside the standard images is read from disk only when its
                            // name changes. A load failure gives an empty list, which leads to no
                            // preview below.
                            if (formatImageInPreviewPanel != CurrentSheetSettings.FullFormatName)
                            {
                                IList<DrawingSheetImage> oldCustomFormatImages = customFormatImages;
                                try
                                {
                                    customFormatImages = DrawingSheetImage.Load(
                                        CurrentSheetSettings.FullFormatName);
                                }
                                catch (Exception)
                                {
                                    customFormatImages = EmptyList<DrawingSheetImage>.Default;
                                }
                                // The previous list is disposed only when it is a different object
                                // from the one just assigned.
                                if (oldCustomFormatImages != customFormatImages &&
                                    oldCustomFormatImages != null)
                                {
                                    oldCustomFormatImages.DisposeIfPossible();
                                    oldCustomFormatImages = null;
                                }
                                formatImageInPreviewPanel = CurrentSheetSettings.FullFormatName;
                            }
                            // Picks the non-null image with the lowest SheetIndex. For SheetIndex
                            // values [2, 0, 1], index 1 is chosen.
                            int indexOfImageShown = -1;
                            for (int index = 0;
                                index < customFormatImages.Count;
                                index++)
                            {
                                if (customFormatImages[index] == null)
                                    continue;
                                if (indexOfImageShown < 0 ||
                                    customFormatImages[index].SheetIndex <
                                    customFormatImages[indexOfImageShown].SheetIndex)
                                {
                                    indexOfImageShown = index;
                                }
                            }
                            if (indexOfImageShown >= 0)
                            {
                                // The sheet size follows the format's first sheet, which is how a
                                // browsed file sets width and height.
                                CurrentSheetSettings.Width = customFormatImages[indexOfImageShown].Width;
                                CurrentSheetSettings.Height = customFormatImages[indexOfImageShown].Height;
                                previewPictureBox.Image = customFormatImages[indexOfImageShown].Thumbnail;
                            }
                            else
                            {
                                previewPictureBox.Image = null;
                            }
                        }
                    }
                    formatNameBox.Text = CurrentSheetSettings.FullFormatName;
                }
                //Prevent flicking when list items are created and removed
                if (prevOrient == null ||
                    prevOrient.Value != currentOrientation)
                {
                    formatSizeComboBox.Items.Clear();
                    foreach (StandardSheetSize standardSize in DrawingSheetSizeTable.StandardSizes)
                    {
                        double width, height;
                        if (
                            DrawingSheetSizeTable.GetStandardSheetData(standardSize, currentOrientation,
                                out width, out height))
                        {
                            try
                            {
                                // Sizes that have no label in the dictionary throw on lookup and
                                // are left out of the list.
                                formatSizeComboBox.Items.Add(
                                    sizesToLabelsDictionary[width, height]);
                            }

                            catch (Exception)
                            {
                                //Just keep going.
                            }
                        }
                    }

                    prevOrient = currentOrientation;
                }

                // This uses Width and Height as they are now, after any change made by a loaded
                // format above.
                formatOrientationComboBox.SelectedIndex = formatOrientationComboBox.Items.IndexOf(
                    DrawingSheetSizeTable.OrientationsToNames[
                    DrawingSheetSizeTable.GetOrientation(CurrentSheetSettings.Width, CurrentSheetSettings.Height)]);

                string sizelabel;
                // A width/height pair without a standard label, such as a custom size, leaves the
                // size combo with no selection.
                if (sizesToLabelsDictionary.TryGetValue(
                    CurrentSheetSettings.Width, CurrentSheetSettings.Height, out sizelabel))
                {
                    formatSizeComboBox.SelectedIndex = formatSizeComboBox.Items.IndexOf(sizelabel);
                }
                else
                {
                    formatSizeComboBox.SelectedIndex = -1;
                }
            }
        }

        /// <summary>
        /// Disposes both image lists and drops the list-index map. Later handlers that read the map
        /// check it for null.
        /// </summary>
        void DetailingOptionsControl_Disposed(object sender, EventArgs e)
        {
            if (standardFormatImages != null)
            {
                standardFormatImages.DisposeIfPossible();
                standardFormatImages = null;
            }
            if (customFormatImages != null)
            {
                customFormatImages.DisposeIfPossible();
                customFormatImages = null;
            }
            selectedItemToStandardFormatImage = null;
        }

        /// <summary>
        /// A selection in the list makes that format the default and copies its size. A cleared
        /// selection (index -1) is ignored.
        /// </summary>
        void standardFormatListBox_SelectedValueChanged(object sender, EventArgs e)
        {
            int standardFormatListIndex = standardFormatListBox.SelectedIndex;
            if (standardFormatListIndex < 0)
                return;
            int chosenImageIndex = -1;
            // Bounds checks on the map and image list give a null image, so an index past the
            // standard entries changes only the refresh below.
            if (standardFormatListIndex < 0 ||
                selectedItemToStandardFormatImage == null ||
                standardFormatListIndex >= selectedItemToStandardFormatImage.Count)
            {
                chosenImageIndex = -1;
            }
            else
            {
                chosenImageIndex = selectedItemToStandardFormatImage[standardFormatListIndex];
            }

            DrawingSheetImage chosenImage = null;
            if (chosenImageIndex < 0 ||
                chosenImageIndex >= StandardFormatImages.Count)
            {
                chosenImage = null;
            }
            else
            {
                chosenImage = StandardFormatImages[chosenImageIndex];
            }

            if (chosenImage != null)
            {
                CurrentSheetSettings.UseFormat = true;
                CurrentSheetSettings.FullFormatName = chosenImage.FullFileName;
                CurrentSheetSettings.Width = chosenImage.Width;
                CurrentSheetSettings.Height = chosenImage.Height;
            }
            UpdateControlsFromDrawingSizeSettings();
        }

        #endregion // Default Drawing Size

        #region Sheet Validation

        /// <summary>
        /// Checks the sheet size and, when a format is used, the format file name. Each failure
        /// shows a message unless a journal is running, and returns false.
        /// </summary>
        bool ValidateDefaultSheetChanges()
        {
            string errorMessage;
            if (!DrawingSheetFactory.ValidSheetSizes(CurrentSheetSettings.Width, CurrentSheetSettings.Height, out errorMessage))
            {
                if (!JournalManager.Instance.IsJournalRunning)
                    UIMessageBox.Show(this, errorMessage);
                return false;
            }

            if (CurrentSheetSettings.UseFormat)
            {
                if (
                FileAssociations.IsValidOblaLioDocumentFileNameAndPath(CurrentSheetSettings.FullFormatName,
                                                                          out errorMessage) !=
                FileAssociations.FileNameError.ValidFileName)
                {
                    if (!JournalManager.Instance.IsJournalRunning)
                        UIMessageBox.Show(this, errorMessage);

                    return false;
                }
            }

            return true;
        }

        #endregion Sheet Validation

        #region Save Changes

        /// <summary>
        /// A width/height pair that has a standard label is saved as not custom, whatever the radio
        /// button said. The working copy itself is then stored in UserSettings.
        /// </summary>
        void SaveDefaultSheetChanges()
        {
            string labelValue;
            if (sizesToLabelsDictionary.TryGetValue(
                    CurrentSheetSettings.Width, CurrentSheetSettings.Height, out labelValue))
            {
                CurrentSheetSettings.IsCustom = false;
            }
            UserSettings.Default.DefaultFormatSetting = CurrentSheetSettings;
            UserSettings.Default.ShowOblaLioDefaultFormatsInTheUserInterface =
                CurrentShowOblaLioDefaultFormatsInTheUserInterface;
        }

        /// <summary>
        /// First pushes all control bindings into their sources with the update modes disabled by
        /// BaseOptionsForm, so parse errors surface here. Format and range errors are shown to the
        /// user; any other exception fails silently. The sheet settings are validated next, and the
        /// base class gets the final say.
        /// </summary>
        public override bool ValidateChanges()
        {
            // check all the controls' bindings for formatting and constraint exceptions
            BaseOptionsForm.DisableBindingUpdateModes(Controls);

            try
            {
                FormHelper.UpdateControlBindings(Controls);
            }
            catch (FormatException ex)
            {
                UIMessageBox.Show(this, ex.Message);
                return false;
            }
            catch (ArgumentOutOfRangeException ex)
            {
                UIMessageBox.Show(this, ex.Message);
                return false;
            }
            catch (Exception)
            {
                return false;
            }

            // the default sheet size is validated with separate logic
            if (ValidateDefaultSheetChanges() == false)
                return false;

            return base.ValidateChanges();
        }

        #endregion Save Changes

    }
}

/*
 * Drives the ribbon tab used to define and edit standard holes. Combo boxes, text boxes and toggle
 * commands are wired to private fields that describe one hole, and CreationInfo folds those fields
 * into a NominalHoleCreationInfo. InitializeControls and InitializeCommands attach handlers when
 * add is true and detach them otherwise. Choosing a series refills the size list, choosing a size
 * refills the fit list and resets defaults, and changing fit or tapping recomputes the diameter.
 * Each edit ends in ModifySelectedHoleIfInEditMode, which marks the callout preview stale and,
 * while editing, applies CreationInfo to the selected holes; PopulateForSelectedObject loads the
 * fields from an existing hole.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using OblaLio.Annotations;
using OblaLio.Commands;
using OblaLio.Geometry;
using OblaLio.UICommands;
using OblaLio.Numeric;
using DevComponents.DotNetBar.Controls;
using OblaLio.Collections;
using OblaLio.Properties;

namespace OblaLio.UserInterface
{
    using StringFormat = System.Drawing.StringFormat;

    /// <summary>
    /// The hole being defined lives in the private fields below, not in the controls.
    /// UpdateTextFields and the many Update handlers redraw the controls from those fields, and
    /// CreationInfo reads only the fields, so a change made to a control is lost unless a handler
    /// copies it into a field.
    /// </summary>
    internal class HoleRibbonManager : AbstractRibbonContextTabManager<INominalHole, StandardHoleTool>
    {
        // Types

        private class SeriesItem : IComparable, IRibbonComboBoxDriverItem
        {
            // Types

            public enum SeriesType
            {
                /// <summary>
                /// Declaration order fixes the enum values HoleTable = 0, DrillChart = 1 and
                /// NoChart = 2. CompareTo subtracts these values, so sorted lists put table entries
                /// first, then the drill chart entry, then the no-chart entry.
                /// </summary>
                HoleTable,
                DrillChart,
                NoChart
            }

            // Constants

            private const string customDrillChartJournalName = "<drillChart>";
            /// <summary>
            /// JournalText returns this constant and the drill-chart constant above for the two
            /// entries that have no table. DisplayText returns resource text for the same entries,
            /// so the journal text does not follow the localized names.
            /// </summary>
            private const string customNoChartJournalName = "<none>";

            // Fields

            private readonly SeriesType seriesType;
            /// <summary>
            /// Null for DrillChart and NoChart entries because the second constructor sets it to
            /// null. Read Series only after checking Type is HoleTable.
            /// </summary>
            private readonly HoleParameterTable series;

            // Construction

            public SeriesItem(HoleParameterTable series)
            {
                this.seriesType = SeriesType.HoleTable;
                this.series = series;
            }

            /// <summary>
            /// Builds the drill-chart and no-chart entries, which carry no parameter table.
            /// </summary>
            public SeriesItem(SeriesType seriesType)
            {
                this.seriesType = seriesType;
                this.series = null;
            }

            // Public routines

            public HoleParameterTable Series
            {
                get { return this.series; }
            }

            public SeriesType Type
            {
                get { return this.seriesType; }
            }

            public override string ToString()
            {
                return this.DisplayText;
            }

            // IComparable implementation

            int IComparable.CompareTo(object obj)
            {
                // An object that is not a SeriesItem compares as equal. Two table entries sort by
                // series name with string.CompareTo, which is culture-sensitive.
                var compareTo = obj as SeriesItem;
                if (compareTo == null) return 0;

                if (this.seriesType == SeriesType.HoleTable &&
                        compareTo.seriesType == SeriesType.HoleTable) {
                    return this.series.SeriesName.CompareTo(compareTo.series.SeriesName);
                }

                // Mixed kinds sort by the difference of their enum values. A table entry against
                // DrillChart gives 0 - 1 = -1, and DrillChart against NoChart gives 1 - 2 = -1.
                return this.seriesType - compareTo.seriesType;
            }

            // IRibbonComboBoxDriverItem implementation

            public string DisplayText
            {
                get
                {
                    // Text shown in the series combo. PopulateForSelectedObject passes these same
                    // resource strings to SelectItem to pick the drill-chart or no-chart entry for
                    // a non-standard hole.
                    switch (this.seriesType) {
                        case SeriesType.HoleTable:
                            return this.series.SeriesName;
                        case SeriesType.DrillChart:
                            return Resources.ShtCustomDrillChartTableName;
                        case SeriesType.NoChart:
                            return Resources.ShtCustomNoChartTableName;
                        default:
                            return string.Empty;
                    }
                }
            }

            public string JournalText
            {
                get
                {
                    // Text recorded for the chosen entry. Table entries give the series name, the
                    // same as DisplayText, while the other two kinds give the fixed constants
                    // above.
                    switch (this.seriesType) {
                        case SeriesType.HoleTable:
                            return this.series.SeriesName;
                        case SeriesType.DrillChart:
                            return customDrillChartJournalName;
                        case SeriesType.NoChart:
                            return customNoChartJournalName;
                        default:
                            return string.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// Wraps one size row of a series table for the size combo. Both texts are the fastener
        /// name, and that name is what PopulateFastenerDroplist and PopulateForSelectedObject pass
        /// to SelectItem.
        /// </summary>
        private class FastenerItem : IRibbonComboBoxDriverItem
        {
            // Fields

            private readonly HoleParameters fastener;

            // Construction

            public FastenerItem(HoleParameters fastener)
            {
                this.fastener = fastener;
            }

            // Public routines

            public HoleParameters Fastener
            {
                get { return this.fastener; }
            }

            public override string ToString()
            {
                return this.DisplayText;
            }

            // IRibbonComboBoxDriverItem implementation

            public string DisplayText
            {
                get { return this.fastener.FastenerName; }
            }

            public string JournalText
            {
                get { return this.DisplayText; }
            }
        }

        /// <summary>
        /// Wraps one HoleFit value for the fit combo. Its text comes from
        /// StringHelper.ConvertToString.
        /// </summary>
        private class FitItem : IRibbonComboBoxDriverItem
        {
            // Fields

            private readonly HoleFit fit;

            // Construction

            public FitItem(HoleFit fit)
            {
                this.fit = fit;
            }

            // Public routines

            public HoleFit Fit
            {
                get { return this.fit; }
            }

            public override string ToString()
            {
                return this.DisplayText;
            }

            // IRibbonComboBoxDriverItem implementation

            public string DisplayText
            {
                get { return StringHelper.ConvertToString(this.fit); }
            }

            public string JournalText
            {
                get { return this.DisplayText; }
            }
        }

        // Fields

        private RibbonComboBoxDriver<SeriesItem> seriesDriver;
        /// <summary>
        /// The three combo drivers exist only between an add call and a remove call of
        /// InitializeControls. The remove branch unsubscribes, disposes and nulls each one.
        /// </summary>
        private RibbonComboBoxDriver<FastenerItem> fastenerDriver;
        private RibbonComboBoxDriver<FitItem> fitDriver;
        /// <summary>
        /// Looked up by command name in InitializeControls on both add and remove.
        /// GetDimensionTypeFromControlFocus reads their Focused flags, CreateCalloutPreviewImage
        /// borrows the diameter box for measuring text, and only the diameter box gets a Click
        /// handler.
        /// </summary>
        private TextBoxX holeDiameterTextBoxItem;
        private TextBoxX holeDepthTextBoxItem;
        private TextBoxX countersinkDiameterTextBoxItem;
        private TextBoxX countersinkAngleTextBoxItem;
        private TextBoxX counterboreDiameterTextBoxItem;
        private TextBoxX counterboreDepthTextBoxItem;
        private TextBoxX threadDepthTextBoxItem;
        private TextBoxX pointAngleTextBoxItem;
        /// <summary>
        /// Maps a UI command name to the text box GetTextBoxX found for it. The two boldness
        /// setters use this map to reach the control behind a command, and they leave the font
        /// unchanged for a name that has no entry.
        /// </summary>
        private IDictionary<string, TextBoxX> commandsToControls;

        /// <summary>
        /// Created by InitializeCommands on add and disposed on remove. The gallery images and
        /// every preview image come from it, so it must exist before those images are made.
        /// </summary>
        private StandardHolePreviewImageHelper previewHelper;
        /// <summary>
        /// False means the callout image held in the preview command's LargeImage is stale.
        /// UpdateCalloutPreviewImage clears the flag, and the next ShtPreview_Update rebuilds the
        /// image once and sets the flag back to true.
        /// </summary>
        private bool previewImageValid;
        /// <summary>
        /// Keyed by series name, it holds the size last chosen in that series. FastenerChanged
        /// writes an entry, and PopulateFastenerDroplist reads it when asked to, so switching back
        /// to a series selects its previous size again.
        /// </summary>
        private readonly Dictionary<string, StoredSetting> storedSettings =
            new Dictionary<string, StoredSetting>();

        // Made once through Singleton<HoleRibbonManager>.Instance.
        private HoleRibbonManager()
            : base("ShtTab")
        {
        }

        private class StoredSetting
        {
            /// <summary>
            /// A mutable field, so FastenerChanged can update an existing entry in place instead of
            /// replacing it.
            /// </summary>
            public string SelectedFastenerName;
        }

        /// <summary>
        /// True only while a parameter-table series is chosen. It enables the size, fit and tap
        /// controls and gates all the default-loading work in FastenerChanged.
        /// </summary>
        private bool standardHole;
        /// <summary>
        /// True only for the drill chart entry. HandleDiameterTextChanged then first tries to read
        /// the typed text as a drill size before it falls back to a plain length.
        /// </summary>
        private bool useDrillChart;
        private HoleParameterTable series;
        private HoleParameters fastener;
        private double diameter;
        /// <summary>
        /// Drill size name, used when no series is chosen. HandleDiameterTextChanged sets it from a
        /// drill chart match and clears it otherwise; FastenerChanged and the no-chart entry also
        /// clear it.
        /// </summary>
        private string drillSize;
        /// <summary>
        /// Null when there is no fit. Only the fit combo handler, FastenerChanged and
        /// PopulateForSelectedObject assign it.
        /// </summary>
        private HoleFit? fit;
        private bool throughHole;
        /// <summary>
        /// Kept while throughHole is set. CreationInfo drops it for a through hole, so switching
        /// back to blind brings the earlier depth back.
        /// </summary>
        private double? holeDepth;
        private bool threaded;
        private bool cosmeticThread;
        /// <summary>
        /// Null means no tap depth. Blank text in the tap distance box stores 0 instead of null,
        /// because that box uses treatEmptyAsZero.
        /// </summary>
        private double? threadDepth;
        private bool countersink;
        private double? countersinkDiameter;
        private double? countersinkAngle;
        private bool counterbore;
        private double? counterboreDiameter;
        private double? counterboreDepth;
        private bool drillPoint;
        /// <summary>
        /// Not nullable, so it starts at 0. An angle that is not positive fails the check in
        /// CreationInfo, and the drill point angle is then left out of the result.
        /// </summary>
        private double drillPointAngle;
        private HoleDepthMeasurementType depthMeasurement;

        // Public routines

        /// <summary>When in 'add' mode, you can inspect this to learn what the selected creation
        /// info is. Not really useful when in edit mode, because the selection changes as you
        /// navigate, making the act of navigating informational.</summary>
        public NominalHoleCreationInfo CreationInfo
        {
            get
            {
                // Builds a new object from the fields on every read and changes no state.
                // ModifySelectedHoleIfInEditMode can therefore read it after each edit.
                var result = new NominalHoleCreationInfo();

                result.SeriesName = (this.series != null) ? this.series.SeriesName : null;
                result.FastenerName = (this.fastener != null) ? this.fastener.FastenerName : null;
                result.HoleFit = this.fit;
                // The fields keep diameters, while the result takes radii. A diameter of 10 gives
                // a HoleRadius of 5.
                result.HoleRadius = 0.5*this.diameter;
                // Without a series, the stored drill size name is passed through. With a series,
                // the name is derived again from the fastener, fit and tapping, so a diameter
                // edited away from the table value gives a null DrillSize.
                if (this.series == null) {
                    result.DrillSize = this.drillSize;
                }
                else {
                    result.DrillSize = GetDrillSize(this.fastener, this.fit, this.threaded, this.diameter);
                }
                // A through hole gets no depth and no depth measurement. A blind hole without an
                // active drill point gets its depth, but DepthMeasurement is not assigned here.
                result.HoleDepth = this.throughHole ? (double?) null : this.holeDepth;
                if (this.throughHole) {
                    result.DepthMeasurement = null;
                }
                else if (this.DrillPoint) {
                    result.DepthMeasurement = this.depthMeasurement;
                }
                // A countersink is written only when its diameter exceeds the hole diameter and
                // its angle is positive. For example, hole 6 with countersink 12 at 90 degrees
                // passes, but countersink 6 is dropped. When the check fails, the radius and angle
                // stay unset even though the toggle is on.
                if (this.Countersink && this.countersinkDiameter.HasValue && Accuracy.CompareLength(this.countersinkDiameter.Value, this.diameter) > 0 &&
                        this.countersinkAngle.HasValue && Accuracy.AngleIsPositive(this.countersinkAngle.Value)) {
                    result.CountersinkRadius = 0.5*this.countersinkDiameter;
                    result.CountersinkAngle = this.countersinkAngle;
                }
                // A counterbore follows the same rule: its diameter must exceed the hole diameter
                // and its depth must be positive. Otherwise both counterbore values are left
                // unset.
                if (this.Counterbore && this.counterboreDiameter.HasValue && Accuracy.CompareLength(this.counterboreDiameter.Value, this.diameter) > 0 &&
                        this.counterboreDepth.HasValue && Accuracy.LengthIsPositive(this.counterboreDepth.Value)) {
                    result.CounterboreRadius = 0.5*this.counterboreDiameter;
                    result.CounterboreDepth = this.counterboreDepth;
                }
                // The drill point angle is written only for a blind hole with the drill point on
                // and a positive angle. DrillPoint already excludes through holes, so the
                // throughHole test here repeats that condition.
                if (this.DrillPoint && !this.throughHole && Accuracy.AngleIsPositive(this.drillPointAngle)) {
                    result.DrillPointAngle = this.drillPointAngle;
                }
                // Tapping writes TapDepth as stored, which can be null or zero. The cosmetic
                // thread flag also needs a series, a fastener, and a matching size in
                // NominalThreadSizeTable.
                if (this.threaded) {
                    result.Tapped = true;
                    result.TapDepth = this.threadDepth;
                    result.CosmeticThread = this.cosmeticThread && this.series != null && this.fastener != null &&
                        DoesCosmeticThreadSizeExist(this.series.SeriesName, this.fastener.FastenerName);
                }

                return result;
            }
        }
        
        /// <summary>
        /// Gives text to place before a formatted length. SetLengthTextBox shows a prefix P and
        /// length L as "P (L)", and treats a null or empty prefix as no prefix.
        /// </summary>
        private delegate string PrefixProvider(double value);

        /// <summary>
        /// Picks the base drawing. A through hole takes precedence over the drill point. A drill
        /// point picks shoulder or tip from depthMeasurement, and any other value falls back to
        /// shoulder. The feature flags and the focused text box then choose the overlays.
        /// </summary>
        private Image GetHolePreviewImage()
        {
            StandardHolePreviewImageHelper.BaseType type;

            if (this.throughHole) {
                type = StandardHolePreviewImageHelper.BaseType.Through;
            }
            else if (this.drillPoint) {
                switch (this.depthMeasurement) {
                    case HoleDepthMeasurementType.ToShoulder:
                        type = StandardHolePreviewImageHelper.BaseType.DrillPointToShoulder;
                        break;
                    case HoleDepthMeasurementType.ToDrillPointTip:
                        type = StandardHolePreviewImageHelper.BaseType.DrillPointToTip;
                        break;
                    default:
                        type = StandardHolePreviewImageHelper.BaseType.DrillPointToShoulder;
                        break;
                }
            }
            else {
                type = StandardHolePreviewImageHelper.BaseType.Blind;
            }

            return this.previewHelper.GetImage(type, this.Countersink, this.Counterbore, this.threaded,
                this.GetDimensionTypeFromControlFocus());
        }

        /// <summary>
        /// Only marks the callout image stale. The costly rebuild is deferred to the next
        /// ShtPreview_Update, so several edits in a row lead to a single redraw.
        /// </summary>
        private void UpdateCalloutPreviewImage()
        {
            this.previewImageValid = false;
        }

        /// <summary>
        /// Composes the hole drawing with a boxed callout to its right. The callout text is
        /// HoleTable.FormatHoleCallout applied to the current CreationInfo, so it reflects the same
        /// filtering that CreationInfo does.
        /// </summary>
        private Image CreateCalloutPreviewImage()
        {
            Image previewImage = this.GetHolePreviewImage();

            string text = HoleTable.FormatHoleCallout(
                this.CreationInfo, Window.RootContext.Units, null);
            Font textFont = FontHelper.GetIsoFont(10);

            Size textSize;
            // Measuring borrows a Graphics from the diameter text box, so this needs that control
            // to be present.
            using (Graphics graphics = this.holeDiameterTextBoxItem.CreateGraphics())
                textSize = graphics.MeasureString(text, textFont).ToSize();

            // Adds 3 pixels of padding on each side. A text size of 100 x 14 gives a box of 106 x
            // 20.
            Size calloutSize = new Size(textSize.Width + 6, textSize.Height + 6);
            // The width adds a 5-pixel gap before the box and 5 pixels after it. A 64 x 64 preview
            // with a 106-wide box gives 64 + 106 + 10 = 180 by 64.
            Size imageSize = new Size(
                previewImage.Width + calloutSize.Width + 10,
                previewImage.Height);

            Bitmap image = new Bitmap(
                imageSize.Width, imageSize.Height, PixelFormat.Format32bppPArgb);
            using (Graphics graphics = Graphics.FromImage(image)) {
                graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;

                graphics.DrawImage(previewImage, 0, 0);

                // Centers the box vertically on the preview. With the numbers above, y = 64/2 -
                // 20/2 = 22, and x = 69.
                Rectangle rect = new Rectangle(
                    previewImage.Width + 5,
                    previewImage.Height/2 - calloutSize.Height/2,
                    calloutSize.Width,
                    calloutSize.Height);
                using (Brush brush = new SolidBrush(Color.White))
                    graphics.FillRectangle(brush, rect);
                using (Pen pen = new Pen(Color.Black, 1))
                    graphics.DrawRectangle(pen, rect);
                // Anchors the text at the horizontal center of the box, with centered alignment, 3
                // pixels below the top of the box to match the padding.
                Point textLocation = new Point(rect.X + rect.Width/2, rect.Y + 3);
                StringFormat textFormat = new StringFormat();
                textFormat.Alignment = StringAlignment.Center;
                using (Brush brush = new SolidBrush(Color.Black))
                    graphics.DrawString(text, textFont, brush, textLocation, textFormat);
            }

            return image;
        }

        // AbstractRibbonContextTabManager implementation

        protected override void InitializeControls(bool add)
        {
            // On add, builds the series combo. Tables with no sizes are skipped, ISO and UN series
            // come first, each group is sorted by name, and the drill-chart and no-chart entries
            // are appended last. SetItems is given index 0.
            if (add) {
                ComboBoxItem seriesDriverItem = RibbonComboBoxDriver<SeriesItem>.GetComboBoxFromCommand("ShtHoleTableInput");
                if (seriesDriverItem != null) {
                    this.seriesDriver = new RibbonComboBoxDriver<SeriesItem>(seriesDriverItem, "ShtHoleTableInput");
                    this.seriesDriver.ValueChanged += this.SeriesDriverValueChanged;
                    List<SeriesItem> newItems = new List<SeriesItem>();
                    List<SeriesItem> customItems = new List<SeriesItem>();
                    foreach (HoleParameterTable table in HoleParameterTable.ParameterTables) {
                        // Skips tables with no sizes, so a table entry always has at least one
                        // size to list in PopulateFastenerDroplist.
                        if (!System.Linq.Enumerable.Any(table.WalkSizes)) continue;
                        if (table.SeriesName.StartsWith("ISO") || table.SeriesName.StartsWith("UN")) {
                            newItems.Add(new SeriesItem(table));
                        }
                        else {
                            customItems.Add(new SeriesItem(table));
                        }
                    }
                    // Sort uses SeriesItem's IComparable, so each group is ordered by series name
                    // before the custom group is appended after the ISO and UN group.
                    newItems.Sort();
                    customItems.Sort();
                    newItems.AddRange(customItems);
                    newItems.Add(new SeriesItem(SeriesItem.SeriesType.DrillChart));
                    newItems.Add(new SeriesItem(SeriesItem.SeriesType.NoChart));
                    this.seriesDriver.SetItems(newItems.ToArray(), 0);
                    SeriesItem selectedItem = this.seriesDriver.SelectedItem;
                    // Only the series field is taken from the driver here. standardHole and the
                    // size list are set by the series change handler or by the later populate
                    // calls.
                    if (selectedItem != null) this.series = selectedItem.Series;
                }
            }
            else {
                // Unsubscribes before Dispose, so the handler is no longer attached to a driver
                // that is being released.
                if (this.seriesDriver != null) {
                    this.seriesDriver.ValueChanged -= this.SeriesDriverValueChanged;
                    this.seriesDriver.Dispose();
                    this.seriesDriver = null;
                }
            }

            // The size combo starts empty. PopulateFastenerDroplist fills it once a series is
            // known.
            if (add) {
                ComboBoxItem fastenerDriverItem = RibbonComboBoxDriver<FastenerItem>.GetComboBoxFromCommand("ShtSizeInput");
                if (fastenerDriverItem != null) {
                    this.fastenerDriver = new RibbonComboBoxDriver<FastenerItem>(fastenerDriverItem, "ShtSizeInput");
                    this.fastenerDriver.ValueChanged += this.FastenerDriverValueChanged;
                }
            }
            else {
                if (this.fastenerDriver != null) {
                    this.fastenerDriver.ValueChanged -= this.FastenerDriverValueChanged;
                    this.fastenerDriver.Dispose();
                    this.fastenerDriver = null;
                }
            }

            if (add) {
                ComboBoxItem fitDriverItem = RibbonComboBoxDriver<FitItem>.GetComboBoxFromCommand("ShtFitInput");
                if (fitDriverItem != null) {
                    this.fitDriver = new RibbonComboBoxDriver<FitItem>(fitDriverItem, "ShtFitInput");
                    this.fitDriver.ValueChanged += this.fitDriver_ValueChanged;
                }
            }
            else {
                if (this.fitDriver != null) {
                    this.fitDriver.ValueChanged -= this.fitDriver_ValueChanged;
                    this.fitDriver.Dispose();
                    this.fitDriver = null;
                }
            }

            // These lookups run on both add and remove. The Click handler is attached on add and
            // detached on remove.
            this.holeDiameterTextBoxItem = this.GetTextBoxX("ShtDiameterInput");
            this.holeDepthTextBoxItem = this.GetTextBoxX("ShtHoleDepthInput");
            this.countersinkDiameterTextBoxItem = this.GetTextBoxX("ShtCountersinkDiameterInput");
            this.countersinkAngleTextBoxItem = this.GetTextBoxX("ShtCountersinkAngleInput");
            this.counterboreDiameterTextBoxItem = this.GetTextBoxX("ShtCounterboreDiameterInput");
            this.counterboreDepthTextBoxItem = this.GetTextBoxX("ShtCounterboreDepthInput");
            this.threadDepthTextBoxItem = this.GetTextBoxX("ShtTapDistanceInput");
            this.pointAngleTextBoxItem = this.GetTextBoxX("ShtDrillPointAngleInput");
            if (add) {
                this.holeDiameterTextBoxItem.Click += this.holeDiameterTextBoxItem_Click;
            }
            else {
                this.holeDiameterTextBoxItem.Click -= this.holeDiameterTextBoxItem_Click;
            }
        }

        /// <summary>
        /// On click, replaces any "prefix (length)" text with plain text. Without a series it shows
        /// the stored drill size name when there is one, and the formatted diameter otherwise. With
        /// a series it always shows the formatted diameter. The caret then moves to the end of the
        /// text.
        /// </summary>
        void holeDiameterTextBoxItem_Click(object sender, EventArgs e)
        {
            if (this.series == null) {
                if (this.drillSize != null) {
                    this.holeDiameterTextBoxItem.Text = this.drillSize;
                }
                else {
                    this.holeDiameterTextBoxItem.Text = Length.Format(this.diameter, Window.RootContext);
                }
            }
            else {
                this.holeDiameterTextBoxItem.Text = Length.Format(this.diameter, Window.RootContext);
            }

            this.holeDiameterTextBoxItem.SelectionStart = this.holeDiameterTextBoxItem.Text.Length;
        }

        private static void UpdateScenes()
        {
            Window.UpdateScenes(UpdateSceneType.PhysicsRegeneration, false, true);
        }

        /// <summary>
        /// Shared by the length boxes, with the field passed by ref. With treatEmptyAsZero, blank
        /// text stores 0 and empties the box. Text that fails to parse, or that is negative,
        /// restores the old text. A parsed zero empties the box and leaves the field unchanged.
        /// Only a positive value falls through to the normal path below.
        /// </summary>
        private void HandleLengthTextChanged(
            object sender,
            UICommandTextChangedEventArgs e,
            ref double? storedValue,
            double? baseValue,
            bool treatEmptyAsZero = false)
        {
            UICommand command = (UICommand)sender;
            if (treatEmptyAsZero) {
                if (string.IsNullOrWhiteSpace(e.NewValue)) {
                    storedValue = 0.0;
                    this.SetLengthTextBox(command, null, baseValue);
                    this.ModifySelectedHoleIfInEditMode();
                    return;
                }
                else {
                    double value;
                    if (!Length.Parse(e.NewValue, Window.RootContext, out value)) {
                        command.Text = e.OldValue;
                        return;
                    }
                    else if (Accuracy.LengthIsNegative(value)) {
                        command.Text = e.OldValue;
                        return;
                    }
                    else if (Accuracy.LengthIsZero(value)) {
                        this.SetLengthTextBox(command, null, baseValue);
                        this.ModifySelectedHoleIfInEditMode();
                        return;
                    }
                }
            }

            // Blank text stores null and only regenerates scenes, so a selected hole is not
            // rewritten by this step. Text that does not parse changes nothing and stays in the
            // box.
            if (string.IsNullOrWhiteSpace(e.NewValue)) {
                storedValue = null;
                HoleRibbonManager.UpdateScenes();
                return;
            }
            else if (Length.Parse(e.NewValue, Window.RootContext, out var parsedValue)) {
                storedValue = parsedValue;
                // Reformats the box from the parsed value and sets its boldness against baseValue.
                // Then the selected holes, if editing, receive the new value.
                this.SetLengthTextBox(command, parsedValue, baseValue);
                this.ModifySelectedHoleIfInEditMode();
            }
        }

        /// <summary>
        /// In drill chart mode, typed text is first looked up as a drill size, by name and by
        /// parsed length. A match stores the drill's name and diameter. Otherwise a plain length is
        /// stored, or nothing when the text does not parse. Because storedDrillSize is an out
        /// parameter, it is null unless a drill matched.
        /// </summary>
        private void HandleDiameterTextChanged(
            object sender,
            UICommandTextChangedEventArgs e,
            ref double storedValue,
            out string storedDrillSize,
            double? baseValue,
            PrefixProvider prefixProvider = null)
        {
            storedDrillSize = null;
            if (this.useDrillChart) {
                DrillSize size = GetDrillSize(e.NewValue);
                if (size != null) {
                    storedDrillSize = size.Name;
                    storedValue = size.Diameter;

                    UICommand command = (UICommand)sender;
                    this.SetLengthTextBox(command, storedValue, baseValue, prefixProvider);
                }
                else {
                    if (Length.Parse(e.NewValue, Window.RootContext, out var value)) {
                        storedValue = value;
                        UICommand command = (UICommand)sender;
                        this.SetLengthTextBox(command, value, baseValue, prefixProvider);
                    }
                }
            }
            else {
                if (Length.Parse(e.NewValue, Window.RootContext, out var value)) {
                    storedValue = value;
                    UICommand command = (UICommand)sender;
                    this.SetLengthTextBox(command, value, baseValue, prefixProvider);
                }
            }

            // Runs even when nothing parsed, so scenes regenerate and any edited holes are
            // rewritten from the unchanged diameter.
            UpdateScenes();
            this.ModifySelectedHoleIfInEditMode();
        }

        /// <summary>
        /// Passes the raw text together with its parsed length to FindDrillSize. Text that is not a
        /// length, such as a drill name, is passed with null instead.
        /// </summary>
        private static DrillSize GetDrillSize(string value)
        {
            if (Length.Parse(value, Window.RootContext, out double parsedValue)) {
                return DrillSizeTable.FindDrillSize(value, parsedValue);
            }
            else {
                return DrillSizeTable.FindDrillSize(value, null);
            }
        }

        /// <summary>
        /// Blank text stores null and only regenerates scenes. A parsed angle is stored and
        /// reformatted, scenes are regenerated, edited holes are rewritten, and the box boldness is
        /// set against baseValue. Unparsable text is ignored.
        /// </summary>
        private void HandleAngleTextChanged(
            object sender,
            UICommandTextChangedEventArgs e,
            ref double? storedValue,
            double? baseValue)
        {
            if (string.IsNullOrWhiteSpace(e.NewValue)) {
                storedValue = null;
                HoleRibbonManager.UpdateScenes();
                return;
            }

            double value;
            if (Angle.Parse(e.NewValue, out value)) {
                storedValue = value;

                UICommand command = (UICommand)sender;
                command.Text = Angle.Format(value, Window.RootContext.Units);

                HoleRibbonManager.UpdateScenes();
                this.ModifySelectedHoleIfInEditMode();

                this.SetAngleTextBoxBoldness(command.CommandName, value, baseValue);
            }
        }

        /// <summary>
        /// The overload for the drill point angle, which cannot be null. Blank text goes straight
        /// to Angle.Parse here and is ignored when it fails, so the old angle is kept.
        /// </summary>
        private void HandleAngleTextChanged(
            object sender,
            UICommandTextChangedEventArgs e,
            ref double storedValue,
            double? baseValue)
        {
            double value;
            if (Angle.Parse(e.NewValue, out value)) {
                storedValue = value;

                UICommand command = (UICommand)sender;
                command.Text = Angle.Format(value, Window.RootContext.Units);

                HoleRibbonManager.UpdateScenes();
                this.ModifySelectedHoleIfInEditMode();

                this.SetAngleTextBoxBoldness(command.CommandName, value, baseValue);
            }
        }

        /// <summary>
        /// Finds the command by name and returns quietly when there is none.
        /// </summary>
        private void SetLengthTextBox(string uiCommandName, double? value, double? baseValue, PrefixProvider prefixProvider = null) {
            UICommand command = UICommandManager.Instance.GetUICommand(uiCommandName);

            if (command == null) return;

            this.SetLengthTextBox(command, value, baseValue, prefixProvider);
        }

        /// <summary>
        /// A null value empties the box and leaves its font as it is. Otherwise the box shows the
        /// formatted length, or the prefix followed by the length in parentheses, and then its
        /// boldness is updated.
        /// </summary>
        private void SetLengthTextBox(UICommand command, double? value, double? baseValue, PrefixProvider prefixProvider = null) {
            if (value == null) {
                command.Text = string.Empty;
                return;
            }

            string lengthString = Length.Format(value.Value, Window.RootContext);
            string prefix = string.Empty;
            if (prefixProvider != null) {
                prefix = prefixProvider(value.Value);
            }
            command.Text = !string.IsNullOrEmpty(prefix) ?
                string.Format("{0} ({1})", prefix, lengthString) : lengthString;
            this.SetLengthTextBoxBoldness(command.CommandName, value.Value, baseValue);
        }

        /// <summary>
        /// Angle counterpart of SetLengthTextBox. It has no prefix, and a null value empties the
        /// box without touching its font.
        /// </summary>
        private void SetAngleTextBox(string commandName, double? value, double? baseValue)
        {
            UICommand command = UICommandManager.Instance.GetUICommand(commandName);

            if (command == null) return;

            if (value == null) {
                command.Text = string.Empty;
                return;
            }

            command.Text = Angle.Format(value.Value, Window.RootContext.Units);
            this.SetAngleTextBoxBoldness(commandName, value.Value, baseValue);
        }

        /// <summary>
        /// Bold marks a value that differs from baseValue beyond Accuracy's length tolerance. With
        /// no base value the box is regular. A new Font is made only when the current style differs
        /// from the one wanted.
        /// </summary>
        private void SetLengthTextBoxBoldness(string commandName, double value, double? baseValue)
        {
            bool bold = false;
            if (baseValue != null) {
                bold = !Accuracy.EqualLengths(value, baseValue.Value);
            }

            TextBoxX textBox;
            if (this.commandsToControls.TryGetValue(commandName, out textBox)) {
                if (bold && textBox.Font.Style != FontStyle.Bold) {
                    textBox.Font = new Font(textBox.Font, FontStyle.Bold);
                }
                else if (!bold && textBox.Font.Style != FontStyle.Regular) {
                    textBox.Font = new Font(textBox.Font, FontStyle.Regular);
                }
            }
        }

        /// <summary>
        /// Same rule as the length version, with angles compared by Accuracy.EqualAngles.
        /// </summary>
        private void SetAngleTextBoxBoldness(string commandName, double value, double? baseValue)
        {
            bool bold = false;
            if (baseValue != null) {
                bold = !Accuracy.EqualAngles(value, baseValue.Value);
            }

            TextBoxX textBox;
            if (this.commandsToControls.TryGetValue(commandName, out textBox)) {
                if (bold && textBox.Font.Style != FontStyle.Bold) {
                    textBox.Font = new Font(textBox.Font, FontStyle.Bold);
                }
                else if (!bold && textBox.Font.Style != FontStyle.Regular) {
                    textBox.Font = new Font(textBox.Font, FontStyle.Regular);
                }
            }
        }

        /// <summary>
        /// Stores whatever the cast yields under the command name, so the lookups done on remove
        /// overwrite the keys written on add.
        /// </summary>
        private TextBoxX GetTextBoxX(string uiCommandName)
        {
            var results = UICommandHelper.GetSingleComponent(uiCommandName) as TextBoxX;
            this.commandsToControls[uiCommandName] = results;
            return results;
        }

        /// <summary>
        /// Subscribes on add and unsubscribes otherwise. A missing command is skipped in both
        /// directions.
        /// </summary>
        private static void SetTextChangedCommandHandler(string commandName, UICommandTextChangedEventHandler textChangedHandler, bool add)
        {
            UICommand command = UICommandManager.Instance.GetUICommand(commandName);
            if (command == null) return;

            if (add) {
                command.TextChanged += textChangedHandler;
            }
            else {
                command.TextChanged -= textChangedHandler;
            }
        }

        /// <summary>
        /// The preview helper has to exist before the gallery images below are made, which happens
        /// only on add. The close commands are registered on add and removed on remove.
        /// </summary>
        protected override void InitializeCommands(bool add)
        {
            // The base class handles its own commands first, with the same add flag.
            base.InitializeCommands(add);

            // Preview gallery
            UICommandHelper.SetCommandHandlers("ShtPreview", null, this.ShtPreview_Update, add);
            // The Initialize handler is attached on add and detached on remove.
            if (add) {
                UICommandManager.Instance.GetUICommand("ShtPreview").Initialize += this.shtPreviewCommand_Initialize;
            }
            else {
                UICommandManager.Instance.GetUICommand("ShtPreview").Initialize -= this.shtPreviewCommand_Initialize;
            }

            // Hole diameter
            UICommandHelper.SetCommandHandlers("ShtSizeInput", this.ShtSizeInput_Execute, this.ShtSizeInput_Update, add);
            UICommandHelper.SetCommandHandlers("ShtSizeLabel", null, this.ShtSizeLabel_Update, add);
            UICommandHelper.SetCommandHandlers("ShtFitLabel", null, this.ShtFitLabel_Update, add);
            UICommandHelper.SetCommandHandlers("ShtFitInput", null, this.ShtFitInput_Update, add);
            UICommandHelper.SetCommandHandlers("ShtDiameterInput", this.ShtDiameterInput_Execute, this.ShtDiameterInput_Update, add);
            SetTextChangedCommandHandler("ShtDiameterInput", this.ShtDiameterInput_TextChanged, add);

            // Hole depth
            UICommandHelper.SetCommandHandlers("ShtBlindHole", this.ShtBlindHole_Execute, this.ShtBlindHole_Update, add);
            UICommandHelper.SetCommandHandlers("ShtHoleDepthLabel", null, this.ShtHoleDepthLabel_Update, add);
            UICommandHelper.SetCommandHandlers("ShtHoleDepthInput", null, this.ShtHoleDepthInput_Update, add);
            SetTextChangedCommandHandler("ShtHoleDepthInput", this.ShtHoleDepthInput_TextChanged, add);
            UICommandHelper.SetCommandHandlers("ShtTapped", this.ShtTapped_Execute, this.ShtTapped_Update, add);
            UICommandHelper.SetCommandHandlers("ShtCosmeticThread", this.ShtCosmeticThread_Execute, this.ShtCosmeticThread_Update, add);
            UICommandHelper.SetCommandHandlers("ShtTapDistanceLabel", null, this.ShtTapDistanceLabel_Update, add);
            UICommandHelper.SetCommandHandlers("ShtTapDistanceInput", null, this.ShtTapDistanceInput_Update, add);
            SetTextChangedCommandHandler("ShtTapDistanceInput", this.ShtTapDistanceInput_TextChanged, add);

            // Countersink
            UICommandHelper.SetCommandHandlers("ShtCountersink", this.ShtCountersink_Execute, this.ShtCountersink_Update, add);
            UICommandHelper.SetCommandHandlers("ShtCountersinkDiameterLabel", null, this.ShtCountersinkDiameterLabel_Update, add);
            UICommandHelper.SetCommandHandlers("ShtCountersinkAngleLabel", null, this.ShtCountersinkAngleLabel_Update, add);
            UICommandHelper.SetCommandHandlers("ShtCountersinkDiameterInput", null, this.ShtCountersinkDiameterInput_Update, add);
            SetTextChangedCommandHandler("ShtCountersinkDiameterInput", this.ShtCountersinkDiameterInput_TextChanged, add);
            UICommandHelper.SetCommandHandlers("ShtCountersinkAngleInput", null, this.ShtCountersinkAngleInput_Update, add);
            SetTextChangedCommandHandler("ShtCountersinkAngleInput", this.ShtCountersinkAngleInput_TextChanged, add);

            // Counterbore
            UICommandHelper.SetCommandHandlers("ShtCounterbore", this.ShtCounterbore_Execute, this.ShtCounterbore_Update, add);
            UICommandHelper.SetCommandHandlers("ShtCounterboreDiameterLabel", null, this.ShtCounterboreDiameterLabel_Update, add);
            UICommandHelper.SetCommandHandlers("ShtCounterboreDepthLabel", null, this.ShtCounterboreDepthLabel_Update, add);
            UICommandHelper.SetCommandHandlers("ShtCounterboreDiameterInput", null, this.ShtCounterboreDiameterInput_Update, add);
            SetTextChangedCommandHandler("ShtCounterboreDiameterInput", this.ShtCounterboreDiameterInput_TextChanged, add);
            UICommandHelper.SetCommandHandlers("ShtCounterboreDepthInput", null, this.ShtCounterboreDepthInput_Update, add);
            SetTextChangedCommandHandler("ShtCounterboreDepthInput", this.ShtCounterboreDepthInput_TextChanged, add);

            // Drill point
            UICommandHelper.SetCommandHandlers("ShtDrillPoint", this.ShtDrillPoint_Execute, this.ShtDrillPoint_Update, add);
            UICommandHelper.SetCommandHandlers("ShtDrillPointAngleLabel", null, this.ShtDrillPointAngleLabel_Update, add);
            UICommandHelper.SetCommandHandlers("ShtDrillPointAngleInput", null, this.ShtDrillPointAngleInput_Update, add);
            SetTextChangedCommandHandler("ShtDrillPointAngleInput", this.ShtDrillPointAngleInput_TextChanged, add);
            UICommandHelper.SetCommandHandlers("ShtDrillPointDepthToShoulder", this.ShtDrillPointDepthToShoulder_Execute, this.ShtDrillPointDepthToShoulder_Update, add);
            UICommandHelper.SetCommandHandlers("ShtDrillPointDepthToTip", this.ShtDrillPointDepthToTip_Execute, this.ShtDrillPointDepthToTip_Update, add);

            // Gallery

            if (add) {
                this.previewHelper = new StandardHolePreviewImageHelper();
            }
            else {
                // On remove, resets the preview command to a plain through-hole image before the
                // helper that drew the current images is disposed.
                UICommandManager.Instance.GetUICommand("ShtPreview").Image =
                    ImageResources.StandardHolePreview_0_Through;
                this.previewHelper.Dispose();
                this.previewHelper = null;
            }

            // Seven gallery commands are created on add only, with images drawn without
            // dimensions: four through-hole variants and three blind ones. The helper created just
            // above must already exist at this point.
            if (add) {
                CreateGalleryCommand("ShtGalleryThrough", Resources.ShtGalleryThrough, Resources.ShtGalleryThroughHint,
                    this.previewHelper.GetImage(StandardHolePreviewImageHelper.BaseType.Through,
                        false, false, false, StandardHolePreviewImageHelper.Dimensions.None));
                CreateGalleryCommand("ShtGalleryThroughCountersink", Resources.ShtGalleryThroughCountersink,
                    Resources.ShtGalleryThroughCountersink,
                    this.previewHelper.GetImage(StandardHolePreviewImageHelper.BaseType.Through,
                        true, false, false, StandardHolePreviewImageHelper.Dimensions.None));
                CreateGalleryCommand("ShtGalleryThroughCounterbore", Resources.ShtGalleryThroughCounterbore, Resources.ShtGalleryThroughCounterboreHint,
                    this.previewHelper.GetImage(StandardHolePreviewImageHelper.BaseType.Through,
                        false, true, false, StandardHolePreviewImageHelper.Dimensions.None));
                CreateGalleryCommand("ShtGalleryThroughCounterboreCountersink", Resources.ShtGalleryThroughCounterboreCountersink, Resources.ShtGalleryThroughCounterboreCountersinkHint,
                    this.previewHelper.GetImage(StandardHolePreviewImageHelper.BaseType.Through,
                        true, true, false, StandardHolePreviewImageHelper.Dimensions.None));

                CreateGalleryCommand("ShtGalleryBlind", Resources.ShtGalleryBlind, Resources.ShtGalleryBlindHint,
                    this.previewHelper.GetImage(StandardHolePreviewImageHelper.BaseType.Blind,
                        false, false, false, StandardHolePreviewImageHelper.Dimensions.None));
                CreateGalleryCommand("ShtGalleryBlindPoint", Resources.ShtGalleryBlindPoint, Resources.ShtGalleryBlindPointHint,
                    this.previewHelper.GetImage(StandardHolePreviewImageHelper.BaseType.DrillPointToTip,
                        false, false, false, StandardHolePreviewImageHelper.Dimensions.None));
                CreateGalleryCommand("ShtGalleryBlindPointThreaded", Resources.ShtGalleryBlindPointThreaded,
                    Resources.ShtGalleryBlindPointThreadedHint,
                    this.previewHelper.GetImage(StandardHolePreviewImageHelper.BaseType.DrillPointToTip,
                        false, false, true, StandardHolePreviewImageHelper.Dimensions.None));
            }

            // Execute handlers are set or cleared in both directions, while the commands
            // themselves were created only in the add branch above.
            UICommandHelper.SetCommandHandlers("ShtGalleryThrough", this.ShtGalleryThrough_Execute, null, add);
            UICommandHelper.SetCommandHandlers("ShtGalleryThroughCountersink", this.ShtGalleryThroughCountersink_Execute, null, add);
            UICommandHelper.SetCommandHandlers("ShtGalleryThroughCounterbore", this.ShtGalleryThroughCounterbore_Execute, null, add);
            UICommandHelper.SetCommandHandlers("ShtGalleryThroughCounterboreCountersink", this.ShtGalleryThroughCounterboreCountersink_Execute, null, add);
            UICommandHelper.SetCommandHandlers("ShtGalleryBlind", this.ShtGalleryBlind_Execute, null, add);
            UICommandHelper.SetCommandHandlers("ShtGalleryBlindPoint", this.ShtGalleryBlindPoint_Execute, null, add);
            UICommandHelper.SetCommandHandlers("ShtGalleryBlindPointThreaded", this.ShtGalleryBlindPointThreaded_Execute, null, add);

            // The close command and its ribbon group are hidden while editing an existing hole, as
            // set by their Update handlers below.
            UICommandHelper.SetCommandHandlers("ShtClose", this.shtCloseCommand_Execute, this.shtCloseCommand_Update, add);
            UICommandHelper.SetCommandHandlers("ShtCloseRibbonGroup", null, this.shtCloseRibbonGroupCommand_Update, add);
        }

        /// <summary>
        /// Registers a new UICommand with the manager. AddGalleryGroup's SetUICommand later binds
        /// gallery buttons to these commands by name.
        /// </summary>
        private static UICommand CreateGalleryCommand(string uiCommandName, string text, string hint, Image image)
        {
            UICommand newUICommand = new UICommand();
            newUICommand.CommandName = uiCommandName;
            newUICommand.Text = text;
            newUICommand.Hint = hint;
            newUICommand.Image = image;
            UICommandManager.Instance.UICommands.Add(newUICommand);
            return newUICommand;
        }

        private void ShtSizeInput_Execute(object sender, UICommandEventArgs e)
        {
            if (!this.IsEnabled) return;
        }

        /// <summary>
        /// Each Update handler does nothing while the tab is disabled. Otherwise it sets Enabled or
        /// Checked from the fields on every refresh, so the controls follow the fields rather than
        /// holding state of their own.
        /// </summary>
        private void ShtSizeInput_Update(object sender, EventArgs e)
        {
            if (!this.IsEnabled) return;
            ((UICommand)sender).Enabled = this.standardHole;
        }

        private void ShtSizeLabel_Update(object sender, EventArgs e)
        {
            if (!this.IsEnabled) return;
            ((UICommand)sender).Enabled = this.standardHole;
        }

        private void ShtFitLabel_Update(object sender, EventArgs e)
        {
            if (!this.IsEnabled) return;
            ((UICommand)sender).Enabled = this.standardHole;
        }

        /// <summary>
        /// The fit combo is enabled only when a fit applies and there is more than one choice. A
        /// size whose only choice is Basic leaves the combo disabled.
        /// </summary>
        private void ShtFitInput_Update(object sender, EventArgs e)
        {
            if (!this.IsEnabled) return;
            ((UICommand)sender).Enabled = this.CanFit && this.fitDriver.ItemCount > 1;
        }

        private void ShtDiameterInput_Execute(object sender, UICommandEventArgs e)
        {
            if (!this.IsEnabled) return;
        }

        private void ShtDiameterInput_Update(object sender, EventArgs e)
        {
            if (!this.IsEnabled) return;
        }

        /// <summary>
        /// Finds the named drill for a diameter. A tapped hole matches the tap drill decimal;
        /// otherwise the chosen fit's decimal is matched. Basic, no fit, a missing decimal or any
        /// mismatch gives null. For example, a CloseFit diameter equal to CloseFitDecimal within
        /// tolerance returns CloseFitDrill, while a slightly edited diameter returns null.
        /// </summary>
        private static string GetDrillSize(HoleParameters fastener, HoleFit? fit, bool threaded, double value)
        {
            if (fastener == null) return null;

            if (threaded) {
                if (fastener.TapDecimal != null) {
                    if (Accuracy.EqualLengths(value, fastener.TapDecimal.Value)) {
                        return fastener.TapDrill;
                    }
                }
            }
            else {
                if (fit.HasValue) {
                    switch (fit.Value) {
                        case HoleFit.Basic:
                            break;
                        case HoleFit.CloseFit:
                            if (fastener.CloseFitDecimal != null) {
                                if (Accuracy.EqualLengths(value, fastener.CloseFitDecimal.Value)) {
                                    return fastener.CloseFitDrill;
                                }
                            }
                            break;
                        case HoleFit.MediumFit:
                            if (fastener.MediumFitDecimal != null) {
                                if (Accuracy.EqualLengths(value, fastener.MediumFitDecimal.Value)) {
                                    return fastener.MediumFitDrill;
                                }
                            }
                            break;
                        case HoleFit.FreeFit:
                            if (fastener.FreeFitDecimal != null) {
                                if (Accuracy.EqualLengths(value, fastener.FreeFitDecimal.Value)) {
                                    return fastener.FreeFitDrill;
                                }
                            }
                            break;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Without a series, the stored drill name is used whatever the value. With a series, the
        /// name is derived from the value, so the prefix disappears once the diameter no longer
        /// matches a drill.
        /// </summary>
        private string DrillPrefixProvider(double value) {
            if (this.series == null) {
                return drillSize;
            } else {
                return GetDrillSize(this.fastener, this.fit, this.threaded, value);
            }
        }

        private void ShtDiameterInput_TextChanged(object sender, UICommandTextChangedEventArgs e)
        {
            // drillSize is passed as the out argument, so every diameter edit replaces it.
            // Boldness is set against the table's default diameter.
            this.HandleDiameterTextChanged(sender, e, ref diameter, out this.drillSize, this.DefaultDiameter, DrillPrefixProvider);
        }

        private void ShtPreview_Update(object sender, EventArgs e)
        {
            if (!this.IsEnabled) return;

            UICommand command = (UICommand)sender;

            // The small image is redrawn on every update, so it follows the focused text box. The
            // larger callout image is rebuilt only when it is stale.
            command.Image = this.GetHolePreviewImage();

            // We need to set the hint, to clear out the help string that was assigned for the
            // gallery list.
            command.Hint = " ";

            if (!this.previewImageValid) {
                // Disposes the previous callout bitmap before replacing it, since each rebuild
                // allocates a new one.
                if (command.LargeImage != null) command.LargeImage.Dispose();
                command.LargeImage = this.CreateCalloutPreviewImage();
                this.previewImageValid = true;
            }
        }

        // PRIVATE

        private StandardHolePreviewImageHelper.Dimensions GetDimensionTypeFromControlFocus()
        {
            // The first focused box in this order wins. When no box is focused, None is returned,
            // the same value the gallery images use.
            if (this.holeDiameterTextBoxItem.Focused) {
                return StandardHolePreviewImageHelper.Dimensions.HoleDiameter;
            }
            else if (this.holeDepthTextBoxItem.Focused) {
                return StandardHolePreviewImageHelper.Dimensions.HoleDepth;
            }
            else if (this.countersinkDiameterTextBoxItem.Focused) {
                return StandardHolePreviewImageHelper.Dimensions.CountersinkDiameter;
            }
            else if (this.countersinkAngleTextBoxItem.Focused) {
                return StandardHolePreviewImageHelper.Dimensions.CountersinkAngle;
            }
            else if (this.counterboreDiameterTextBoxItem.Focused) {
                return StandardHolePreviewImageHelper.Dimensions.CounterboreDiameter;
            }
            else if (this.counterboreDepthTextBoxItem.Focused) {
                return StandardHolePreviewImageHelper.Dimensions.CounterboreDepth;
            }
            else if (this.threadDepthTextBoxItem.Focused) {
                return StandardHolePreviewImageHelper.Dimensions.ThreadDepth;
            }
            else if (this.pointAngleTextBoxItem.Focused) {
                return StandardHolePreviewImageHelper.Dimensions.DrillPointAngle;
            }

            return StandardHolePreviewImageHelper.Dimensions.None;
        }

        private void ShtBlindHole_Execute(object sender, UICommandEventArgs e)
        {
            if (!this.IsEnabled) return;

            // Toggles between blind and through. UpdateDiameter then resets the diameter to the
            // table default and refreshes the boxes, but it returns early without a series or
            // fastener, and no scene regeneration happens in that case.
            this.throughHole = !this.throughHole;

            this.UpdateDiameter();

            this.ModifySelectedHoleIfInEditMode();
        }

        private void ShtBlindHole_Update(object sender, EventArgs e)
        {
            // Checked means the hole is blind.
            if (!this.IsEnabled) return;
            ((UICommand)sender).Checked = !this.throughHole;
        }

        private void ShtHoleDepthLabel_Update(object sender, EventArgs e)
        {
            if (!this.IsEnabled) return;
            ((UICommand)sender).Enabled = !this.throughHole;
        }

        private void ShtHoleDepthInput_Update(object sender, EventArgs e)
        {
            if (!this.IsEnabled) return;
            ((UICommand)sender).Enabled = !this.throughHole;
        }

        private void ShtHoleDepthInput_TextChanged(object sender, UICommandTextChangedEventArgs e)
        {
            // No base value is given, so this box is never bold. Blank text stores null here.
            this.HandleLengthTextChanged(sender, e, ref this.holeDepth, baseValue: null);
        }

        private void ShtTapped_Execute(object sender, UICommandEventArgs e)
        {
            if (!this.IsEnabled) return;

            // Toggling the thread switches DefaultDiameter between the tap drill decimal and the
            // fit diameter. UpdateDiameter applies that switch when a series and fastener exist.
            this.threaded = !this.threaded;

            this.UpdateDiameter();
            this.ModifySelectedHoleIfInEditMode();
        }

        private void ShtTapped_Update(object sender, EventArgs e)
        {
            if (!this.IsEnabled) return;
            UICommand command = (UICommand)sender;
            command.Checked = this.threaded;
            command.Enabled = CanTap;
        }

        private void ShtCosmeticThread_Execute(object sender, UICommandEventArgs e)
        {
            if (!this.IsEnabled) return;

            this.cosmeticThread = !this.cosmeticThread;
            UpdateScenes();
            this.ModifySelectedHoleIfInEditMode();
        }

        private void ShtCosmeticThread_Update(object sender, EventArgs e)
        {
            if (!this.IsEnabled) return;
            var command = (UICommand)sender;

            // Needs tapping to be possible, the hole to be threaded and a tap depth to be set;
            // only then is the thread size table consulted. The disabled hint appears only when
            // everything except the size entry is present. Checked also needs the size, so the
            // field can stay true while the box shows unchecked, and CreationInfo repeats the
            // check.
            bool enabled = this.CanTap && this.threaded && (this.threadDepth != null);
            bool cosmeticSizeExists = enabled && DoesCosmeticThreadSizeExist(this.series.SeriesName, this.fastener.FastenerName);
            command.DisabledHint = (enabled && !cosmeticSizeExists) ? Resources.ShtCosmeticThreadDisabledHint : null;
            command.Enabled = enabled && cosmeticSizeExists;
            command.Checked = this.cosmeticThread && cosmeticSizeExists;
        }

        private static bool DoesCosmeticThreadSizeExist(string seriesName, string fastenerName)
        {
            NominalThreadSizeTable table;
            // Both the series table and the size name must be found. A missing table gives false
            // before any size lookup is made.
            if (!NominalThreadSizeTable.TryGetTable(seriesName, out table)) {
                return false;
            }
            int index;
            return table.TryGetSizeIndex(fastenerName, out index);
        }

        private void ShtTapDistanceLabel_Update(object sender, EventArgs e)
        {
            if (!this.IsEnabled) return;
            ((UICommand)sender).Enabled = CanTap && this.threaded;
        }

        private void ShtTapDistanceInput_Update(object sender, EventArgs e)
        {
            if (!this.IsEnabled) return;
            ((UICommand)sender).Enabled = CanTap && this.threaded;
        }

        private void ShtTapDistanceInput_TextChanged(object sender, UICommandTextChangedEventArgs e)
        {
            // With treatEmptyAsZero, clearing the box stores a tap depth of 0 rather than null.
            // PopulateForSelectedObject turns a zero tap depth back into null when it loads a
            // hole.
            this.HandleLengthTextChanged(sender, e, ref this.threadDepth, baseValue: null, treatEmptyAsZero: true);
        }

        private void ShtCountersink_Execute(object sender, UICommandEventArgs e)
        {
            if (!this.IsEnabled) return;

            // Only the flag flips. The stored countersink diameter and angle are kept, so turning
            // the countersink back on restores them.
            this.countersink = !this.countersink;

            UpdateScenes();
            this.ModifySelectedHoleIfInEditMode();
        }

        private void ShtCountersink_Update(object sender, EventArgs e)
        {
            if (!this.IsEnabled) return;
            UICommand command = (UICommand)sender;
            command.Checked = this.Countersink;
            command.Enabled = CanCountersink;
        }

        private void ShtCountersinkDiameterLabel_Update(object sender, EventArgs e)
        {
            if (!this.IsEnabled) return;
            ((UICommand)sender).Enabled = this.Countersink;
        }

        private void ShtCountersinkAngleLabel_Update(object sender, EventArgs e)
        {
            if (!this.IsEnabled) return;
            ((UICommand)sender).Enabled = this.Countersink;
        }

        private void ShtCountersinkDiameterInput_Update(object sender, EventArgs e)
        {
            if (!this.IsEnabled) return;
            ((UICommand)sender).Enabled = this.Countersink;
        }

        private void ShtCountersinkAngleInput_Update(object sender, EventArgs e)
        {
            if (!this.IsEnabled) return;
            ((UICommand)sender).Enabled = this.Countersink;
        }

        private void ShtCountersinkDiameterInput_TextChanged(object sender,
                UICommandTextChangedEventArgs e) {
            // The base value is the size's own countersink diameter, and it is null without a
            // size, in which case the box stays regular.
            this.HandleLengthTextChanged(sender, e, ref countersinkDiameter, baseValue: this.fastener?.CountersinkDiameter);
        }
        
        private void ShtCountersinkAngleInput_TextChanged(object sender, UICommandTextChangedEventArgs e)
        {
            this.HandleAngleTextChanged(sender, e, ref countersinkAngle, baseValue: this.fastener?.CountersinkAngle);
        }

        private void ShtCounterbore_Execute(object sender, UICommandEventArgs e)
        {
            if (!this.IsEnabled) return;

            // Flips the flag and keeps the stored counterbore diameter and depth for later use.
            this.counterbore = !this.counterbore;

            UpdateScenes();
            this.ModifySelectedHoleIfInEditMode();
        }

        private void ShtCounterbore_Update(object sender, EventArgs e)
        {
            if (!this.IsEnabled) return;

            UICommand uiCommand = (UICommand) sender;
            uiCommand.Checked = this.Counterbore;
            uiCommand.Enabled = CanCounterbore;
        }

        private void ShtCounterboreDiameterLabel_Update(object sender, EventArgs e)
        {
            if (!this.IsEnabled) return;
            ((UICommand)sender).Enabled = this.Counterbore;
        }

        private void ShtCounterboreDepthLabel_Update(object sender, EventArgs e)
        {
            if (!this.IsEnabled) return;
            ((UICommand)sender).Enabled = this.Counterbore;
        }
        
        private void ShtCounterboreDiameterInput_Update(object sender, EventArgs e)
        {
            if (!this.IsEnabled) return;
            ((UICommand)sender).Enabled = this.Counterbore;
        }

        private void ShtCounterboreDepthInput_Update(object sender, EventArgs e)
        {
            if (!this.IsEnabled) return;
            ((UICommand)sender).Enabled = this.Counterbore;
        }

        private void ShtCounterboreDiameterInput_TextChanged(object sender,
            UICommandTextChangedEventArgs e)
        {
            // Compared against the size's table counterbore diameter for boldness.
            this.HandleLengthTextChanged(sender, e, ref counterboreDiameter, this.fastener?.CounterboreDiameter);
        }

        private void ShtCounterboreDepthInput_TextChanged(object sender,
            UICommandTextChangedEventArgs e) {
            this.HandleLengthTextChanged(sender, e, ref counterboreDepth, this.fastener?.CounterboreDepth);
        }

        private void ShtDrillPoint_Execute(object sender, UICommandEventArgs e)
        {
            if (!this.IsEnabled) return;

            // The flag flips even for a through hole, where the DrillPoint property masks it. The
            // stored value returns once the hole is blind again.
            this.drillPoint = !this.drillPoint;

            UpdateScenes();
            this.ModifySelectedHoleIfInEditMode();
        }

        private void ShtDrillPoint_Update(object sender, EventArgs e)
        {
            if (!this.IsEnabled) return;
            UICommand command = (UICommand)sender;
            command.Checked = this.DrillPoint;
            command.Enabled = CanDrillPoint;
        }

        private void ShtDrillPointAngleLabel_Update(object sender, EventArgs e)
        {
            if (!this.IsEnabled) return;
            ((UICommand)sender).Enabled = this.DrillPoint;
        }

        private void ShtDrillPointAngleInput_Update(object sender, EventArgs e)
        {
            if (!this.IsEnabled) return;
            ((UICommand)sender).Enabled = this.DrillPoint;
        }

        private void ShtDrillPointAngleInput_TextChanged(object sender, UICommandTextChangedEventArgs e)
        {
            // No base value is given, so the angle box is never bold.
            this.HandleAngleTextChanged(sender, e, ref drillPointAngle, baseValue: null);
        }

        private void ShtDrillPointDepthToShoulder_Execute(object sender, UICommandEventArgs e)
        {
            if (!this.IsEnabled) return;

            // Flips between ToShoulder and ToDrillPointTip, and any other value becomes
            // ToShoulder. No scene regeneration happens here; only the callout is marked stale and
            // edited holes are rewritten.
            this.depthMeasurement = this.depthMeasurement == HoleDepthMeasurementType.ToShoulder ?
                HoleDepthMeasurementType.ToDrillPointTip :
                HoleDepthMeasurementType.ToShoulder;

            this.ModifySelectedHoleIfInEditMode();
        }

        private void ShtDrillPointDepthToShoulder_Update(object sender, EventArgs e)
        {
            if (!this.IsEnabled) return;
            UICommand command = (UICommand)sender;
            // Checked shows which of the two depth references is active, and the command is
            // enabled only with an active drill point.
            command.Checked = this.depthMeasurement == HoleDepthMeasurementType.ToShoulder;
            command.Enabled = DrillPoint;
        }

        private void ShtDrillPointDepthToTip_Execute(object sender, UICommandEventArgs e)
        {
            if (!this.IsEnabled) return;

            // Performs the same flip as the shoulder command, so pressing either button swaps the
            // two states.
            this.depthMeasurement = this.depthMeasurement == HoleDepthMeasurementType.ToShoulder ?
                HoleDepthMeasurementType.ToDrillPointTip :
                HoleDepthMeasurementType.ToShoulder;

            this.ModifySelectedHoleIfInEditMode();
        }

        private void ShtDrillPointDepthToTip_Update(object sender, EventArgs e)
        {
            if (!this.IsEnabled) return;
            UICommand command = (UICommand)sender;
            command.Checked = this.depthMeasurement == HoleDepthMeasurementType.ToDrillPointTip;
            command.Enabled = DrillPoint;
        }

        private void ShtGalleryThrough_Execute(object sender, UICommandEventArgs e)
        {
            if (!this.IsEnabled) return;

            // Each gallery entry sets all five feature flags at once. Stored dimensions are kept.
            // Unlike the tap toggle, UpdateDiameter is not called, so the diameter stays as it was
            // even when tapping changes.
            this.throughHole = true;
            this.countersink = false;
            this.counterbore = false;
            this.drillPoint = false;
            this.threaded = false;

            UpdateScenes();
            this.ModifySelectedHoleIfInEditMode();
        }

        private void ShtGalleryThroughCountersink_Execute(object sender, UICommandEventArgs e)
        {
            if (!this.IsEnabled) return;

            this.throughHole = true;
            this.countersink = true;
            this.counterbore = false;
            this.drillPoint = false;
            this.threaded = false;

            UpdateScenes();
            this.ModifySelectedHoleIfInEditMode();
        }

        private void ShtGalleryThroughCounterbore_Execute(object sender, UICommandEventArgs e)
        {
            if (!this.IsEnabled) return;

            this.throughHole = true;
            this.countersink = false;
            this.counterbore = true;
            this.drillPoint = false;
            this.threaded = false;

            UpdateScenes();
            this.ModifySelectedHoleIfInEditMode();
        }

        private void ShtGalleryThroughCounterboreCountersink_Execute(object sender, UICommandEventArgs e)
        {
            if (!this.IsEnabled) return;

            this.throughHole = true;
            this.countersink = true;
            this.counterbore = true;
            this.drillPoint = false;
            this.threaded = false;

            UpdateScenes();
            this.ModifySelectedHoleIfInEditMode();
        }

        private void ShtGalleryBlind_Execute(object sender, UICommandEventArgs e)
        {
            if (!this.IsEnabled) return;

            // Blind entries leave holeDepth untouched, so the last depth entered, or the size's
            // default depth, applies.
            this.throughHole = false;
            this.countersink = false;
            this.counterbore = false;
            this.drillPoint = false;
            this.threaded = false;

            UpdateScenes();
            this.ModifySelectedHoleIfInEditMode();
        }

        private void ShtGalleryBlindPoint_Execute(object sender, UICommandEventArgs e)
        {
            if (!this.IsEnabled) return;

            this.throughHole = false;
            this.countersink = false;
            this.counterbore = false;
            this.drillPoint = true;
            this.threaded = false;

            UpdateScenes();
            this.ModifySelectedHoleIfInEditMode();
        }

        private void ShtGalleryBlindPointThreaded_Execute(object sender, UICommandEventArgs e)
        {
            if (!this.IsEnabled) return;

            this.throughHole = false;
            this.countersink = false;
            this.counterbore = false;
            this.drillPoint = true;
            // Threads the hole without moving the diameter to the tap drill decimal, because
            // UpdateDiameter is not called here.
            this.threaded = true;

            UpdateScenes();
            this.ModifySelectedHoleIfInEditMode();
        }

        private void shtCloseCommand_Execute(object sender, EventArgs e)
        {
            // Leaves hole creation by switching the window to the normal selection tool.
            SetToolCommand.Execute(Window, new SelectionTool(Window, SelectionToolMode.Normal), UICommandHelper.SelectCommand.Text, SetToolOperation.Initialize);
        }

        private void shtCloseCommand_Update(object sender, EventArgs e)
        {
            ((UICommand)sender).Visible = !this.IsEditing;
        }

        private void shtCloseRibbonGroupCommand_Update(object sender, EventArgs e)
        {
            ((UICommand)sender).Visible = !this.IsEditing;
        }

        // Misc

        public static new HoleRibbonManager Instance
        {
            // Hides the base Instance with one typed to this class and backed by
            // Singleton<HoleRibbonManager>.
            get { return Singleton<HoleRibbonManager>.Instance; }
        }

        private bool Countersink
        {
            get { return this.countersink; }
        }

        private bool Counterbore
        {
            get { return this.counterbore; }
        }

        private bool DrillPoint
        {
            // Masks the stored flag for through holes. With drillPoint true and throughHole true
            // it returns false.
            get { return this.drillPoint && !this.throughHole; }
        }

        private void SeriesDriverValueChanged(object sender, ValueChangedEventArgs<SeriesItem> e)
        {
            SeriesItem item = e.NewValue;
            // Three branches follow. A table series makes the hole standard. The drill chart keeps
            // any stored drill size. The no-chart entry clears the drill size. Both non-table
            // kinds clear the series, which empties the size list in SeriesNameChanged.
            if (item == null) return;

            switch (item.Type) {
                case SeriesItem.SeriesType.HoleTable:
                    this.standardHole = true;
                    this.useDrillChart = false;
                    this.series = e.NewValue.Series;
                    break;
                case SeriesItem.SeriesType.DrillChart:
                    this.standardHole = false;
                    this.useDrillChart = true;
                    this.series = null;
                    break;
                case SeriesItem.SeriesType.NoChart:
                    this.standardHole = false;
                    this.useDrillChart = false;
                    this.drillSize = null;
                    this.series = null;
                    break;
            }
            this.SeriesNameChanged();
            this.ModifySelectedHoleIfInEditMode();
        }

        private void FastenerDriverValueChanged(object sender, ValueChangedEventArgs<FastenerItem> e)
        {
            // FastenerChanged reloads every default from the new size, so countersink,
            // counterbore, depth and diameter values typed earlier are replaced.
            this.fastener = e.NewValue.Fastener;

            this.FastenerChanged();
            this.ModifySelectedHoleIfInEditMode();
        }

        private void fitDriver_ValueChanged(object sender, ValueChangedEventArgs<FitItem> e)
        {
            // UpdateDiameter swaps in the diameter belonging to the new fit, when a series and
            // fastener exist.
            this.fit = e.NewValue.Fit;

            this.UpdateDiameter();
            this.ModifySelectedHoleIfInEditMode();
        }

        private void SeriesNameChanged()
        {
            // The list is filled first so that fastener holds the new selection before
            // FastenerChanged reads it. The stored size for the series is asked for.
            this.PopulateFastenerDroplist(true);
            this.FastenerChanged();
        }

        private void PopulateFastenerDroplist(bool useStoredSetting)
        {
            // A non-standard hole or a missing series clears the list and the fastener, which also
            // stops FastenerChanged from loading table defaults.
            if (!this.standardHole) {
                this.fastenerDriver.ClearItems();
                this.fastener = null;
                return;
            }

            if (this.series == null) {
                this.fastenerDriver.ClearItems();
                this.fastener = null;
                return;
            }

            var newItems = new List<FastenerItem>();
            foreach (HoleParameters item in this.series.WalkSizes) {
                newItems.Add(new FastenerItem(item));
            }

            // Index 0 is passed first. A remembered size name for this series then overrides it
            // when useStoredSetting is true.
            this.fastenerDriver.SetItems(newItems.ToArray(), 0);

            StoredSetting setting;
            if (useStoredSetting && this.storedSettings.TryGetValue(this.series.SeriesName, out setting)) {
                this.fastenerDriver.SelectItem(setting.SelectedFastenerName);
            }

            FastenerItem selectedItem = this.fastenerDriver.SelectedItem;
            // The fastener changes only when the driver reports a selection, so with no selection
            // the previous fastener stays.
            if (selectedItem != null) this.fastener = selectedItem.Fastener;
        }

        private void FastenerChanged()
        {
            if (this.standardHole) {
                if ((this.series != null) && (this.fastener != null)) {
                    // Copies the size's countersink and counterbore values over the current ones.
                    // This discards edits made to those boxes.
                    this.countersinkDiameter = this.fastener.CountersinkDiameter;
                    this.countersinkAngle = this.fastener.CountersinkAngle;
                    this.counterboreDiameter = this.fastener.CounterboreDiameter;
                    this.counterboreDepth = this.fastener.CounterboreDepth;

                    // Basic is always listed, followed by each named fit that has a drill for this
                    // size, in the order close, medium, free.
                    var newItems = new List<FitItem>();
                    newItems.Add(new FitItem(HoleFit.Basic));
                    if (this.fastener.CloseFitDrill != null) {
                        newItems.Add(new FitItem(HoleFit.CloseFit));
                    }
                    if (this.fastener.MediumFitDrill != null) {
                        newItems.Add(new FitItem(HoleFit.MediumFit));
                    }
                    if (this.fastener.FreeFitDrill != null) {
                        newItems.Add(new FitItem(HoleFit.FreeFit));
                    }
                    this.fitDriver.SetItems(newItems.ToArray(), -1);
                    if (newItems.Count == 0) {
                        this.fit = null;
                    }
                    else if (newItems.Count == 1) {
                        this.fitDriver.SelectItem(0);
                        this.fit = this.fitDriver.SelectedItem.Fit;
                    }
                    else {
                        // With more than one choice, a through hole takes the first named fit and
                        // a blind hole takes Basic. For example, a size with close and free fits
                        // on a through hole selects index 1, which is CloseFit.
                        this.fitDriver.SelectItem(this.throughHole ? 1 : 0);
                        this.fit = this.fitDriver.SelectedItem.Fit;
                    }

                    // Depth, thread depth and drill size are reset before UpdateDiameter, so the
                    // boxes redrawn by UpdateTextFields all show the new size's defaults.
                    this.holeDepth = this.DefaultHoleDepth;
                    this.threadDepth = this.DefaultThreadDepth;
                    this.drillSize = null;
                    this.UpdateDiameter();
                    this.UpdateTextFields();
                    UpdateScenes();

                    StoredSetting setting;
                    // Remembers this size for the series, creating the entry the first time the
                    // series is used.
                    if (this.storedSettings.TryGetValue(this.series.SeriesName, out setting)) {
                        setting.SelectedFastenerName = this.fastener.FastenerName;
                    }
                    else {
                        this.storedSettings[this.series.SeriesName] = new StoredSetting { SelectedFastenerName = this.fastener.FastenerName};
                    }
                }
            }
            else {
                // Without a standard hole, the fit list is emptied and the boxes are redrawn. The
                // fit field itself keeps its value.
                this.fitDriver.ClearItems();
                this.UpdateTextFields();
            }
        }

        private void UpdateDiameter()
        {
            // Needs both a series and a size. When DefaultDiameter is null, the diameter is left
            // as it is, but the boxes are still refreshed and scenes regenerate.
            if (this.series == null) return;
            if (this.fastener == null) return;

            if (this.DefaultDiameter != null) this.diameter = this.DefaultDiameter.Value;
            this.UpdateTextFields();
            UpdateScenes();
        }

        private double? DefaultDiameter
        {
            get
            {
                // Checked in this order: no size gives null; a threaded hole gives the tap
                // decimal; a hole where a fit cannot apply, or with no fit chosen, gives the basic
                // diameter; otherwise the chosen fit's decimal is used, which can be null.
                if (this.fastener == null) return null;

                if (this.threaded) return this.fastener.TapDecimal;

                if (!this.CanFit || this.fit == null) return this.fastener.BasicDiameter;

                double? value = null;
                switch (this.fit) {
                    case HoleFit.Basic:
                        value = this.fastener.BasicDiameter;
                        break;
                    case HoleFit.CloseFit:
                        value = this.fastener.CloseFitDecimal;
                        break;
                    case HoleFit.MediumFit:
                        value = this.fastener.MediumFitDecimal;
                        break;
                    case HoleFit.FreeFit:
                        value = this.fastener.FreeFitDecimal;
                        break;
                }
                return value;
            }
        }

        private double? DefaultThreadDepth
        {
            get
            {
                if (this.series == null || this.fastener == null) {
                    return null;
                }

                // Scales the basic diameter by the user setting. A basic diameter of 10 with a
                // ratio of 1.5 gives a thread depth of 15.
                double threadRatio = UserSettings.Default.HoleSettings.DefaultThreadDepthRatio;
                return this.fastener.BasicDiameter*threadRatio;
            }
        }

        private double? DefaultHoleDepth
        {
            get
            {
                if (this.fastener == null) return null;

                double? threadDepth = this.DefaultThreadDepth;
                // Scales the default thread depth by the series ratio. A thread depth of 15 with a
                // depth ratio of 1.25 gives 18.75; a null thread depth gives null.
                double depthRatio = this.series.DepthRatio;

                return threadDepth == null ? (double?)null : threadDepth.Value*depthRatio;
            }
        }

        private void UpdateTextFields()
        {
            // Writes all eight boxes from the fields. Only the diameter box and the countersink
            // and counterbore boxes get base values, so only they can turn bold.
            this.SetLengthTextBox("ShtDiameterInput", this.diameter, this.DefaultDiameter, DrillPrefixProvider);
            this.SetLengthTextBox("ShtHoleDepthInput", this.holeDepth, baseValue: null);
            this.SetLengthTextBox("ShtCountersinkDiameterInput", this.countersinkDiameter, this.fastener?.CountersinkDiameter);
            this.SetAngleTextBox("ShtCountersinkAngleInput", this.countersinkAngle, this.fastener?.CountersinkAngle);
            this.SetLengthTextBox("ShtCounterboreDiameterInput", this.counterboreDiameter, this.fastener?.CounterboreDiameter);
            this.SetLengthTextBox("ShtCounterboreDepthInput", this.counterboreDepth, this.fastener?.CounterboreDepth);
            this.SetLengthTextBox("ShtTapDistanceInput", this.threadDepth, baseValue: null);
            this.SetAngleTextBox("ShtDrillPointAngleInput", this.drillPointAngle, baseValue: null);
        }

        private void ModifySelectedHoleIfInEditMode()
        {
            // Marks the callout stale first, so the preview follows edits even when no hole is
            // being edited.
            this.UpdateCalloutPreviewImage();

            if (!this.IsEditing) return;

            // Holes whose parameters equal the first selected hole are gathered, and one command
            // modifies them all. For example, with A, B equal to A, and C different, only A and B
            // are changed.
            INominalHole[] array = Window.RootContext.FilterSelection<INominalHole>().ToArray();
            if (array.Length == 0) return;

            List<INominalHole> selection = new List<INominalHole>();
            selection.Add(array[0]);
            for (int i = 1; i < array.Length; i++) {
                if (NominalHole.EqualParameters(array[0], array[i])) {
                    selection.Add(array[i]);
                }
            }

            Session.Current.ExecuteCommand(
                new ModifyStandardHolesCommand(Window, selection, this.CreationInfo));
        }

        private static bool CanCountersink
        {
            // A constant true, so the countersink toggle is always enabled.
            get { return true; }
        }

        private static bool CanCounterbore
        {
            get { return true; }
        }

        private bool CanDrillPoint
        {
            get { return !this.throughHole; }
        }

        private bool CanFit
        {
            // A fit applies only to standard holes that are not threaded, since a threaded hole
            // uses the tap drill.
            get { return this.standardHole && !this.threaded; }
        }

        private bool CanTap
        {
            get { return this.standardHole; }
        }

        // Preview gallery commands

        private void shtPreviewCommand_Initialize(object sender, EventArgs e)
        {
            ButtonItem button = UICommandManager.Instance.GetUICommand("ShtPreview").Components
                .GetFirstMember() as ButtonItem;

            // The gallery is rebuilt only while the button has exactly one sub item. After it is
            // built the count differs, so later Initialize calls leave it alone.
            if (button.SubItems.Count == 1) {
                button.SubItems.Clear();
                AddGalleryGroup(button, Resources.ShtGalleryThroughGroup, new[] {
                    "ShtGalleryThrough",
                    "ShtGalleryThroughCountersink",
                    "ShtGalleryThroughCounterbore",
                    "ShtGalleryThroughCounterboreCountersink" });
                AddGalleryGroup(button, Resources.ShtGalleryBlindGroup, new[] {
                    "ShtGalleryBlind",
                    "ShtGalleryBlindPoint",
                    "ShtGalleryBlindPointThreaded" });
            }
        }

        private static void AddGalleryGroup(ButtonItem rootButtonItem, string label, string[] uiCommandNames)
        {
            // Each group adds a label, then a white horizontal container holding one button per
            // gallery command. SetUICommand binds each button to its command by name.
            LabelItem labelItem = CoreCommandContainer.CreateGalleryLabelItem(label + "LabelItem", label, 10);
            rootButtonItem.SubItems.Add(labelItem);

            ItemContainer buttonContainer = new ItemContainer();
            buttonContainer.Orientation = eOrientation.Horizontal;
            buttonContainer.BackgroundStyle.BackColor = Color.White;
            rootButtonItem.SubItems.Add(buttonContainer);

            foreach (string uiCommandName in uiCommandNames) {
                ButtonItem button = new ButtonItem();
                button.Name = uiCommandName + "ButtonItem";
                button.ImagePaddingHorizontal = 10;
                button.ImagePaddingVertical = 10;
                buttonContainer.SubItems.Add(button);

                UICommandManager.Instance.SetUICommand(button, uiCommandName);
            }
        }

        private void PopulateControlsForCreation()
        {
            this.SeriesNameChanged();
            this.UpdateTextFields();
        }

        /// <summary>
        /// Delegates to NominalHole.EqualParameters, the same test ModifySelectedHoleIfInEditMode
        /// uses to group the selection.
        /// </summary>
        protected override bool HaveSameParameters(INominalHole evalA, INominalHole evalB)
        {
            return NominalHole.EqualParameters(evalA, evalB);
        }

        protected override void PopulateForSelectedObject(INominalHole hole)
        {
            // Clears the dimension fields first, so values the hole lacks do not carry over from
            // the previous selection.
            this.ResetAllControls();

            // When the hole's series name can be selected, the hole is standard. The size list is
            // filled without the stored setting, and the hole's own size is then selected.
            // FastenerChanged loads that size's defaults, which the hole's own values below
            // override.
            if (!string.IsNullOrEmpty(hole.SeriesName) && this.seriesDriver.SelectItem(hole.SeriesName)) {
                this.standardHole = true;
                this.series = this.seriesDriver.SelectedItem.Series;

                this.PopulateFastenerDroplist(false);
                if (!string.IsNullOrEmpty(hole.FastenerName)) {
                    this.fastenerDriver.SelectItem(hole.FastenerName);
                    this.fastener = this.fastenerDriver.SelectedItem.Fastener;
                    this.FastenerChanged();
                }
                if (hole.HoleFit != null) {
                    // Selects the fit by matching its enum value rather than its text.
                    this.fitDriver.SelectItem(item => item.Fit == hole.HoleFit.Value);
                    this.fit = hole.HoleFit;
                }
            }
            else {
                this.standardHole = false;
                // Any other hole counts as a drill chart hole when it carries a drill size name,
                // and as a no-chart hole when it does not.
                this.useDrillChart = (hole.DrillSize != null);
                this.seriesDriver.SelectItem(this.useDrillChart ?
                    Resources.ShtCustomDrillChartTableName :
                    Resources.ShtCustomNoChartTableName);
                this.series = null;
                this.PopulateFastenerDroplist(false);
            }

            // The hole's own values override the table defaults. A field is replaced only when the
            // hole has that value, so for example a countersink diameter without an angle still
            // updates the diameter.
            this.diameter = hole.HoleDiameter;
            if (this.standardHole) {
                this.drillSize = null;
            }
            else {
                this.drillSize = hole.DrillSize;
            }
            this.throughHole = (hole.HoleDepth == null);
            if (hole.HoleDepth != null) this.holeDepth = hole.HoleDepth.Value;
            // The countersink is on only when both its diameter and its angle exist. The
            // counterbore follows the same rule.
            this.countersink = ((hole.CountersinkDiameter != null) && (hole.CountersinkAngle != null));
            if (hole.CountersinkDiameter != null) this.countersinkDiameter = hole.CountersinkDiameter;
            if (hole.CountersinkAngle != null) this.countersinkAngle = hole.CountersinkAngle;
            this.counterbore = ((hole.CounterboreDiameter != null) && (hole.CounterboreDepth != null));
            if (hole.CounterboreDiameter != null) this.counterboreDiameter = hole.CounterboreDiameter;
            if (hole.CounterboreDepth != null) this.counterboreDepth = hole.CounterboreDepth;
            // The drill point is turned on only when the hole has an angle. The depth reference
            // changes only when the hole stores one.
            if (hole.DrillPointAngle != null) {
                this.drillPoint = true;
                this.drillPointAngle = hole.DrillPointAngle.Value;
                if (hole.DepthMeasurement != null) this.depthMeasurement = hole.DepthMeasurement.Value;
            }
            if (hole.TapDepth != null) {
                this.threaded = true;
                this.threadDepth = hole.TapDepth.Value;
                // A zero tap depth is shown as an empty box, matching the 0 stored when that box
                // is cleared.
                if (this.threadDepth.HasValue && Accuracy.LengthIsZero(this.threadDepth.Value)) {
                    this.threadDepth = null;
                }
                this.cosmeticThread = hole.CosmeticThread;
            }
            this.UpdateTextFields();

            this.UpdateCalloutPreviewImage();
        }

        /// <summary>
        /// Resets the dimensions and the four feature flags, then redraws the boxes. The through
        /// flag, fit, cosmetic flag, drill point angle and depth reference are not touched here.
        /// </summary>
        private void ResetAllControls()
        {
            this.diameter = 0;
            this.drillSize = null;
            this.holeDepth = null;
            this.threadDepth = null;
            this.countersink = false;
            this.countersinkDiameter = null;
            this.countersinkAngle = null;
            this.counterbore = false;
            this.counterboreDiameter = null;
            this.counterboreDepth = null;
            this.drillPoint = false;
            this.threaded = false;

            this.UpdateTextFields();
        }
    }
}

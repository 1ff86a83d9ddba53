using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using DevComponents.DotNetBar;
using OblaLio.Properties;

namespace OblaLio
{
    /// <summary>
    /// Drop-down that picks a line weight: the button and each item show the weight's name beside a
    /// line of its thickness. With ShowSameAs the first item is "by layer", which picks no weight
    /// (LineWeight.None). A pick raises ItemPicked with the weight.
    /// </summary>
    internal class LineWeightCombo : ButtonItem
    {
        /// <summary>Samples by weight, shared by the main window's combo.</summary>
        public static readonly Dictionary<LineWeight, Image> MainImageCache = new Dictionary<LineWeight, Image>();

        /// <summary>Samples drawn in the override color, shared by the main window's combo.</summary>
        public static readonly Dictionary<LineWeight, Image> MainOverridenImageCache = new Dictionary<LineWeight, Image>();

        /// <summary>
        /// The "by layer" item in the current language. Cleared on a language change; the combos
        /// then rebuild their items, with a new one.
        /// </summary>
        public static ButtonItem lineWeightSameAsLayerButton;

        private const int SampleWidth = 80;
        private const int SampleHeight = 16;

        private readonly Dictionary<LineWeight, Image> imageCache;
        private readonly Dictionary<LineWeight, Image> overriddenImageCache;
        private ButtonItem builtWithSameAs;
        private bool built;
        private LineWeight selectedItem;

        public event EventHandler<ItemPickedEventArgs<LineWeight>> ItemPicked;

        public LineWeightCombo(Dictionary<LineWeight, Image> imageCache, Dictionary<LineWeight, Image> overriddenImageCache)
        {
            this.imageCache = imageCache;
            this.overriddenImageCache = overriddenImageCache;
            ButtonStyle = eButtonStyle.ImageAndText;
            AutoExpandOnClick = true;
            PopupOpen += (sender, e) => UpdateContents();
        }

        /// <summary>Whether the list starts with the "by layer" item.</summary>
        public bool ShowSameAs { get; set; }

        /// <summary>
        /// The checked weight; setting a weight also shows it on the button, setting None leaves
        /// the button as it is.
        /// </summary>
        public LineWeight SelectedItem
        {
            get { return selectedItem; }
            set
            {
                selectedItem = value;
                foreach (BaseItem item in SubItems)
                {
                    if (item is ButtonItem button && button.Tag is LineWeight weight)
                        button.Checked = value.IsValid && weight == value;
                }
                if (value.IsValid)
                    UpdateImage(value, false);
            }
        }

        /// <summary>
        /// Shows the weight on the button, its line in the override color when the selection
        /// overrides its layer's weight; None (several weights) shows no weight.
        /// </summary>
        public void UpdateImage(LineWeight weight, bool overridden)
        {
            if (!weight.IsValid)
            {
                Text = "";
                Image = null;
                return;
            }
            Text = GetText(weight);
            Image = GetSample(weight, overridden);
        }

        /// <summary>A logical weight's shown name, or a thickness in millimetres.</summary>
        private static string GetText(LineWeight weight)
        {
            string translated;
            if (weight.LogicalWeight.HasValue
                && LineWeight.TryGetTranslatedStringFromInvariantString(LineWeight.GetLineWeightInvariantString(weight), out translated))
                return translated;
            return weight.Weight.HasValue ? string.Format(CultureInfo.CurrentCulture, "{0:0.##} mm", weight.Weight.Value * 1000) : "";
        }

        private Image GetSample(LineWeight weight, bool overridden)
        {
            Dictionary<LineWeight, Image> cache = overridden ? overriddenImageCache : imageCache;
            Image image;
            if (cache.TryGetValue(weight, out image))
                return image;

            // Logical weights draw 1, 2 and 3 pixels thick (the composite ones as thick); a
            // thickness is drawn at 96 pixels an inch, 1 to 8 pixels.
            int pixels = weight.LogicalWeight.HasValue
                ? Math.Min((int)weight.LogicalWeight.Value, 3)
                : Math.Max(1, Math.Min(8, (int)Math.Round(weight.Weight.Value / 0.0254 * 96)));
            var bitmap = new Bitmap(SampleWidth, SampleHeight);
            using (Graphics g = Graphics.FromImage(bitmap))
            using (var brush = new SolidBrush(overridden ? SystemColors.HotTrack : SystemColors.ControlText))
            {
                g.FillRectangle(brush, 0, (SampleHeight - pixels) / 2, SampleWidth, pixels);
            }
            cache[weight] = bitmap;
            return bitmap;
        }

        /// <summary>Whether the items were never built or were built in another language.</summary>
        public bool NeedsUpdateContents()
        {
            return !built || (ShowSameAs && builtWithSameAs != lineWeightSameAsLayerButton);
        }

        /// <summary>Builds the items again (the default weights, after "by layer") when they are out of date.</summary>
        public void UpdateContents()
        {
            if (!NeedsUpdateContents())
                return;
            SubItems.Clear();
            if (ShowSameAs)
            {
                if (lineWeightSameAsLayerButton == null)
                    lineWeightSameAsLayerButton = new ButtonItem("lineWeightSameAsLayer", Resources.LineStyleByLayer);
                builtWithSameAs = lineWeightSameAsLayerButton;
                AddItem(lineWeightSameAsLayerButton.Text, LineWeight.None);
            }
            foreach (LineWeight weight in LineWeight.DefaultWeights)
                AddItem(GetText(weight), weight);
            built = true;
            SelectedItem = selectedItem;
        }

        private void AddItem(string text, LineWeight weight)
        {
            var item = new ButtonItem("", text);
            item.ButtonStyle = eButtonStyle.ImageAndText;
            item.Tag = weight;
            if (weight.IsValid)
                item.Image = GetSample(weight, false);
            item.Click += item_Click;
            item.Disposed += (a, b) => item.Click -= item_Click;
            SubItems.Add(item);
        }

        private void item_Click(object sender, EventArgs e)
        {
            LineWeight weight = (sender as ButtonItem)?.Tag is LineWeight picked ? picked : LineWeight.None;
            ClosePopup();
            SelectedItem = weight;
            ItemPicked?.Invoke(this, new ItemPickedEventArgs<LineWeight>(weight));
        }
    }
}

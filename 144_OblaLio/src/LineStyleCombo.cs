using System;
using System.Collections.Generic;
using System.Drawing;
using DevComponents.DotNetBar;
using OblaLio.Properties;

namespace OblaLio
{
    /// <summary>
    /// Drop-down that picks a line style: the button and each item show the style's name beside a
    /// sample of its dash pattern. With ShowSameAs the first item is "by layer", which picks no style
    /// (null). A pick raises ItemPicked with the style.
    /// </summary>
    internal class LineStyleCombo : ButtonItem
    {
        /// <summary>Samples by style name, shared by the main window's combo.</summary>
        public static readonly Dictionary<string, Image> MainImageCache = new Dictionary<string, Image>();

        /// <summary>Samples drawn in the override color, shared by the main window's combo.</summary>
        public static readonly Dictionary<string, Image> MainOverridenImageCache = new Dictionary<string, Image>();

        /// <summary>
        /// The "by layer" item in the current language. Cleared on a language change; the combos
        /// then rebuild their items, with a new one.
        /// </summary>
        public static ButtonItem lineStyleSameAsLayerButton;

        private const int SampleWidth = 80;
        private const int SampleHeight = 16;

        private readonly Dictionary<string, Image> imageCache;
        private readonly Dictionary<string, Image> overriddenImageCache;
        private ButtonItem builtWithSameAs;
        private bool built;
        private ILineStyle selectedItem;

        public event EventHandler<ItemPickedEventArgs<ILineStyle>> ItemPicked;

        public LineStyleCombo(Dictionary<string, Image> imageCache, Dictionary<string, Image> overriddenImageCache)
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
        /// The checked style; setting a style also shows it on the button, setting null leaves the
        /// button's text (for instance a "mixed" text) as it is.
        /// </summary>
        public ILineStyle SelectedItem
        {
            get { return selectedItem; }
            set
            {
                selectedItem = value;
                foreach (BaseItem item in SubItems)
                {
                    if (item is ButtonItem button)
                        button.Checked = value != null && Equals(button.Tag, value);
                }
                if (value != null)
                    UpdateImage(value, false);
            }
        }

        /// <summary>
        /// Shows the style on the button, its sample in the override color when the selection
        /// overrides its layer's style; a null style (several styles) shows the "mixed" text.
        /// </summary>
        public void UpdateImage(ILineStyle style, bool overridden)
        {
            if (style == null)
            {
                Text = Resources.LineStyleMixed;
                Image = null;
                return;
            }
            Text = style.Name;
            Image = GetSample(style, overridden);
        }

        private Image GetSample(ILineStyle style, bool overridden)
        {
            Dictionary<string, Image> cache = overridden ? overriddenImageCache : imageCache;
            Image image;
            if (cache.TryGetValue(style.Name, out image))
                return image;

            // The pattern is 32 pixels long, bit i set when pixel i is drawn.
            int pattern = style.StyleId is SystemLineStyleId ? LineStyle.GetLineStylePatternPreview(style) : -1;
            var bitmap = new Bitmap(SampleWidth, SampleHeight);
            using (Graphics g = Graphics.FromImage(bitmap))
            using (var brush = new SolidBrush(overridden ? SystemColors.HotTrack : SystemColors.ControlText))
            {
                for (int x = 0; x < SampleWidth; x++)
                {
                    if (((pattern >> (x % 32)) & 1) != 0)
                        g.FillRectangle(brush, x, SampleHeight / 2 - 1, 1, 2);
                }
            }
            cache[style.Name] = bitmap;
            return bitmap;
        }

        /// <summary>Whether the items were never built or were built in another language.</summary>
        public bool NeedsUpdateContents()
        {
            return !built || (ShowSameAs && builtWithSameAs != lineStyleSameAsLayerButton);
        }

        /// <summary>Builds the items again (the default styles, after "by layer") when they are out of date.</summary>
        public void UpdateContents()
        {
            if (!NeedsUpdateContents())
                return;
            SubItems.Clear();
            if (ShowSameAs)
            {
                if (lineStyleSameAsLayerButton == null)
                    lineStyleSameAsLayerButton = new ButtonItem("lineStyleSameAsLayer", Resources.LineStyleByLayer);
                builtWithSameAs = lineStyleSameAsLayerButton;
                AddItem(lineStyleSameAsLayerButton.Text, null);
            }
            foreach (ILineStyle style in LineStyle.GetDefaultStyles())
                AddItem(style.Name, style);
            built = true;
            SelectedItem = selectedItem;
        }

        private void AddItem(string text, ILineStyle style)
        {
            var item = new ButtonItem("", text);
            item.ButtonStyle = eButtonStyle.ImageAndText;
            item.Tag = style;
            if (style != null)
                item.Image = GetSample(style, false);
            item.Click += item_Click;
            item.Disposed += (a, b) => item.Click -= item_Click;
            SubItems.Add(item);
        }

        private void item_Click(object sender, EventArgs e)
        {
            var style = (sender as ButtonItem)?.Tag as ILineStyle;
            ClosePopup();
            SelectedItem = style;
            ItemPicked?.Invoke(this, new ItemPickedEventArgs<ILineStyle>(style));
        }
    }
}

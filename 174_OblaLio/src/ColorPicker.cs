/*
 * Implements a modal colour dialog where the user picks a colour with optional alpha on a basic
 * page and, if requested, a texture image with placement settings on a second page. The current
 * colour lives in the xyz and hsv fields plus alpha. Edits from the numeric fields, the plane and
 * strip, or a custom-colour swatch rewrite those fields, push the colour into the active
 * PickColor, and then call UpdateControlValue to rewrite the other fields. A PickColor subclass,
 * chosen by the H/S/V/R/G/B radio buttons, renders the ColorPickPlane and ColorPickStrip bitmaps
 * and raises ColorDrag when they are dragged. Custom colours and loaded texture images sit in
 * static dictionaries, so they persist across dialog instances for the life of the process.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Color = System.Drawing.Color;
namespace OblaLio
{
#pragma warning disable CA1416
    public class ColorPicker : Form
    {
        /// <summary>
        /// Custom colours shared by every dialog instance in the process. The key is the packed
        /// ARGB with the alpha in the top byte, and the value repeats that alpha byte; for example,
        /// key unchecked((int)0x80336699) maps to 0x80. GetCustomColors rebuilds ints from both
        /// parts, and addButtonX_Click, removeButtonX_Click and ColorChanged must build the key the
        /// same way or their lookups miss.
        /// </summary>
        private static Dictionary<int, byte> customColors = new Dictionary<int, byte>();
        /// <summary>
        /// Loaded texture images keyed by file path, shared across dialog instances. The thumbnails
        /// in imagesItemPanel are rebuilt from it in InitializeTexturetab, and each ImageButtonItem
        /// finds its full-size image here through its file field.
        /// </summary>
        private static Dictionary<string, Image> images = new Dictionary<string, Image>();

        /// <summary>
        /// Renderer that drives the plane and the strip. ChangeStrip replaces it with a new
        /// instance whenever the strip choice changes.
        /// </summary>
        PickColor pickColor;
        /// <summary>
        /// Backing field for NoRGB. While it is true, the numeric colour fields are blanked and the
        /// plane and strip hide their markers.
        /// </summary>
        bool noRGB;
        /// <summary>
        /// Which component the vertical strip currently shows; it decides which PickColor subclass
        /// ChangeStrip creates.
        /// </summary>
        Strip strip;
        /// <summary>
        /// The current colour. hsv is kept alongside it because converting a gray or black through
        /// RGB loses hue and saturation, which the HSV fields and pickers need to keep.
        /// </summary>
        XYZ xyz;
        HSV hsv;
        /// <summary>
        /// Alpha as a fraction from 0 to 1, or -1 when transparency is not allowed. Every reader
        /// treats any negative value as opaque 255.
        /// </summary>
        double alpha;
        /// <summary>
        /// Image of the texture the dialog opened with. initialImageButton and the remove handlers
        /// restore it as the current texture.
        /// </summary>
        Image initialTextureImage;
        Image currentTextureImage;
        /// <summary>
        /// Path the dialog opened with, or null when none was given or the file did not exist.
        /// textureFile is the path that ColorTexturedInfo reports.
        /// </summary>
        string initialTextureFile;
        string textureFile;
        /// <summary>
        /// Re-entry guards. Each one is true only while the matching SetXValue writes its field's
        /// text, so the ValueChanged handler ignores any change caused by that write instead of
        /// feeding it back into the colour.
        /// </summary>
        bool setHValue;
        bool setSValue;
        bool setVValue;
        bool setRValue;
        bool setGValue;
        bool setBValue;
        bool setAValue;

        #region Custom Buttons

        /// <summary>
        /// Swatch button that tracks its own selection. UpdateButtonImage draws the selection ring
        /// from this flag.
        /// </summary>
        class CustomButtonItem : ButtonItem
        {
            internal bool selected;
        }

        class ColorButtonItem : CustomButtonItem
        {
            /// <summary>
            /// The colour as Color.ToArgb. It restores the colour on click and rebuilds the
            /// dictionary key on removal.
            /// </summary>
            internal int argb;
        }

        class ImageButtonItem : CustomButtonItem
        {
            /// <summary>
            /// Path of the texture this thumbnail shows. It is also the button's key into the
            /// images cache.
            /// </summary>
            internal string file;
        }

        #endregion

        /// <summary>
        /// The cast to uint makes the shift logical, so the top byte lands in the low bits without
        /// sign extension. For example, unchecked((int)0x80112233) gives A 128, R 17, G 34 and B
        /// 51.
        /// </summary>
        public static int GetA(int argb) { return (int)(((uint)argb) >> 24) & 255; }
        public static int GetR(int argb) { return (argb >> 16) & 255; }
        public static int GetG(int argb) { return (argb >> 8) & 255; }
        public static int GetB(int argb) { return argb & 255; }

        /// <summary>
        /// Tiled behind swatches, the alpha strip and the preview so that translucent colours show
        /// through.
        /// </summary>
        public static Image Checkerboard96 { get => Properties.Resources.Checkerboard96; }

        /// <summary>
        /// Returns null, not an empty array, when there are no custom colours. Each entry keeps the
        /// key's low 24 bits and takes its alpha from the stored byte, so an entry keyed 0x80336699
        /// with value 0x80 comes back as 0x80336699.
        /// </summary>
        public static int[] GetCustomColors()
        {
            int[] colors = null;
            if (customColors.Count > 0)
            {
                colors = new int[customColors.Count];
                int i = 0;
                foreach (KeyValuePair<int, byte> entry in customColors)
                {
                    uint argb = (uint)entry.Key;
                    argb = (((uint)entry.Value) << 24) | (argb & 0xffffff);
                    colors[i++] = (int)argb;
                }
            }
            return colors;
        }

        /// <summary>
        /// Merges colors into the shared set without clearing it; a null array is ignored. Zero
        /// entries are skipped, as is any colour whose RGB part is 0xffffff (white at any alpha),
        /// and a key already present is left unchanged. The key rebuilt from the alpha byte and the
        /// low 24 bits equals arg itself, so 0xFF336699 is stored under 0xFF336699 with value 255.
        /// </summary>
        public static void SetCustomColors(int[] colors)
        {
            if (colors != null)
            {
                foreach (int arg in colors)
                {
                    if (arg != 0)
                    {
                        if ((arg & 0xffffff) != 0xffffff)
                        {
                            byte a = (byte)(((uint)arg >> 24) & 255);
                            int argb = (a << 24) | (arg & 0xffffff);
                            if (!customColors.ContainsKey(argb))
                            {
                                customColors.Add(argb, a);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds one swatch per shared custom colour while the form is being created, before
        /// anything is selected. Each swatch starts from its own copies of the CustomColor32
        /// resource, so painting one never changes another. The Name embeds the ARGB so that
        /// removeButtonX_Click can remove the item by name.
        /// </summary>
        void InitializeCustomColors()
        {
            if (customColors.Count > 0)
            {
                foreach (KeyValuePair<int, byte> entry in customColors)
                {
                    int argb = entry.Key;
                    int a = entry.Value;
                    int r = (argb >> 16) & 255;
                    int g = (argb >> 8) & 255;
                    int b = argb & 255;

                    Color color = Color.FromArgb(a, r, g, b);
                    // ToArgb of the rebuilt Color reproduces the key, and the button stores this
                    // value.
                    argb = color.ToArgb();

                    ColorButtonItem button = new ColorButtonItem();
                    Image image = new Bitmap(Properties.Resources.CustomColor32);
                    Image hoverImage = new Bitmap(Properties.Resources.CustomColor32);
                    GetCustomColorImage(color, image, hoverImage);
                    button.Image = image;
                    button.HoverImage = hoverImage;
                    button.CanCustomize = false;
                    button.HotTrackingStyle = eHotTrackingStyle.Image;
                    button.ImagePaddingHorizontal = 4;
                    button.ImagePaddingVertical = 4;
                    button.Name = string.Format("customColor{0}", argb);
                    button.argb = argb;
                    button.Click += CustomColorButton_Click;

                    colorItemPanel.Items.Add(button);
                }
            }
        }


        /// <summary>
        /// Makes the clicked swatch the only selected one, then loads its colour into every part of
        /// the dialog: alpha, xyz, hsv, the active picker, the numeric fields and the preview.
        /// Every item in colorItemPanel is treated as a ColorButtonItem.
        /// </summary>
        void CustomColorButton_Click(object sender, EventArgs e)
        {
            ColorButtonItem button = sender as ColorButtonItem;
            foreach (BaseItem item in colorItemPanel.Items)
            {
                ColorButtonItem button2 = item as ColorButtonItem;
                if ((button2 != button) && button2.selected)
                {
                    button2.selected = false;
                    UpdateButtonImage(button2);
                }
            }
            button.selected = true;
            UpdateButtonImage(button);

            Color color = Color.FromArgb(button.argb);
            SetAlpha(color.A);
            // hsv is derived from xyz here, so a gray swatch brings hue and saturation 0 with it.
            xyz = XYZ.FromInt(button.argb);
            hsv = HSV.FromXYZ(xyz);

            pickColor.SetXYZ(xyz);
            // null skips no colour field; the alpha field was already written by SetAlpha above.
            UpdateControlValue(null);
            colorPreview.Color = color;

            removeButtonX.Enabled = true;
        }

        /// <summary>
        /// Texture counterpart of CustomColorButton_Click. It selects the clicked thumbnail alone,
        /// takes the full-size image from the images cache as currentTextureImage, and makes the
        /// thumbnail's file the reported textureFile.
        /// </summary>
        void ImageButton_Click(object sender, EventArgs e)
        {
            ImageButtonItem button = sender as ImageButtonItem;
            foreach (BaseItem item in imagesItemPanel.Items)
            {
                ImageButtonItem button2 = item as ImageButtonItem;
                if ((button2 != button) && button2.selected)
                {
                    button2.selected = false;
                    UpdateButtonImage(button2);
                }
            }
            button.selected = true;
            UpdateButtonImage(button);

            images.TryGetValue(button.file, out this.currentTextureImage);

            // Index 1 is the textured entry added in InitializeTexturetab. With index 0 the
            // preview stays empty, although the choice is still remembered.
            if (testureComboBox.SelectedIndex == 1)
            {
                imagePictureBox.Image = this.currentTextureImage;
            }
            this.textureFile = button.file;

            removeImageButtonX.Enabled = true;
            // Restoring is offered only when a file other than the opening one is now chosen.
            initialImageButton.Enabled = (this.initialTextureFile != button.file);
        }

        /// <summary>
        /// Paints a colour swatch into two same-sized images. The normal image gets the
        /// checkerboard and then the colour over a 2-pixel inset, so a partly transparent colour
        /// shows the checks. The hover image gets the same plus two border rings. For a 32×32 image
        /// the fill covers pixels 2..29, the inner ring 1..30 and the outer ring 0..31.
        /// </summary>
        static void GetCustomColorImage(Color color, Image image, Image hoverImage)
        {
            Rectangle rect = new Rectangle(2, 2, image.Width - 4, image.Height - 4);
            using (Graphics g = Graphics.FromImage(image))
            {
                // Source and destination rectangles are the same, so the checkerboard is copied
                // unscaled into exactly the area the fill will cover.
                g.DrawImage(Properties.Resources.Checkerboard96, rect, rect, GraphicsUnit.Pixel);
                using (SolidBrush b = new SolidBrush(color))
                {
                    g.FillRectangle(b, 2, 2, image.Width - 4, image.Height - 4);
                }
            }
            using (Graphics g = Graphics.FromImage(hoverImage))
            {
                g.DrawImage(Properties.Resources.Checkerboard96, rect, rect, GraphicsUnit.Pixel);
                using (SolidBrush b = new SolidBrush(color))
                {
                    g.FillRectangle(b, 2, 2, hoverImage.Width - 4, hoverImage.Height - 4);
                }
                using (Pen p = new Pen(Color.FromArgb(255, 226, 148)))
                {
                    g.DrawRectangle(p, 1, 1, hoverImage.Width - 3, hoverImage.Height - 3);
                }
                using (Pen p = new Pen(Color.FromArgb(242, 148, 54)))
                {
                    g.DrawRectangle(p, 0, 0, hoverImage.Width - 1, hoverImage.Height - 1);
                }
            }
        }

        /// <summary>
        /// Thumbnail version for textures. The whole source image is scaled into the 2-pixel inset,
        /// so a 71×71 thumbnail shows it at 67×67 over the checkerboard, whatever its size or
        /// aspect ratio. The hover image adds the same two border rings as the colour version.
        /// </summary>
        static void GetCustomColorImage(Image im, Image image, Image hoverImage)
        {
            Rectangle rect = new Rectangle(0, 0, im.Width, im.Height);
            Rectangle rect2 = new Rectangle(2, 2, image.Width - 4, image.Height - 4);
            using (Graphics g = Graphics.FromImage(image))
            {
                // High-quality bicubic keeps large images readable when shrunk to thumbnail size.
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.DrawImage(Properties.Resources.Checkerboard96, rect2, rect2, GraphicsUnit.Pixel);
                g.DrawImage(im, rect2, rect, GraphicsUnit.Pixel);
            }
            using (Graphics g = Graphics.FromImage(hoverImage))
            {
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.DrawImage(Properties.Resources.Checkerboard96, rect2, rect2, GraphicsUnit.Pixel);
                g.DrawImage(im, rect2, rect, GraphicsUnit.Pixel);
                using (Pen p = new Pen(Color.FromArgb(255, 226, 148)))
                {
                    g.DrawRectangle(p, 1, 1, hoverImage.Width - 3, hoverImage.Height - 3);
                }
                using (Pen p = new Pen(Color.FromArgb(242, 148, 54)))
                {
                    g.DrawRectangle(p, 0, 0, hoverImage.Width - 1, hoverImage.Height - 1);
                }
            }
        }

        /// <summary>
        /// Redraws only the outermost 1-pixel ring of both images, in place. Selected buttons get
        /// an orange-red ring on both images. Unselected buttons get silver on the normal image and
        /// the hover orange back on the hover image. Because the images are changed in place,
        /// Refresh is needed for the item to repaint.
        /// </summary>
        void UpdateButtonImage(CustomButtonItem button)
        {
            Image image = button.Image;
            using (Graphics g = Graphics.FromImage(image))
            {
                using (Pen p = new Pen(button.selected ? Color.FromArgb(238, 72, 16) : Color.Silver))
                {
                    g.DrawRectangle(p, 0, 0, image.Width - 1, image.Height - 1);
                }
            }
            image = button.HoverImage;
            using (Graphics g = Graphics.FromImage(image))
            {
                using (Pen p = new Pen(button.selected ? Color.FromArgb(238, 72, 16) : Color.FromArgb(242, 148, 54)))
                {
                    g.DrawRectangle(p, 0, 0, image.Width - 1, image.Height - 1);
                }
            }
            button.Refresh();
        }

        /// <summary>
        /// Adds the current colour to the shared set and as a new, selected swatch. ColorChanged
        /// disables this button while the key is already present, which keeps the Add below from
        /// meeting a duplicate key. Afterwards the button is disabled again, because the colour is
        /// now in the set.
        /// </summary>
        void addButtonX_Click(object sender, EventArgs e)
        {
            // The key uses alpha rounded to a byte, or 255 when NoAlpha. For example, alpha 0.5
            // gives (int)(127.5 + 0.5) = 128.
            Color color = Color.FromArgb(alpha < 0 ? 255 : (int)((alpha * 255) + 0.5), xyz.ToColor());
            int argb = color.ToArgb();

            // The same value computed through the Alpha property. This copy is stored on the
            // button and in its name.
            color = Color.FromArgb(Alpha, xyz.ToColor());
            int argb2 = color.ToArgb();

            customColors.Add(argb, (byte)Alpha);

            // Clears any previous selection so the new swatch is the only one selected.
            foreach (BaseItem item in colorItemPanel.Items)
            {
                ColorButtonItem button = item as ColorButtonItem;
                if (button.selected)
                {
                    button.selected = false;
                    UpdateButtonImage(button);
                }
            }

            ColorButtonItem newButton = new ColorButtonItem();
            newButton.selected = true;
            Image image = new Bitmap(Properties.Resources.CustomColor32);
            Image hoverImage = new Bitmap(Properties.Resources.CustomColor32);
            GetCustomColorImage(color, image, hoverImage);
            newButton.Image = image;
            newButton.HoverImage = hoverImage;
            // Draws the selected ring before the button is shown.
            UpdateButtonImage(newButton);
            newButton.CanCustomize = false;
            newButton.HotTrackingStyle = eHotTrackingStyle.Image;
            newButton.ImagePaddingHorizontal = 4;
            newButton.ImagePaddingVertical = 4;
            newButton.Name = string.Format("customColor{0}", argb2);
            newButton.argb = argb2;
            newButton.Click += CustomColorButton_Click;

            colorItemPanel.Items.Add(newButton);
            // RecalcLayout followed by Update makes the panel lay out and repaint the new item at
            // once.
            colorItemPanel.RecalcLayout();
            colorItemPanel.Update();

            addButtonX.Enabled = false;
            removeButtonX.Enabled = true;
            removeAllButtonX.Enabled = true;
        }

        /// <summary>
        /// Removes every selected swatch from the panel and from the shared set. The selected
        /// swatches are collected first, because removing items while enumerating Items would
        /// change the collection under the loop. Items are removed by Name, which was built from
        /// the ARGB when the swatch was made.
        /// </summary>
        void removeButtonX_Click(object sender, EventArgs e)
        {
            List<ColorButtonItem> buttonRemove = new List<ColorButtonItem>();
            foreach (BaseItem item in colorItemPanel.Items)
            {
                ColorButtonItem button = item as ColorButtonItem;
                if (button.selected)
                {
                    buttonRemove.Add(button);
                }
            }
            foreach (ColorButtonItem button in buttonRemove)
            {
                colorItemPanel.Items.Remove(button.Name);
                // Rebuilding the top byte and the low 24 bits reproduces button.argb, which equals
                // the key used when the colour was added.
                int argb = ((byte)((((uint)button.argb) >> 24) & 255) << 24) | (button.argb & 0xffffff);
                customColors.Remove(argb);
            }

            colorItemPanel.RecalcLayout();
            colorItemPanel.Update();

            removeButtonX.Enabled = false;
            // Remove All stays available only while swatches remain.
            removeAllButtonX.Enabled = (colorItemPanel.Items.Count > 0);
        }

        /// <summary>
        /// Clears the shared set as well, so later dialogs in the same process open with no custom
        /// colours.
        /// </summary>
        void removeAllButtonX_Click(object sender, EventArgs e)
        {
            customColors.Clear();
            colorItemPanel.Items.Clear();

            colorItemPanel.RecalcLayout();
            colorItemPanel.Update();

            addButtonX.Enabled = true;
            removeButtonX.Enabled = false;
            removeAllButtonX.Enabled = false;
        }

        #region NoRGB

        /// <summary>
        /// The setter is internal. Clearing the flag rewrites the fields from the current colour
        /// and repaints the plane and strip so their markers show again. Setting the same value
        /// does nothing.
        /// </summary>
        public bool NoRGB
        {
            get { return noRGB; }
            internal set
            {
                if (noRGB != value)
                {
                    noRGB = value;
                    if (!value)
                    {
                        this.UpdateControlValue(null);

                        colorPlane.Invalidate();
                        colorStrip.Invalidate();
                    }
                }
            }
        }

        #endregion

        #region Alpha

        /// <summary>
        /// True when the dialog was opened without transparency, that is, when alpha is stored as
        /// -1.
        /// </summary>
        public bool NoAlpha
        {
            get { return (alpha < 0); }
        }
        #endregion

        /// <summary>
        /// The plain colour form (the WPF tool options' custom colour): no texture page, the alpha
        /// kept (transparency allowed).
        /// </summary>
        public ColorPicker(int a, int r, int g, int b)
            : this(a, r, g, b, null, false, true)
        {
        }

        /// <summary>
        /// Opens at the given colour (a, r, g, b: 0..255) with the hue strip. summaryPage shows the
        /// texture page, filled from colorMaterial; without allowTransparency the colour has no
        /// alpha (NoAlpha) and the transparency controls are hidden.
        /// </summary>
        public ColorPicker(int a, int r, int g, int b, IColorMaterial colorMaterial, bool summaryPage, bool allowTransparency)
        {
            // The controls must exist before anything below touches them.
            InitializeComponent();
            // The colour starts from r, g and b only; a is handled separately through alpha.
            xyz = XYZ.FromColor(Color.FromArgb(r, g, b));
            hsv = HSV.FromXYZ(xyz);
            // -1 marks no-alpha mode. With transparency, a = 128 gives 0.50196.
            alpha = allowTransparency ? a / 255.0 : -1;
            InitializeCustomColors();
            InitializeTexturetab(colorMaterial);
            // Without summaryPage the texture page is removed, but InitializeTexturetab above has
            // still filled its controls.
            if (!summaryPage)
                colorTabControl.TabPages.Remove(textureTabPage);
            transparencyLabel.Visible = alphaLabel.Visible = aNumericUpDown.Visible = alphaStrip.Visible = allowTransparency;

            // Starts on the hue strip. UpdateStrip checks the matching radio, and ChangeStrip
            // installs the picker explicitly, because checking a radio that is already checked
            // raises no CheckedChanged.
            strip = Strip.H;
            UpdateStrip();
            ChangeStrip();
            // SetAlpha rewrites the alpha text and the strip position; a negative value blanks the
            // field.
            SetAlpha(allowTransparency ? a : -1);
            colorPreview.Color = Color.FromArgb(Alpha, xyz.ToColor());
            // Fills all numeric fields; it also calls ColorChanged, which enables or disables the
            // Add button.
            UpdateControlValue(null);
            ColorChanged();
        }

        /// <summary>
        /// Fills the texture page. With a material, its settings are loaded and combo index 1 is
        /// selected. Without one, the defaults are full opacity, zero offset, scale 1, zero angle
        /// and tiling on. It then builds a thumbnail for every cached image, preselecting the one
        /// whose path matches textureFile. Finally it loads the opening image, from the cache or
        /// from disk.
        /// </summary>
        void InitializeTexturetab(IColorMaterial colorMaterial)
        {
            // Item order matters: index 0 means no texture and index 1 means textured, and other
            // handlers test these indices.
            this.testureComboBox.Items.Add(Properties.Resources.NoTexture);
            this.testureComboBox.Items.Add(Properties.Resources.Diffuse);
            this.imagePictureBox.Enabled = false;
            this.imagePictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
            if (colorMaterial != null)
            {
                this.testureComboBox.SelectedIndex = 1;
                // TextureAlpha, a 0..1 fraction, is shown on the 0..255 opacity scale.
                // ColorTexturedInfo divides by 255 again.
                this.opacityNumericUpDown.Value = (decimal)(colorMaterial.TextureAlpha * 255);
                this.offsetUNumericUpDown.Value = (decimal)colorMaterial.TextureOffsetX;
                this.offsetVNumericUpDown.Value = (decimal)colorMaterial.TextureOffsetY;
                this.scaleUNumericUpDown.Value = (decimal)colorMaterial.TextureScaleX;
                this.scaleVNumericUpDown.Value = (decimal)colorMaterial.TextureScaleY;
                this.anglrNumericUpDown.Value = (decimal)colorMaterial.TextureAngle;
                // Address mode 1 is shown as a checked tile box. ColorTexturedInfo writes back 1
                // for checked and 4 for unchecked.
                this.tileUCheckBox.Checked = (colorMaterial.TextureAddressModeX == 1);
                this.tileVCheckBox.Checked = (colorMaterial.TextureAddressModeY == 1);
                this.textureFile = colorMaterial.TextureFile;
                // A path whose file no longer exists is dropped, so both textureFile and
                // initialTextureFile become null and the page behaves as if no file had been
                // given.
                if (!File.Exists(this.textureFile))
                    this.textureFile = null;
                this.initialTextureFile = this.textureFile;
            }
            else
            {
                this.testureComboBox.SelectedIndex = 0;
                this.opacityNumericUpDown.Value = 255;
                this.offsetUNumericUpDown.Value = 0;
                this.offsetVNumericUpDown.Value = 0;
                this.scaleUNumericUpDown.Value = 1;
                this.scaleVNumericUpDown.Value = 1;
                this.anglrNumericUpDown.Value = 0;
                this.tileUCheckBox.Checked = true;
                this.tileVCheckBox.Checked = true;
            }

            // Remembers the preselected thumbnail so it can be scrolled into view after layout.
            ImageButtonItem initBtn = null;
            foreach (KeyValuePair<string, Image> entry in images)
            {
                ImageButtonItem button = new ImageButtonItem();
                // 71×71 thumbnails hold a 67×67 image inside the 2-pixel frame.
                Image image = new Bitmap(71, 71);
                Image hoverImage = new Bitmap(71, 71);
                GetCustomColorImage(entry.Value, image, hoverImage);
                button.Image = image;
                button.HoverImage = hoverImage;
                button.file = entry.Key;
                // Exact, case-sensitive string match on the path.
                if (button.file == this.textureFile)
                {
                    button.selected = true;
                    initBtn = button;
                }
                UpdateButtonImage(button);
                button.CanCustomize = false;
                button.HotTrackingStyle = eHotTrackingStyle.Image;
                button.ImagePaddingHorizontal = 4;
                button.ImagePaddingVertical = 4;
                button.Name = string.Format("image{0}", entry.Key);
                button.Click += ImageButton_Click;
                imagesItemPanel.Items.Add(button);
            }

            // With no opening file there is nothing to add back.
            if (this.textureFile == null)
            {
                addInitialImageButtonX.Enabled = false;
            }
            else
            {
                // A cached image is reused and already has a thumbnail, so adding it is disabled.
                // Otherwise the file is read from disk, and the button lets the user put it into
                // the cache.
                if (images.TryGetValue(this.textureFile, out this.initialTextureImage))
                {
                    this.currentTextureImage = this.initialTextureImage;
                    addInitialImageButtonX.Enabled = false;
                }
                else
                {
                    this.initialTextureImage = Image.FromFile(this.textureFile);
                    addInitialImageButtonX.Enabled = true;
                }
            }

            // Setting SelectedIndex above already ran testureComboBox_SelectedIndexChanged before
            // any image was loaded, so the preview is assigned here.
            if (this.initialTextureImage != null)
                this.imagePictureBox.Image = this.initialTextureImage;
            initialImageButton.Enabled = false;
            removeImageButtonX.Enabled = false;
            removeAllImagesButtonX.Enabled = false;
            // The add-initial button borrows the add button's caption as its tooltip.
            addInitialImageButtonX.Tooltip = addImageButtonX.Text;
            imagesItemPanel.RecalcLayout();
            imagesItemPanel.Update();

            // EnsureVisible comes after RecalcLayout so the item has its final position when
            // scrolled to.
            if (initBtn != null)
            {
                imagesItemPanel.EnsureVisible(initBtn);
            }
        }

        /// <summary>
        /// Escape closes the dialog with Cancel and Enter closes it with OK, wherever the focus is;
        /// setting DialogResult on a modal form ends ShowDialog. Every other key goes to the normal
        /// dialog-key handling.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                this.DialogResult = DialogResult.Cancel;
                return true;
            }
            if (keyData == Keys.Enter)
            {
                this.DialogResult = DialogResult.OK;
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
        }

        /// <summary>
        /// Null when no texture file is set or the combo is on index 0, which tells the caller the
        /// result is a plain colour. Otherwise the opacity goes back to a 0..1 fraction (255
        /// becomes 1.0), and each tile box maps to address mode 1 when checked and 4 when
        /// unchecked.
        /// </summary>
        public ColorTexturedInfo ColorTexturedInfo
        {
            get
            {
                return ((textureFile == null) || (testureComboBox.SelectedIndex == 0)) ? null :
                    new ColorTexturedInfo(
                        Color,
                        textureFile,
                        (float)opacityNumericUpDown.Value / 255,
                        (float)offsetUNumericUpDown.Value,
                        (float)offsetVNumericUpDown.Value,
                        (float)scaleUNumericUpDown.Value,
                        (float)scaleVNumericUpDown.Value,
                        (float)anglrNumericUpDown.Value,
                        tileUCheckBox.Checked ? (short)1 : (short)4,
                        tileVCheckBox.Checked ? (short)1 : (short)4
                        );
            }
        }

        /// <summary>
        /// Gets the selected color
        /// </summary>
        public Color Color { get { return Color.FromArgb(Alpha, xyz.ToColor()); } }
        /// <summary>
        /// Get alpha value (0-255)
        /// </summary>
        public int Alpha { get { return ((alpha < 0) ? 255 : (int)((alpha * 255) + 0.5)); } }
        /// <summary>
        /// Stores alpha from a 0..255 value, or -1 for any negative value, then writes the text
        /// field and the strip. For -1 the strip rounds its position to -254/255, which is still
        /// negative, so its marker stays hidden. For 128, alpha becomes 0.50196 and the field shows
        /// 128.
        /// </summary>
        internal void SetAlpha(int value)
        {
            if (value < 0)
                alpha = -1;
            else
                alpha = value / 255.0;
            SetAValue(alpha);
            alphaStrip.Position = alpha;
        }

        /// <summary>
        /// Enables Add only while the current colour is not yet in the shared set. The key uses the
        /// same rounding as addButtonX_Click so the lookup matches.
        /// </summary>
        void ColorChanged()
        {
            Color color = Color.FromArgb((alpha < 0) ? 255 : (int)((alpha * 255) + 0.5), xyz.ToColor());
            int argb = color.ToArgb();
            addButtonX.Enabled = !customColors.ContainsKey(argb);
        }

        /// <summary>
        /// Creates a fresh picker for the current strip on every call. B is also the fallback for
        /// any other value.
        /// </summary>
        void ChangeStrip()
        {
            switch (strip)
            {
                case Strip.H:
                    ChangeStrip(new PickColorH());
                    break;
                case Strip.S:
                    ChangeStrip(new PickColorS());
                    break;
                case Strip.V:
                    ChangeStrip(new PickColorV());
                    break;
                case Strip.R:
                    ChangeStrip(new PickColorR());
                    break;
                case Strip.G:
                    ChangeStrip(new PickColorG());
                    break;
                default:
                    ChangeStrip(new PickColorB());
                    break;
            }
        }

        /// <summary>
        /// Swaps the picker. The old picker is detached from ColorDrag and from both controls,
        /// which also unhooks its control events. The new picker receives the colour before the
        /// controls are attached, because attaching them renders the strip and plane from the
        /// picker's colour straight away. HSV pickers get hsv directly so hue and saturation
        /// survive for grays.
        /// </summary>
        void ChangeStrip(PickColor value)
        {
            if (pickColor != value)
            {
                if (pickColor != null)
                {
                    pickColor.ColorDrag -= pickColor_ColorDrag;
                    pickColor.ColorSelectionFader = null;
                    pickColor.ColorSelectionPlane = null;
                }
                pickColor = value;
                if (pickColor != null)
                {
                    pickColor.ColorDrag += pickColor_ColorDrag;
                    PickColorHSV _HSV = pickColor as PickColorHSV;
                    if (_HSV != null)
                        _HSV.SetHSV(hsv);
                    else
                        pickColor.SetXYZ(xyz);
                    pickColor.ColorSelectionFader = colorStrip;
                    pickColor.ColorSelectionPlane = colorPlane;
                }
            }
        }

        /// <summary>
        /// CheckedChanged fires for the radio losing its check as well as for the one gaining it,
        /// so this runs twice per switch. The last call, for the newly checked radio, decides the
        /// strip. Any sender other than the first five maps to B.
        /// </summary>
        void RadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (sender == hRadioButton)
                strip = Strip.H;
            else if (sender == sRadioButton)
                strip = Strip.S;
            else if (sender == vRadioButton)
                strip = Strip.V;
            else if (sender == rRadioButton)
                strip = Strip.R;
            else if (sender == gRadioButton)
                strip = Strip.G;
            else
                strip = Strip.B;
            ChangeStrip();
        }

        /// <summary>
        /// Checks the radio that matches strip, so the radios agree with the field when the dialog
        /// opens.
        /// </summary>
        void UpdateStrip()
        {
            if (strip == Strip.H)
                hRadioButton.Checked = true;
            else if (strip == Strip.S)
                sRadioButton.Checked = true;
            else if (strip == Strip.V)
                vRadioButton.Checked = true;
            else if (strip == Strip.R)
                rRadioButton.Checked = true;
            else if (strip == Strip.G)
                gRadioButton.Checked = true;
            else if (strip == Strip.B)
                bRadioButton.Checked = true;
        }

        /// <summary>
        /// Enter rewrites all fields from the current colour, normalising what was typed. Any other
        /// key applies the typed value immediately, so the colour follows typing without waiting
        /// for the control to commit.
        /// </summary>
        void hNumericUpDown_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                this.UpdateControlValue(null);
                e.Handled = true;
            }
            else
                this.ValueChangedH(sender as NumericUpDown);
        }
        /// <summary>
        /// Skipped while SetHValue writes the text, which would otherwise feed the written value
        /// straight back in.
        /// </summary>
        void hNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (!setHValue)
                this.ValueChangedH(sender as NumericUpDown);
        }
        /// <summary>
        /// Applies a typed hue. 360 wraps to 0, the degrees become a 0..1 fraction (180 becomes
        /// 0.5), and xyz is rebuilt from hsv. HSV pickers receive hsv directly; RGB pickers receive
        /// xyz. The edited field is skipped in UpdateControlValue so its caret and text stay as
        /// typed.
        /// </summary>
        void ValueChangedH(NumericUpDown sender)
        {
            // Any colour edit ends the blanked NoRGB state.
            this.NoRGB = false;
            double h = (double)sender.Value;
            if (h == 360)
                h = 0;
            hsv.H = h / 360;
            xyz = XYZ.FromRGB(hsv.ToRGB());
            PickColorHSV _HSV = pickColor as PickColorHSV;
            if (_HSV != null)
                _HSV.SetHSV(hsv);
            else
                pickColor.SetXYZ(xyz);
            colorPreview.Color = Color.FromArgb(Alpha, xyz.ToColor());
            this.UpdateControlValue(sender);
        }

        void sNumericUpDown_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                this.UpdateControlValue(null);
                e.Handled = true;
            }
            else
                this.ValueChangedS(sender as NumericUpDown);
        }
        void sNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (!setSValue)
                this.ValueChangedS(sender as NumericUpDown);
        }
        /// <summary>
        /// Converts saturation from percent to a fraction (40 becomes 0.4); the rest follows
        /// ValueChangedH.
        /// </summary>
        void ValueChangedS(NumericUpDown sender)
        {
            this.NoRGB = false;
            double s = (double)sender.Value;
            hsv.S = s / 100;
            xyz = XYZ.FromRGB(hsv.ToRGB());
            PickColorHSV _HSV = pickColor as PickColorHSV;
            if (_HSV != null)
                _HSV.SetHSV(hsv);
            else
                pickColor.SetXYZ(xyz);
            colorPreview.Color = Color.FromArgb(Alpha, xyz.ToColor());
            this.UpdateControlValue(sender);
        }

        void vNumericUpDown_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                this.UpdateControlValue(null);
                e.Handled = true;
            }
            else
                this.ValueChangedV(sender as NumericUpDown);
        }
        void vNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (!setVValue)
                this.ValueChangedV(sender as NumericUpDown);
        }
        /// <summary>
        /// Converts value from percent to a fraction (75 becomes 0.75); the rest follows
        /// ValueChangedH.
        /// </summary>
        void ValueChangedV(NumericUpDown sender)
        {
            this.NoRGB = false;
            double v = (double)sender.Value;
            hsv.V = v / 100;
            xyz = XYZ.FromRGB(hsv.ToRGB());
            PickColorHSV _HSV = pickColor as PickColorHSV;
            if (_HSV != null)
                _HSV.SetHSV(hsv);
            else
                pickColor.SetXYZ(xyz);
            colorPreview.Color = Color.FromArgb(Alpha, xyz.ToColor());
            this.UpdateControlValue(sender);
        }

        void rNumericUpDown_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                this.UpdateControlValue(null);
                e.Handled = true;
            }
            else
                this.ValueChangedR(sender as NumericUpDown);
        }
        void rNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (!setRValue)
                this.ValueChangedR(sender as NumericUpDown);
        }
        /// <summary>
        /// Changes one channel of the RGB obtained from xyz (128 becomes 0.50196), then rebuilds
        /// xyz and hsv from it. Because hsv is recomputed from RGB here, a gray result gets hue and
        /// saturation 0. Every picker, HSV ones included, receives the colour through SetXYZ.
        /// </summary>
        void ValueChangedR(NumericUpDown sender)
        {
            this.NoRGB = false;
            double r = (double)sender.Value;
            RGB rgb = xyz.ToRGB();
            rgb.R = r / 255;
            xyz = XYZ.FromRGB(rgb);
            hsv = HSV.FromRGB(rgb);
            pickColor.SetXYZ(xyz);
            colorPreview.Color = Color.FromArgb(Alpha, xyz.ToColor());
            this.UpdateControlValue(sender);
        }

        void gNumericUpDown_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                this.UpdateControlValue(null);
                e.Handled = true;
            }
            else
                this.ValueChangedG(sender as NumericUpDown);
        }
        void gNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (!setGValue)
                this.ValueChangedG(sender as NumericUpDown);
        }
        /// <summary>
        /// Green counterpart of ValueChangedR.
        /// </summary>
        void ValueChangedG(NumericUpDown sender)
        {
            this.NoRGB = false;
            double g = (double)sender.Value;
            RGB rgb = xyz.ToRGB();
            rgb.G = g / 255;
            xyz = XYZ.FromRGB(rgb);
            hsv = HSV.FromRGB(rgb);
            pickColor.SetXYZ(xyz);
            colorPreview.Color = Color.FromArgb(Alpha, xyz.ToColor());
            this.UpdateControlValue(sender);
        }

        void bNumericUpDown_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                this.UpdateControlValue(null);
                e.Handled = true;
            }
            else
                this.ValueChangedB(sender as NumericUpDown);
        }
        void bNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (!setBValue)
                this.ValueChangedB(sender as NumericUpDown);
        }
        /// <summary>
        /// Blue counterpart of ValueChangedR.
        /// </summary>
        void ValueChangedB(NumericUpDown sender)
        {
            this.NoRGB = false;
            double b = (double)sender.Value;
            RGB rgb = xyz.ToRGB();
            rgb.B = b / 255;
            xyz = XYZ.FromRGB(rgb);
            hsv = HSV.FromRGB(rgb);
            pickColor.SetXYZ(xyz);
            colorPreview.Color = Color.FromArgb(Alpha, xyz.ToColor());
            this.UpdateControlValue(sender);
        }

        void aNumericUpDown_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                this.UpdateControlValue(null);
                e.Handled = true;
            }
            else
                this.ValueChangedA(sender as NumericUpDown);
        }
        void aNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (!setAValue)
                this.ValueChangedA(sender as NumericUpDown);
        }
        /// <summary>
        /// Sets alpha from the 0..255 field and moves the alpha strip. NoRGB and xyz are left
        /// unchanged.
        /// </summary>
        void ValueChangedA(NumericUpDown sender)
        {
            alpha = (double)sender.Value / 255;
            alphaStrip.Position = alpha;
            colorPreview.Color = Color.FromArgb(Alpha, xyz.ToColor());
            this.UpdateControlValue(sender);
        }

        /// <summary>
        /// Leaving any numeric field rewrites all fields, so a half-typed value is replaced by its
        /// applied form.
        /// </summary>
        void NumericUpDown_Leave(object sender, EventArgs e)
        {
            this.UpdateControlValue(null);
        }

        /// <summary>
        /// Rewrites the numeric fields from the current colour, skipping the field being edited,
        /// then updates the Add button. When the edit came from the alpha field, only the alpha
        /// text is rewritten and the colour fields are left alone.
        /// </summary>
        void UpdateControlValue(NumericUpDown skipupdate)
        {
            if (skipupdate == aNumericUpDown)
            {
                SetAValue(alpha);
            }
            else
            {
                // hsv1 is recomputed from RGB. hsv2 is the picker's own HSV, or the stored hsv
                // when an RGB picker is active.
                RGB rgb = xyz.ToRGB();
                HSV hsv1 = HSV.FromRGB(rgb);
                HSV hsv2 = hsv;
                PickColorHSV _HSV = pickColor as PickColorHSV;
                if (_HSV != null)
                    hsv2 = _HSV.GetHSV();
                // If both give the same 8-bit colour, hsv2 is shown because it keeps hue and
                // saturation where RGB has none; for example, black with a stored hue of 0.5 shows
                // 180 rather than 0. If they differ, the RGB-derived values win.
                Color color1 = rgb.ToColor();
                Color color2 = hsv2.ToColor();
                if (skipupdate != hNumericUpDown)
                {
                    double h = (color1 == color2) ? hsv2.H : hsv1.H;
                    // Hue 1 is the same colour as hue 0; it is shown as 0 to match ValueChangedH,
                    // which wraps 360 to 0.
                    if (h == 1) h = 0;
                    SetHValue(h * 360);
                }
                if (skipupdate != sNumericUpDown)
                {
                    double s = (color1 == color2) ? hsv2.S : hsv1.S;
                    SetSValue(s * 100);
                }
                if (skipupdate != vNumericUpDown)
                {
                    double v = (color1 == color2) ? hsv2.V : hsv1.V;
                    SetVValue(v * 100);
                }
                // Channels are 0..1 fractions shown as 0..255.
                if (skipupdate != rNumericUpDown)
                    SetRValue(rgb.R * 255);
                if (skipupdate != gNumericUpDown)
                    SetGValue(rgb.G * 255);
                if (skipupdate != bNumericUpDown)
                    SetBValue(rgb.B * 255);
           }
            ColorChanged();
        }

        /// <summary>
        /// Writes the hue text with the guard flag raised, rounding half up (179.6 becomes 180).
        /// While NoRGB is set, the field is blanked instead.
        /// </summary>
        void SetHValue(double value)
        {
            setHValue = true;
            if (NoRGB)
            {
                hNumericUpDown.Text = string.Empty;
            }
            else
            {
                int v = (int)(value + 0.5);
                hNumericUpDown.Text = v.ToString();
            }
            setHValue = false;
        }
        /// <summary>
        /// Same pattern for saturation percent; 39.5 becomes 40.
        /// </summary>
        void SetSValue(double value)
        {
            setSValue = true;
            if (NoRGB)
            {
                sNumericUpDown.Text = string.Empty;
            }
            else
            {
                int v = (int)(value + 0.5);
                sNumericUpDown.Text = v.ToString();
            }
            setSValue = false;
        }
        /// <summary>
        /// Same pattern for value percent.
        /// </summary>
        void SetVValue(double value)
        {
            setVValue = true;
            if (NoRGB)
            {
                vNumericUpDown.Text = string.Empty;
            }
            else
            {
                int v = (int)(value + 0.5);
                vNumericUpDown.Text = v.ToString();
            }
            setVValue = false;
        }

        /// <summary>
        /// Same pattern for red on the 0..255 scale; 0.50196 × 255 = 128.0 becomes 128.
        /// </summary>
        void SetRValue(double value)
        {
            setRValue = true;
            if (NoRGB)
            {
                rNumericUpDown.Text = string.Empty;
            }
            else
            {
                int v = (int)(value + 0.5);
                rNumericUpDown.Text = v.ToString();
            }
            setRValue = false;
        }
        /// <summary>
        /// Same pattern for green on the 0..255 scale.
        /// </summary>
        void SetGValue(double value)
        {
            setGValue = true;
            if (NoRGB)
            {
                gNumericUpDown.Text = string.Empty;
            }
            else
            {
                int v = (int)(value + 0.5);
                gNumericUpDown.Text = v.ToString();
            }
            setGValue = false;
        }
        /// <summary>
        /// Same pattern for blue on the 0..255 scale.
        /// </summary>
        void SetBValue(double value)
        {
            setBValue = true;
            if (NoRGB)
            {
                bNumericUpDown.Text = string.Empty;
            }
            else
            {
                int v = (int)(value + 0.5);
                bNumericUpDown.Text = v.ToString();
            }
            setBValue = false;
        }

        /// <summary>
        /// Takes alpha as the 0..1 fraction and scales it here; a negative value means no alpha and
        /// blanks the field. For example, 0.5 gives (int)(127.5 + 0.5) = 128.
        /// </summary>
        void SetAValue(double value)
        {
            setAValue = true;
            if (value < 0)
            {
                aNumericUpDown.Text = string.Empty;
            }
            else
            {
                int v = (int)((value * 255) + 0.5);
                aNumericUpDown.Text = v.ToString();
            }
            setAValue = false;
        }

        #region PickColor
        /// <summary>
        /// Handles a drag on the plane or strip. It takes the colour from the active picker, keeps
        /// hsv straight from an HSV picker or derives it from RGB otherwise, then updates the
        /// preview and all fields.
        /// </summary>
        void pickColor_ColorDrag(object sender, EventArgs e)
        {
            if (pickColor != null)
            {
                xyz = pickColor.GetXYZ();
                PickColorHSV _HSV = pickColor as PickColorHSV;
                if (_HSV != null)
                    hsv = _HSV.GetHSV();
                else
                    hsv = HSV.FromRGB(xyz.ToRGB());
                colorPreview.Color = Color.FromArgb(Alpha, xyz.ToColor());
                this.UpdateControlValue(null);
            }
        }
        #endregion

        #region Alpha
        /// <summary>
        /// Takes the alpha strip's position as the new alpha, writes the field and the preview, and
        /// rechecks Add. It does nothing until the plane has a bitmap.
        /// </summary>
        void OnAlphaStripDrag(object obj, EventArgs e)
        {
            if (colorPlane != null && colorPlane.Image != null)
            {
                alpha = alphaStrip.Position;
                SetAValue(alpha);
                colorPreview.Color = Color.FromArgb(Alpha, xyz.ToColor());
                ColorChanged();
            }
        }
        /// <summary>
        /// File chooser supplied by the host. It is called with a callback that configures the
        /// dialog and returns the chosen path. OpenImage calls it without a null check, so it must
        /// be assigned before the add-image button is used.
        /// </summary>
        public static GetOpenFileName OpenUI; 
        /// <summary>
        /// Asks OpenUI for a path and accepts it only if it is non-empty, the file exists, and the
        /// name ends with one of five extensions, compared case-insensitively. A name ending in
        /// .tiff or .jpeg fails this check.
        /// </summary>
        bool OpenImage(out string file)
        {
            file = OpenUI(dialog =>
            {
                FileDialogHelper.SetInitialDirectory(dialog, "");
                // Handle makes this form the owner window of the file dialog.
                dialog.ParentWindow = Handle;
                dialog.Filter = "Image Files(*.bmp;*.gif;*.jpg;*.png;*.tif)|*.bmp;*.gif;*.jpg;*.png;*.tif";
            });

            if (!string.IsNullOrEmpty(file) && File.Exists(file) &&
                (file.EndsWith(".jpg", StringComparison.OrdinalIgnoreCase) ||
                file.EndsWith(".gif", StringComparison.OrdinalIgnoreCase) ||
                file.EndsWith(".png", StringComparison.OrdinalIgnoreCase) ||
                file.EndsWith(".bmp", StringComparison.OrdinalIgnoreCase) ||
                file.EndsWith(".tif", StringComparison.OrdinalIgnoreCase)))
            {
                return true;
            }
            return false;
        }

        #endregion

        /// <summary>
        /// Index 0 (no texture) empties the preview; index 1 shows the currently chosen image.
        /// </summary>
        private void testureComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.testureComboBox.SelectedIndex == 0)
                this.imagePictureBox.Image = null;
            else
                this.imagePictureBox.Image = currentTextureImage;
        }

        /// <summary>
        /// Lets the user pick an image file and makes it the current texture. A new path is loaded,
        /// cached in images, and given a selected thumbnail. A path already cached just moves the
        /// selection to its thumbnail without reloading. In both cases textureFile,
        /// currentTextureImage and the preview follow the choice.
        /// </summary>
        private void addImageButtonX_Click(object sender, EventArgs e)
        {
            if (OpenImage(out string file))
            {
                if (!images.TryGetValue(file, out Image image))
                {
                    foreach (BaseItem item in imagesItemPanel.Items)
                    {
                        ImageButtonItem button = item as ImageButtonItem;
                        if (button.selected)
                        {
                            button.selected = false;
                            UpdateButtonImage(button);
                        }
                    }

                    image = Image.FromFile(file);
                    images.Add(file, image);
                    ImageButtonItem newButton = new ImageButtonItem();
                    newButton.selected = true;
                    Image im = new Bitmap(71, 71);
                    Image hoverImage = new Bitmap(71, 71);
                    GetCustomColorImage(image, im, hoverImage);
                    newButton.Image = im;
                    newButton.HoverImage = hoverImage;
                    UpdateButtonImage(newButton);
                    newButton.CanCustomize = false;
                    newButton.HotTrackingStyle = eHotTrackingStyle.Image;
                    newButton.ImagePaddingHorizontal = 4;
                    newButton.ImagePaddingVertical = 4;
                    newButton.Name = string.Format("image{0}", file);
                    newButton.file = file;
                    newButton.Click += ImageButton_Click;
                    imagesItemPanel.Items.Add(newButton);
                    imagesItemPanel.RecalcLayout();
                    imagesItemPanel.Update();
                    imagesItemPanel.EnsureVisible(newButton);
                }
                else
                {
                    // Moves the selection to the thumbnail whose file matches and clears it
                    // elsewhere.
                    foreach (BaseItem item in imagesItemPanel.Items)
                    {
                        ImageButtonItem button = item as ImageButtonItem;
                        if (button.selected)
                        {
                            if (button.file != file)
                            {
                                button.selected = false;
                                UpdateButtonImage(button);
                            }
                        }
                        else
                        {
                            if (button.file == file)
                            {
                                button.selected = true;
                                UpdateButtonImage(button);
                                imagesItemPanel.EnsureVisible(button);
                            }
                        }
                    }
                }
                textureFile = file;
                // Restoring is offered only when an opening file exists and differs from the new
                // choice.
                initialImageButton.Enabled = (this.initialTextureFile != null && this.initialTextureFile != file);
                currentTextureImage = image;
                if (testureComboBox.SelectedIndex == 1)
                {
                    imagePictureBox.Image = currentTextureImage;
                }

                removeImageButtonX.Enabled = true;
                removeAllImagesButtonX.Enabled = true;
            }
        }

        /// <summary>
        /// Removes the selected thumbnails and their cached images, then returns to the opening
        /// file. textureFile is reset first so the loop can reselect the opening file's thumbnail
        /// when it is present and not itself being removed. initialFileMissing stays true when no
        /// remaining thumbnail holds the opening file; that enables adding it back and disables
        /// Remove.
        /// </summary>
        private void removeImageButtonX_Click(object sender, EventArgs e)
        {
            List<ImageButtonItem> buttonRemove = new List<ImageButtonItem>();
            textureFile = initialTextureFile;
            bool initialFileMissing = true;
            foreach (BaseItem item in imagesItemPanel.Items)
            {
                ImageButtonItem button = item as ImageButtonItem;
                if (button.selected)
                {
                    buttonRemove.Add(button);
                }
                else
                {
                    if (button.file == this.textureFile)
                    {
                        button.selected = true;
                        UpdateButtonImage(button);
                        initialFileMissing = false;
                    }
                }
            }
            // Removal happens after enumeration, for the same reason as in removeButtonX_Click.
            foreach (ImageButtonItem button in buttonRemove)
            {
                imagesItemPanel.Items.Remove(button.Name);
                images.Remove(button.file);
            }
            imagesItemPanel.RecalcLayout();
            imagesItemPanel.Update();
            if (testureComboBox.SelectedIndex == 1)
            {
                imagePictureBox.Image = initialTextureImage;
            }
            addInitialImageButtonX.Enabled = initialFileMissing && (initialTextureImage != null);
            removeImageButtonX.Enabled = !initialFileMissing;
            initialImageButton.Enabled = false;
            removeAllImagesButtonX.Enabled = (imagesItemPanel.Items.Count > 0);
        }

        /// <summary>
        /// Clears the shared image cache, so later dialogs start without thumbnails, and returns to
        /// the opening texture. Adding it back is offered only when that image was loaded.
        /// </summary>
        private void removeAllImagesButtonX_Click(object sender, EventArgs e)
        {
            images.Clear();
            imagesItemPanel.Items.Clear();
            imagesItemPanel.RecalcLayout();
            imagesItemPanel.Update();
            currentTextureImage = initialTextureImage;
            if (testureComboBox.SelectedIndex == 1)
            {
                imagePictureBox.Image = currentTextureImage;
            }
            textureFile = initialTextureFile;
            addInitialImageButtonX.Enabled = (initialTextureImage != null);
            initialImageButton.Enabled = false;
            removeImageButtonX.Enabled = false;
            removeAllImagesButtonX.Enabled = false;
        }

        private void opacityNumericUpDown_ValueChanged(object sender, EventArgs e)
        {

        }

        private void offsetUNumericUpDown_ValueChanged(object sender, EventArgs e)
        {

        }

        private void offsetVNumericUpDown_ValueChanged(object sender, EventArgs e)
        {

        }

        private void scaleUNumericUpDown_ValueChanged(object sender, EventArgs e)
        {

        }

        private void scaleVNumericUpDown_ValueChanged(object sender, EventArgs e)
        {

        }

        private void tileUCheckBox_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void tileVCheckBox_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Reselects the opening file's thumbnail, deselects the others, and makes the opening
        /// image current again.
        /// </summary>
        private void initialImageButton_Click(object sender, EventArgs e)
        {
            textureFile = initialTextureFile;
            foreach (BaseItem item in imagesItemPanel.Items)
            {
                ImageButtonItem button = item as ImageButtonItem;
                if (button.file == this.textureFile)
                {
                    button.selected = true;
                    UpdateButtonImage(button);
                    imagesItemPanel.EnsureVisible(button);
                }
                else
                {
                    if (button.selected)
                    {
                        button.selected = false;
                        UpdateButtonImage(button);
                    }
                }
            }
            currentTextureImage = initialTextureImage;
            if (testureComboBox.SelectedIndex == 1)
            {
                imagePictureBox.Image = currentTextureImage;
            }
            initialImageButton.Enabled = false;
            removeImageButtonX.Enabled = true;
            removeAllImagesButtonX.Enabled = true;
            imagesItemPanel.Update();
        }

        /// <summary>
        /// Puts the opening image into the shared cache under initialTextureFile and shows it as
        /// the only selected thumbnail. It reuses the already loaded image rather than reading the
        /// file again.
        /// </summary>
        private void addInitialImageButtonX_Click(object sender, EventArgs e)
        {
            foreach (BaseItem item in imagesItemPanel.Items)
            {
                ImageButtonItem button = item as ImageButtonItem;
                if (button.selected)
                {
                    button.selected = false;
                    UpdateButtonImage(button);
                }
            }

            Image image = initialTextureImage;
            images.Add(initialTextureFile, image);
            ImageButtonItem newButton = new ImageButtonItem();
            newButton.selected = true;
            Image im = new Bitmap(71, 71);
            Image hoverImage = new Bitmap(71, 71);
            GetCustomColorImage(image, im, hoverImage);
            newButton.Image = im;
            newButton.HoverImage = hoverImage;
            UpdateButtonImage(newButton);
            newButton.CanCustomize = false;
            newButton.HotTrackingStyle = eHotTrackingStyle.Image;
            newButton.ImagePaddingHorizontal = 4;
            newButton.ImagePaddingVertical = 4;
            newButton.Name = string.Format("image{0}", this.initialTextureFile);
            newButton.file = this.initialTextureFile;
            newButton.Click += ImageButton_Click;
            imagesItemPanel.Items.Add(newButton);
            currentTextureImage = initialTextureImage;
            if (testureComboBox.SelectedIndex == 1)
            {
                imagePictureBox.Image = currentTextureImage;
            }

            this.initialImageButton.Enabled = false;
            addInitialImageButtonX.Enabled = false;
            removeImageButtonX.Enabled = true;
            removeAllImagesButtonX.Enabled = true;

            imagesItemPanel.RecalcLayout();
            imagesItemPanel.Update();
            imagesItemPanel.EnsureVisible(newButton);
        }

        /// <summary>
        /// Disposes the designer-created components with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private ColorPicker.ColorPickPlane colorPlane;
        private ColorPicker.ColorPickStrip colorStrip;
        private ColorPicker.AlphaPickStrip alphaStrip;
        private ColorPicker.ColorPreview colorPreview;
        private System.Windows.Forms.RadioButton hRadioButton;
        private System.Windows.Forms.RadioButton sRadioButton;
        private System.Windows.Forms.RadioButton vRadioButton;
        private System.Windows.Forms.RadioButton rRadioButton;
        private System.Windows.Forms.RadioButton gRadioButton;
        private System.Windows.Forms.RadioButton bRadioButton;
        private System.Windows.Forms.NumericUpDown hNumericUpDown;
        private System.Windows.Forms.NumericUpDown sNumericUpDown;
        private System.Windows.Forms.NumericUpDown vNumericUpDown;
        private System.Windows.Forms.NumericUpDown rNumericUpDown;
        private System.Windows.Forms.NumericUpDown gNumericUpDown;
        private System.Windows.Forms.NumericUpDown bNumericUpDown;
        private DevComponents.DotNetBar.ItemPanel colorItemPanel;
        private DevComponents.DotNetBar.ButtonX addButtonX;
        private DevComponents.DotNetBar.ButtonX removeButtonX;
        private DevComponents.DotNetBar.ButtonX removeAllButtonX;
        private DevComponents.DotNetBar.ButtonX cancelButtonX;
        private DevComponents.DotNetBar.ButtonX okButtonX;
        private DevComponents.DotNetBar.ButtonX applyButtonX;
        private DevComponents.DotNetBar.LabelX customColorsLabel;
        private DevComponents.DotNetBar.LabelX hsbLabel;
        private DevComponents.DotNetBar.LabelX rgbLabel;
        private DevComponents.DotNetBar.LabelX transparencyLabel;
        private DevComponents.DotNetBar.LabelX alphaLabel;
        private System.Windows.Forms.NumericUpDown aNumericUpDown;
        private System.Windows.Forms.TabControl colorTabControl;
        private System.Windows.Forms.TabPage basicTabPage;
        private System.Windows.Forms.TabPage textureTabPage;
        private System.Windows.Forms.PictureBox imagePictureBox;
        private System.Windows.Forms.CheckBox tileVCheckBox;
        private System.Windows.Forms.CheckBox tileUCheckBox;
        private DevComponents.DotNetBar.ButtonX addImageButtonX;
        private DevComponents.DotNetBar.ButtonX removeImageButtonX;
        private DevComponents.DotNetBar.ButtonX removeAllImagesButtonX;
        private DevComponents.DotNetBar.ItemPanel imagesItemPanel;
        private System.Windows.Forms.Label imagesLabel;
        private System.Windows.Forms.Label angleLabel;
        private System.Windows.Forms.Label scaleLabel;
        private System.Windows.Forms.Label scaleVLabel;
        private System.Windows.Forms.Label offsetVLabel;
        private System.Windows.Forms.Label scaleULabel;
        private System.Windows.Forms.Label offsetULabel;
        private System.Windows.Forms.NumericUpDown anglrNumericUpDown;
        private System.Windows.Forms.NumericUpDown scaleVNumericUpDown;
        private System.Windows.Forms.NumericUpDown offsetVNumericUpDown;
        private System.Windows.Forms.NumericUpDown scaleUNumericUpDown;
        private System.Windows.Forms.NumericUpDown offsetUNumericUpDown;
        private System.Windows.Forms.Label offsetLabel;
        private System.Windows.Forms.NumericUpDown opacityNumericUpDown;
        private System.Windows.Forms.Label opacityLabel;
        private System.Windows.Forms.ComboBox testureComboBox;
        private System.Windows.Forms.Label imageAlphaLabel;
        private DevComponents.DotNetBar.ButtonX initialImageButton;
        private DevComponents.DotNetBar.ButtonX addInitialImageButtonX;

        /// <summary>
        /// Designer setup. Sizes, positions and texts come from the form's resource file through
        /// ApplyResources, while event wiring, ranges and styles are set here. Ranges use the
        /// decimal(int[]) form, where bits 16..23 of the last element hold the scale and its top
        /// bit the sign: {1,0,0,65536} is 0.1, {1,0,0,327680} is 0.00001 and {360,0,0,-2147483648}
        /// is -360. hRadioButton starts checked, matching the constructor's initial hue strip.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ColorPicker));
            this.colorPlane = new ColorPicker.ColorPickPlane();
            this.colorStrip = new ColorPicker.ColorPickStrip();
            this.alphaStrip = new ColorPicker.AlphaPickStrip();
            this.colorPreview = new ColorPicker.ColorPreview();
            this.hRadioButton = new System.Windows.Forms.RadioButton();
            this.sRadioButton = new System.Windows.Forms.RadioButton();
            this.vRadioButton = new System.Windows.Forms.RadioButton();
            this.rRadioButton = new System.Windows.Forms.RadioButton();
            this.gRadioButton = new System.Windows.Forms.RadioButton();
            this.bRadioButton = new System.Windows.Forms.RadioButton();
            this.hNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.sNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.vNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.rNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.gNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.bNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.colorItemPanel = new DevComponents.DotNetBar.ItemPanel();
            this.addButtonX = new DevComponents.DotNetBar.ButtonX();
            this.removeButtonX = new DevComponents.DotNetBar.ButtonX();
            this.removeAllButtonX = new DevComponents.DotNetBar.ButtonX();
            this.cancelButtonX = new DevComponents.DotNetBar.ButtonX();
            this.okButtonX = new DevComponents.DotNetBar.ButtonX();
            this.applyButtonX = new DevComponents.DotNetBar.ButtonX();
            this.customColorsLabel = new DevComponents.DotNetBar.LabelX();
            this.hsbLabel = new DevComponents.DotNetBar.LabelX();
            this.rgbLabel = new DevComponents.DotNetBar.LabelX();
            this.transparencyLabel = new DevComponents.DotNetBar.LabelX();
            this.alphaLabel = new DevComponents.DotNetBar.LabelX();
            this.aNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.colorTabControl = new System.Windows.Forms.TabControl();
            this.basicTabPage = new System.Windows.Forms.TabPage();
            this.textureTabPage = new System.Windows.Forms.TabPage();
            this.initialImageButton = new DevComponents.DotNetBar.ButtonX();
            this.imagePictureBox = new System.Windows.Forms.PictureBox();
            this.tileVCheckBox = new System.Windows.Forms.CheckBox();
            this.tileUCheckBox = new System.Windows.Forms.CheckBox();
            this.addInitialImageButtonX = new DevComponents.DotNetBar.ButtonX();
            this.addImageButtonX = new DevComponents.DotNetBar.ButtonX();
            this.removeImageButtonX = new DevComponents.DotNetBar.ButtonX();
            this.removeAllImagesButtonX = new DevComponents.DotNetBar.ButtonX();
            this.imagesItemPanel = new DevComponents.DotNetBar.ItemPanel();
            this.imagesLabel = new System.Windows.Forms.Label();
            this.angleLabel = new System.Windows.Forms.Label();
            this.scaleLabel = new System.Windows.Forms.Label();
            this.scaleVLabel = new System.Windows.Forms.Label();
            this.offsetVLabel = new System.Windows.Forms.Label();
            this.scaleULabel = new System.Windows.Forms.Label();
            this.imageAlphaLabel = new System.Windows.Forms.Label();
            this.offsetULabel = new System.Windows.Forms.Label();
            this.anglrNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.scaleVNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.offsetVNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.scaleUNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.offsetUNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.offsetLabel = new System.Windows.Forms.Label();
            this.opacityNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.opacityLabel = new System.Windows.Forms.Label();
            this.testureComboBox = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.hNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.aNumericUpDown)).BeginInit();
            this.colorTabControl.SuspendLayout();
            this.basicTabPage.SuspendLayout();
            this.textureTabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imagePictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.anglrNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.scaleVNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.offsetVNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.scaleUNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.offsetUNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.opacityNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // colorPlane
            // 
            resources.ApplyResources(this.colorPlane, "colorPlane");
            this.colorPlane.Name = "colorPlane";
            // 
            // colorStrip
            // 
            resources.ApplyResources(this.colorStrip, "colorStrip");
            this.colorStrip.Name = "colorStrip";
            // 
            // alphaStrip
            // 
            resources.ApplyResources(this.alphaStrip, "alphaStrip");
            this.alphaStrip.Name = "alphaStrip";
            // 
            // colorPreview
            // 
            this.colorPreview.Color = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            resources.ApplyResources(this.colorPreview, "colorPreview");
            this.colorPreview.Name = "colorPreview";
            // 
            // hRadioButton
            // 
            resources.ApplyResources(this.hRadioButton, "hRadioButton");
            this.hRadioButton.Checked = true;
            this.hRadioButton.Name = "hRadioButton";
            this.hRadioButton.TabStop = true;
            this.hRadioButton.UseVisualStyleBackColor = true;
            this.hRadioButton.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // sRadioButton
            // 
            resources.ApplyResources(this.sRadioButton, "sRadioButton");
            this.sRadioButton.Name = "sRadioButton";
            this.sRadioButton.TabStop = true;
            this.sRadioButton.UseVisualStyleBackColor = true;
            this.sRadioButton.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // vRadioButton
            // 
            resources.ApplyResources(this.vRadioButton, "vRadioButton");
            this.vRadioButton.Name = "vRadioButton";
            this.vRadioButton.TabStop = true;
            this.vRadioButton.UseVisualStyleBackColor = true;
            this.vRadioButton.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // rRadioButton
            // 
            resources.ApplyResources(this.rRadioButton, "rRadioButton");
            this.rRadioButton.Name = "rRadioButton";
            this.rRadioButton.TabStop = true;
            this.rRadioButton.UseVisualStyleBackColor = true;
            this.rRadioButton.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // gRadioButton
            // 
            resources.ApplyResources(this.gRadioButton, "gRadioButton");
            this.gRadioButton.Name = "gRadioButton";
            this.gRadioButton.TabStop = true;
            this.gRadioButton.UseVisualStyleBackColor = true;
            this.gRadioButton.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // bRadioButton
            // 
            resources.ApplyResources(this.bRadioButton, "bRadioButton");
            this.bRadioButton.Name = "bRadioButton";
            this.bRadioButton.TabStop = true;
            this.bRadioButton.UseVisualStyleBackColor = true;
            this.bRadioButton.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // hNumericUpDown
            // 
            resources.ApplyResources(this.hNumericUpDown, "hNumericUpDown");
            this.hNumericUpDown.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.hNumericUpDown.Name = "hNumericUpDown";
            this.hNumericUpDown.ValueChanged += new System.EventHandler(this.hNumericUpDown_ValueChanged);
            this.hNumericUpDown.KeyUp += new System.Windows.Forms.KeyEventHandler(this.hNumericUpDown_KeyUp);
            this.hNumericUpDown.Leave += new System.EventHandler(this.NumericUpDown_Leave);
            // 
            // sNumericUpDown
            // 
            resources.ApplyResources(this.sNumericUpDown, "sNumericUpDown");
            this.sNumericUpDown.Name = "sNumericUpDown";
            this.sNumericUpDown.ValueChanged += new System.EventHandler(this.sNumericUpDown_ValueChanged);
            this.sNumericUpDown.KeyUp += new System.Windows.Forms.KeyEventHandler(this.sNumericUpDown_KeyUp);
            this.sNumericUpDown.Leave += new System.EventHandler(this.NumericUpDown_Leave);
            // 
            // vNumericUpDown
            // 
            resources.ApplyResources(this.vNumericUpDown, "vNumericUpDown");
            this.vNumericUpDown.Name = "vNumericUpDown";
            this.vNumericUpDown.ValueChanged += new System.EventHandler(this.vNumericUpDown_ValueChanged);
            this.vNumericUpDown.KeyUp += new System.Windows.Forms.KeyEventHandler(this.vNumericUpDown_KeyUp);
            this.vNumericUpDown.Leave += new System.EventHandler(this.NumericUpDown_Leave);
            // 
            // rNumericUpDown
            // 
            resources.ApplyResources(this.rNumericUpDown, "rNumericUpDown");
            this.rNumericUpDown.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.rNumericUpDown.Name = "rNumericUpDown";
            this.rNumericUpDown.ValueChanged += new System.EventHandler(this.rNumericUpDown_ValueChanged);
            this.rNumericUpDown.KeyUp += new System.Windows.Forms.KeyEventHandler(this.rNumericUpDown_KeyUp);
            this.rNumericUpDown.Leave += new System.EventHandler(this.NumericUpDown_Leave);
            // 
            // gNumericUpDown
            // 
            resources.ApplyResources(this.gNumericUpDown, "gNumericUpDown");
            this.gNumericUpDown.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.gNumericUpDown.Name = "gNumericUpDown";
            this.gNumericUpDown.ValueChanged += new System.EventHandler(this.gNumericUpDown_ValueChanged);
            this.gNumericUpDown.KeyUp += new System.Windows.Forms.KeyEventHandler(this.gNumericUpDown_KeyUp);
            this.gNumericUpDown.Leave += new System.EventHandler(this.NumericUpDown_Leave);
            // 
            // bNumericUpDown
            // 
            resources.ApplyResources(this.bNumericUpDown, "bNumericUpDown");
            this.bNumericUpDown.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.bNumericUpDown.Name = "bNumericUpDown";
            this.bNumericUpDown.ValueChanged += new System.EventHandler(this.bNumericUpDown_ValueChanged);
            this.bNumericUpDown.KeyUp += new System.Windows.Forms.KeyEventHandler(this.bNumericUpDown_KeyUp);
            this.bNumericUpDown.Leave += new System.EventHandler(this.NumericUpDown_Leave);
            // 
            // colorItemPanel
            // 
            resources.ApplyResources(this.colorItemPanel, "colorItemPanel");
            // 
            // 
            // 
            this.colorItemPanel.BackgroundStyle.BackColor = System.Drawing.Color.Transparent;
            this.colorItemPanel.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.colorItemPanel.BackgroundStyle.BorderBottomWidth = 1;
            this.colorItemPanel.BackgroundStyle.BorderColor = System.Drawing.SystemColors.AppWorkspace;
            this.colorItemPanel.BackgroundStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.colorItemPanel.BackgroundStyle.BorderLeftWidth = 1;
            this.colorItemPanel.BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.colorItemPanel.BackgroundStyle.BorderRightWidth = 1;
            this.colorItemPanel.BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.colorItemPanel.BackgroundStyle.BorderTopWidth = 1;
            this.colorItemPanel.BackgroundStyle.Class = global::OblaLio.Properties.Resources.String1;
            this.colorItemPanel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.colorItemPanel.BackgroundStyle.PaddingBottom = 1;
            this.colorItemPanel.BackgroundStyle.PaddingLeft = 1;
            this.colorItemPanel.BackgroundStyle.PaddingRight = 1;
            this.colorItemPanel.BackgroundStyle.PaddingTop = 1;
            this.colorItemPanel.ContainerControlProcessDialogKey = true;
            this.colorItemPanel.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.colorItemPanel.MultiLine = true;
            this.colorItemPanel.Name = "colorItemPanel";
            // 
            // addButtonX
            // 
            this.addButtonX.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.addButtonX.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            resources.ApplyResources(this.addButtonX, "addButtonX");
            this.addButtonX.Name = "addButtonX";
            this.addButtonX.Click += new System.EventHandler(this.addButtonX_Click);
            // 
            // removeButtonX
            // 
            this.removeButtonX.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.removeButtonX.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            resources.ApplyResources(this.removeButtonX, "removeButtonX");
            this.removeButtonX.Name = "removeButtonX";
            this.removeButtonX.Click += new System.EventHandler(this.removeButtonX_Click);
            // 
            // removeAllButtonX
            // 
            this.removeAllButtonX.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.removeAllButtonX.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            resources.ApplyResources(this.removeAllButtonX, "removeAllButtonX");
            this.removeAllButtonX.Name = "removeAllButtonX";
            this.removeAllButtonX.Click += new System.EventHandler(this.removeAllButtonX_Click);
            // 
            // cancelButtonX
            // 
            this.cancelButtonX.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.cancelButtonX, "cancelButtonX");
            this.cancelButtonX.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.cancelButtonX.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButtonX.Name = "cancelButtonX";
            // 
            // okButtonX
            // 
            this.okButtonX.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.okButtonX, "okButtonX");
            this.okButtonX.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.okButtonX.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButtonX.Name = "okButtonX";
            // 
            // applyButtonX
            // 
            this.applyButtonX.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.applyButtonX, "applyButtonX");
            this.applyButtonX.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            this.applyButtonX.Name = "applyButtonX";
            // 
            // customColorsLabel
            // 
            this.customColorsLabel.BackgroundStyle.Class = global::OblaLio.Properties.Resources.String1;
            this.customColorsLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.customColorsLabel, "customColorsLabel");
            this.customColorsLabel.Name = "customColorsLabel";
            // 
            // hsbLabel
            // 
            this.hsbLabel.BackgroundStyle.Class = global::OblaLio.Properties.Resources.String1;
            this.hsbLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.hsbLabel, "hsbLabel");
            this.hsbLabel.Name = "hsbLabel";
            // 
            // rgbLabel
            // 
            this.rgbLabel.BackgroundStyle.Class = global::OblaLio.Properties.Resources.String1;
            this.rgbLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.rgbLabel, "rgbLabel");
            this.rgbLabel.Name = "rgbLabel";
            // 
            // transparencyLabel
            // 
            this.transparencyLabel.BackgroundStyle.Class = global::OblaLio.Properties.Resources.String1;
            this.transparencyLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.transparencyLabel, "transparencyLabel");
            this.transparencyLabel.Name = "transparencyLabel";
            this.transparencyLabel.UseMnemonic = false;
            // 
            // alphaLabel
            // 
            this.alphaLabel.BackgroundStyle.Class = global::OblaLio.Properties.Resources.String1;
            this.alphaLabel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.alphaLabel.ForeColor = System.Drawing.SystemColors.WindowText;
            resources.ApplyResources(this.alphaLabel, "alphaLabel");
            this.alphaLabel.Name = "alphaLabel";
            // 
            // aNumericUpDown
            // 
            resources.ApplyResources(this.aNumericUpDown, "aNumericUpDown");
            this.aNumericUpDown.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.aNumericUpDown.Name = "aNumericUpDown";
            this.aNumericUpDown.ValueChanged += new System.EventHandler(this.aNumericUpDown_ValueChanged);
            this.aNumericUpDown.KeyUp += new System.Windows.Forms.KeyEventHandler(this.aNumericUpDown_KeyUp);
            this.aNumericUpDown.Leave += new System.EventHandler(this.NumericUpDown_Leave);
            // 
            // colorTabControl
            // 
            resources.ApplyResources(this.colorTabControl, "colorTabControl");
            this.colorTabControl.Controls.Add(this.basicTabPage);
            this.colorTabControl.Controls.Add(this.textureTabPage);
            this.colorTabControl.Name = "colorTabControl";
            this.colorTabControl.SelectedIndex = 0;
            // 
            // basicTabPage
            // 
            this.basicTabPage.Controls.Add(this.colorPlane);
            this.basicTabPage.Controls.Add(this.aNumericUpDown);
            this.basicTabPage.Controls.Add(this.addButtonX);
            this.basicTabPage.Controls.Add(this.alphaLabel);
            this.basicTabPage.Controls.Add(this.customColorsLabel);
            this.basicTabPage.Controls.Add(this.transparencyLabel);
            this.basicTabPage.Controls.Add(this.removeButtonX);
            this.basicTabPage.Controls.Add(this.rgbLabel);
            this.basicTabPage.Controls.Add(this.removeAllButtonX);
            this.basicTabPage.Controls.Add(this.hsbLabel);
            this.basicTabPage.Controls.Add(this.colorItemPanel);
            this.basicTabPage.Controls.Add(this.bNumericUpDown);
            this.basicTabPage.Controls.Add(this.alphaStrip);
            this.basicTabPage.Controls.Add(this.gNumericUpDown);
            this.basicTabPage.Controls.Add(this.colorStrip);
            this.basicTabPage.Controls.Add(this.rNumericUpDown);
            this.basicTabPage.Controls.Add(this.colorPreview);
            this.basicTabPage.Controls.Add(this.vNumericUpDown);
            this.basicTabPage.Controls.Add(this.hRadioButton);
            this.basicTabPage.Controls.Add(this.sNumericUpDown);
            this.basicTabPage.Controls.Add(this.sRadioButton);
            this.basicTabPage.Controls.Add(this.hNumericUpDown);
            this.basicTabPage.Controls.Add(this.vRadioButton);
            this.basicTabPage.Controls.Add(this.bRadioButton);
            this.basicTabPage.Controls.Add(this.rRadioButton);
            this.basicTabPage.Controls.Add(this.gRadioButton);
            resources.ApplyResources(this.basicTabPage, "basicTabPage");
            this.basicTabPage.Name = "basicTabPage";
            this.basicTabPage.UseVisualStyleBackColor = true;
            // 
            // textureTabPage
            // 
            this.textureTabPage.Controls.Add(this.initialImageButton);
            this.textureTabPage.Controls.Add(this.imagePictureBox);
            this.textureTabPage.Controls.Add(this.tileVCheckBox);
            this.textureTabPage.Controls.Add(this.tileUCheckBox);
            this.textureTabPage.Controls.Add(this.addInitialImageButtonX);
            this.textureTabPage.Controls.Add(this.addImageButtonX);
            this.textureTabPage.Controls.Add(this.removeImageButtonX);
            this.textureTabPage.Controls.Add(this.removeAllImagesButtonX);
            this.textureTabPage.Controls.Add(this.imagesItemPanel);
            this.textureTabPage.Controls.Add(this.imagesLabel);
            this.textureTabPage.Controls.Add(this.angleLabel);
            this.textureTabPage.Controls.Add(this.scaleLabel);
            this.textureTabPage.Controls.Add(this.scaleVLabel);
            this.textureTabPage.Controls.Add(this.offsetVLabel);
            this.textureTabPage.Controls.Add(this.scaleULabel);
            this.textureTabPage.Controls.Add(this.imageAlphaLabel);
            this.textureTabPage.Controls.Add(this.offsetULabel);
            this.textureTabPage.Controls.Add(this.anglrNumericUpDown);
            this.textureTabPage.Controls.Add(this.scaleVNumericUpDown);
            this.textureTabPage.Controls.Add(this.offsetVNumericUpDown);
            this.textureTabPage.Controls.Add(this.scaleUNumericUpDown);
            this.textureTabPage.Controls.Add(this.offsetUNumericUpDown);
            this.textureTabPage.Controls.Add(this.offsetLabel);
            this.textureTabPage.Controls.Add(this.opacityNumericUpDown);
            this.textureTabPage.Controls.Add(this.opacityLabel);
            this.textureTabPage.Controls.Add(this.testureComboBox);
            resources.ApplyResources(this.textureTabPage, "textureTabPage");
            this.textureTabPage.Name = "textureTabPage";
            this.textureTabPage.UseVisualStyleBackColor = true;
            // 
            // initialImageButton
            // 
            this.initialImageButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.initialImageButton.ColorTable = DevComponents.DotNetBar.eButtonColor.MagentaWithBackground;
            this.initialImageButton.Image = global::OblaLio.Properties.Resources.InitialImage;
            resources.ApplyResources(this.initialImageButton, "initialImageButton");
            this.initialImageButton.Name = "initialImageButton";
            this.initialImageButton.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.initialImageButton.Click += new System.EventHandler(this.initialImageButton_Click);
            // 
            // imagePictureBox
            // 
            this.imagePictureBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.imagePictureBox, "imagePictureBox");
            this.imagePictureBox.Name = "imagePictureBox";
            this.imagePictureBox.TabStop = false;
            // 
            // tileVCheckBox
            // 
            resources.ApplyResources(this.tileVCheckBox, "tileVCheckBox");
            this.tileVCheckBox.Name = "tileVCheckBox";
            this.tileVCheckBox.UseVisualStyleBackColor = true;
            this.tileVCheckBox.CheckedChanged += new System.EventHandler(this.tileVCheckBox_CheckedChanged);
            // 
            // tileUCheckBox
            // 
            resources.ApplyResources(this.tileUCheckBox, "tileUCheckBox");
            this.tileUCheckBox.Name = "tileUCheckBox";
            this.tileUCheckBox.UseVisualStyleBackColor = true;
            this.tileUCheckBox.CheckedChanged += new System.EventHandler(this.tileUCheckBox_CheckedChanged);
            // 
            // addInitialImageButtonX
            // 
            this.addInitialImageButtonX.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.addInitialImageButtonX.ColorTable = DevComponents.DotNetBar.eButtonColor.MagentaWithBackground;
            this.addInitialImageButtonX.Image = global::OblaLio.Properties.Resources.AddImage;
            resources.ApplyResources(this.addInitialImageButtonX, "addInitialImageButtonX");
            this.addInitialImageButtonX.Name = "addInitialImageButtonX";
            this.addInitialImageButtonX.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.addInitialImageButtonX.Click += new System.EventHandler(this.addInitialImageButtonX_Click);
            // 
            // addImageButtonX
            // 
            this.addImageButtonX.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.addImageButtonX.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            resources.ApplyResources(this.addImageButtonX, "addImageButtonX");
            this.addImageButtonX.Name = "addImageButtonX";
            this.addImageButtonX.Click += new System.EventHandler(this.addImageButtonX_Click);
            // 
            // removeImageButtonX
            // 
            this.removeImageButtonX.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.removeImageButtonX.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            resources.ApplyResources(this.removeImageButtonX, "removeImageButtonX");
            this.removeImageButtonX.Name = "removeImageButtonX";
            this.removeImageButtonX.Click += new System.EventHandler(this.removeImageButtonX_Click);
            // 
            // removeAllImagesButtonX
            // 
            this.removeAllImagesButtonX.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.removeAllImagesButtonX.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueOrb;
            resources.ApplyResources(this.removeAllImagesButtonX, "removeAllImagesButtonX");
            this.removeAllImagesButtonX.Name = "removeAllImagesButtonX";
            this.removeAllImagesButtonX.Click += new System.EventHandler(this.removeAllImagesButtonX_Click);
            // 
            // imagesItemPanel
            // 
            resources.ApplyResources(this.imagesItemPanel, "imagesItemPanel");
            // 
            // 
            // 
            this.imagesItemPanel.BackgroundStyle.BackColor = System.Drawing.Color.Transparent;
            this.imagesItemPanel.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.imagesItemPanel.BackgroundStyle.BorderBottomWidth = 1;
            this.imagesItemPanel.BackgroundStyle.BorderColor = System.Drawing.SystemColors.AppWorkspace;
            this.imagesItemPanel.BackgroundStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.imagesItemPanel.BackgroundStyle.BorderLeftWidth = 1;
            this.imagesItemPanel.BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.imagesItemPanel.BackgroundStyle.BorderRightWidth = 1;
            this.imagesItemPanel.BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.imagesItemPanel.BackgroundStyle.BorderTopWidth = 1;
            this.imagesItemPanel.BackgroundStyle.Class = global::OblaLio.Properties.Resources.String1;
            this.imagesItemPanel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.imagesItemPanel.BackgroundStyle.PaddingBottom = 1;
            this.imagesItemPanel.BackgroundStyle.PaddingLeft = 1;
            this.imagesItemPanel.BackgroundStyle.PaddingRight = 1;
            this.imagesItemPanel.BackgroundStyle.PaddingTop = 1;
            this.imagesItemPanel.ContainerControlProcessDialogKey = true;
            this.imagesItemPanel.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.imagesItemPanel.MultiLine = true;
            this.imagesItemPanel.Name = "imagesItemPanel";
            // 
            // imagesLabel
            // 
            resources.ApplyResources(this.imagesLabel, "imagesLabel");
            this.imagesLabel.Name = "imagesLabel";
            // 
            // angleLabel
            // 
            resources.ApplyResources(this.angleLabel, "angleLabel");
            this.angleLabel.Name = "angleLabel";
            // 
            // scaleLabel
            // 
            resources.ApplyResources(this.scaleLabel, "scaleLabel");
            this.scaleLabel.Name = "scaleLabel";
            // 
            // scaleVLabel
            // 
            resources.ApplyResources(this.scaleVLabel, "scaleVLabel");
            this.scaleVLabel.Name = "scaleVLabel";
            // 
            // offsetVLabel
            // 
            resources.ApplyResources(this.offsetVLabel, "offsetVLabel");
            this.offsetVLabel.Name = "offsetVLabel";
            // 
            // scaleULabel
            // 
            resources.ApplyResources(this.scaleULabel, "scaleULabel");
            this.scaleULabel.Name = "scaleULabel";
            // 
            // imageAlphaLabel
            // 
            resources.ApplyResources(this.imageAlphaLabel, "imageAlphaLabel");
            this.imageAlphaLabel.Name = "imageAlphaLabel";
            // 
            // offsetULabel
            // 
            resources.ApplyResources(this.offsetULabel, "offsetULabel");
            this.offsetULabel.Name = "offsetULabel";
            // 
            // anglrNumericUpDown
            // 
            this.anglrNumericUpDown.DecimalPlaces = 2;
            resources.ApplyResources(this.anglrNumericUpDown, "anglrNumericUpDown");
            this.anglrNumericUpDown.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.anglrNumericUpDown.Minimum = new decimal(new int[] {
            360,
            0,
            0,
            -2147483648});
            this.anglrNumericUpDown.Name = "anglrNumericUpDown";
            // 
            // scaleVNumericUpDown
            // 
            this.scaleVNumericUpDown.DecimalPlaces = 3;
            this.scaleVNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.scaleVNumericUpDown, "scaleVNumericUpDown");
            this.scaleVNumericUpDown.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.scaleVNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            327680});
            this.scaleVNumericUpDown.Name = "scaleVNumericUpDown";
            this.scaleVNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.scaleVNumericUpDown.ValueChanged += new System.EventHandler(this.scaleVNumericUpDown_ValueChanged);
            // 
            // offsetVNumericUpDown
            // 
            this.offsetVNumericUpDown.DecimalPlaces = 3;
            this.offsetVNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.offsetVNumericUpDown, "offsetVNumericUpDown");
            this.offsetVNumericUpDown.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.offsetVNumericUpDown.Minimum = new decimal(new int[] {
            100000,
            0,
            0,
            -2147483648});
            this.offsetVNumericUpDown.Name = "offsetVNumericUpDown";
            this.offsetVNumericUpDown.ValueChanged += new System.EventHandler(this.offsetVNumericUpDown_ValueChanged);
            // 
            // scaleUNumericUpDown
            // 
            this.scaleUNumericUpDown.DecimalPlaces = 3;
            this.scaleUNumericUpDown.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            resources.ApplyResources(this.scaleUNumericUpDown, "scaleUNumericUpDown");
            this.scaleUNumericUpDown.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.scaleUNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            327680});
            this.scaleUNumericUpDown.Name = "scaleUNumericUpDown";
            this.scaleUNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.scaleUNumericUpDown.ValueChanged += new System.EventHandler(this.scaleUNumericUpDown_ValueChanged);
            // 
            // offsetUNumericUpDown
            // 
            this.offsetUNumericUpDown.DecimalPlaces = 3;
            resources.ApplyResources(this.offsetUNumericUpDown, "offsetUNumericUpDown");
            this.offsetUNumericUpDown.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.offsetUNumericUpDown.Minimum = new decimal(new int[] {
            100000,
            0,
            0,
            -2147483648});
            this.offsetUNumericUpDown.Name = "offsetUNumericUpDown";
            this.offsetUNumericUpDown.ValueChanged += new System.EventHandler(this.offsetUNumericUpDown_ValueChanged);
            // 
            // offsetLabel
            // 
            resources.ApplyResources(this.offsetLabel, "offsetLabel");
            this.offsetLabel.Name = "offsetLabel";
            // 
            // opacityNumericUpDown
            // 
            resources.ApplyResources(this.opacityNumericUpDown, "opacityNumericUpDown");
            this.opacityNumericUpDown.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.opacityNumericUpDown.Name = "opacityNumericUpDown";
            this.opacityNumericUpDown.Value = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.opacityNumericUpDown.ValueChanged += new System.EventHandler(this.opacityNumericUpDown_ValueChanged);
            // 
            // opacityLabel
            // 
            resources.ApplyResources(this.opacityLabel, "opacityLabel");
            this.opacityLabel.Name = "opacityLabel";
            // 
            // testureComboBox
            // 
            this.testureComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.testureComboBox, "testureComboBox");
            this.testureComboBox.Name = "testureComboBox";
            this.testureComboBox.SelectedIndexChanged += new System.EventHandler(this.testureComboBox_SelectedIndexChanged);
            // 
            // ColorPicker
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.colorTabControl);
            this.Controls.Add(this.okButtonX);
            this.Controls.Add(this.cancelButtonX);
            this.Controls.Add(this.applyButtonX);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ColorPicker";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            ((System.ComponentModel.ISupportInitialize)(this.hNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.aNumericUpDown)).EndInit();
            this.colorTabControl.ResumeLayout(false);
            this.basicTabPage.ResumeLayout(false);
            this.basicTabPage.PerformLayout();
            this.textureTabPage.ResumeLayout(false);
            this.textureTabPage.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.imagePictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.anglrNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.scaleVNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.offsetVNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.scaleUNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.offsetUNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.opacityNumericUpDown)).EndInit();
            this.ResumeLayout(false);
        }

        #region AlphaPickStrip
        /// <summary>
        /// Horizontal alpha slider. It paints a checkerboard under a gradient from transparent to
        /// opaque, draws a marker at Position, and raises AlphaScroll when the mouse changes the
        /// position. A negative Position hides the marker.
        /// </summary>
        public class AlphaPickStrip : System.Windows.Forms.Panel
        {
            Bitmap bmp;
            public ColorPicker ColorPicker;
            public event EventHandler AlphaScroll;
            /// <summary>
            /// Starts negative, so no marker is drawn until a value is set.
            /// </summary>
            double pos = -1;
			
			private void RaiseScroll()
			{
				if( AlphaScroll != null ) 
					AlphaScroll( this, EventArgs.Empty );
			}
			
            public AlphaPickStrip()
            {
                this.SetStyle(
                    ControlStyles.UserPaint |
                    ControlStyles.ResizeRedraw |
                    ControlStyles.AllPaintingInWmPaint |
                    ControlStyles.DoubleBuffer, true);
            }

            /// <summary>
            /// The bitmap is replaced on each resize. Below 11 pixels in either direction it is
            /// left disposed or unset, and OnPaint then draws nothing.
            /// </summary>
            protected override void OnSizeChanged(EventArgs e)
            {
                base.OnSizeChanged(e);
                if (bmp != null)
                    bmp.Dispose();
                if ((this.Width > 10) && (this.Height > 10))
                    bmp = new Bitmap(this.Height - 10, 1, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            }

            internal Bitmap Image
            {
                get { return bmp; }
            }

            internal double Position
            {
                get { return pos; }
                set { SetPosition(value); }
            }

            /// <summary>
            /// The marker box is 10 pixels wide, with its left edge at round(pos × (width − 8)) −
            /// 2. For width 200 and pos 0.5 that is 96 − 2 = 94.
            /// </summary>
            static Rectangle GetBarRect(Rectangle box, double pos)
            {
				return new Rectangle(box.Left + (int)((pos*(box.Width - 8)) + 0.5) - 2, box.Top, 10, box.Height - 1);
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                if (bmp != null)
                {
					// The strip always uses white; it shows the alpha, not the colour.
					DrawAlphaStrip(e.Graphics, ClientRectangle, Color.White, pos);
                }
            }

            /// <summary>
            /// Draws the alpha strip into box: checkerboard tiles clipped to the inner rectangle, a
            /// gradient from fully transparent on the left to opaque color on the right, a border,
            /// and, when alpha is not negative, a pair of arrows at GetBarRect. It is static, so it
            /// can draw into any Graphics.
            /// </summary>
            public static void DrawAlphaStrip(Graphics graphics, Rectangle box, Color color, double alpha)
            {
				Rectangle rect = new Rectangle(box.Left + 2, box.Top + 5, box.Width - 6, box.Height - 11);
				// Tiles are clipped to rect so they do not spill past the border; the caller's
				// clip is restored afterwards.
				System.Drawing.Region prevClip = graphics.Clip;
				graphics.Clip = new System.Drawing.Region( rect );
				Size size = Properties.Resources.Checkerboard96.Size;
				Point pt = new Point( 0, box.Top );
				do
				{
					pt.X = box.Left;
					do
					{
						graphics.DrawImage( Properties.Resources.Checkerboard96, pt);
						pt.X += size.Width;
					} while ( pt.X < rect.Width );
					pt.Y += size.Height;
				} while ( pt.Y < rect.Height );
				graphics.Clip = prevClip;
				// Color.Empty has alpha 0, so the left end lets the checks show fully.
				using (Brush brush = new LinearGradientBrush(rect, Color.Empty, Color.FromArgb(255, color), LinearGradientMode.Horizontal))
				{
					graphics.FillRectangle(brush, rect);
				}
				using( Pen pen = new Pen( SystemColors.AppWorkspace ) )
				{
					graphics.DrawRectangle(pen, rect);
				}
				if ( 0 <= alpha )
				{
					Rectangle barRect = GetBarRect(box, alpha);
					using (Pen p = new Pen(Color.Black))
					{
						// The top arrow points down and the bottom arrow points up, both centred
						// on the marker box.
						Point[] arrow = new Point[] { new Point(barRect.X + 3, barRect.Y + 1), new Point(barRect.X + 5, barRect.Y + 4), new Point(barRect.Right - 2, barRect.Y + 1) };
						graphics.FillPolygon(Brushes.Black, arrow);
						arrow = new Point[] { new Point(barRect.X + 2, barRect.Bottom), new Point(barRect.Right - 2, barRect.Bottom), new Point(barRect.X + 5, barRect.Bottom - 4) };
						graphics.FillPolygon(Brushes.Black, arrow);
					}
				}
            }

            /// <summary>
            /// x is measured from 5 pixels in, clamped to 0..width − 6, and then normalised; width
            /// 206 and e.X 105 give 100/200 = 0.5. The event is raised only when the position
            /// actually changes.
            /// </summary>
            protected override void OnMouseDown(MouseEventArgs e)
            {
                base.OnMouseDown(e);

                int x = e.X - 5;
                int cx = this.Width - 6;
                if (x < 0) x = 0;
                if (x > cx) x = cx;
				
				if (SetPosition((double)x / cx))
					RaiseScroll();
            }

            /// <summary>
            /// Same mapping while the left button is held down.
            /// </summary>
            protected override void OnMouseMove(MouseEventArgs e)
            {
                base.OnMouseMove(e);

                if (e.Button == MouseButtons.Left)
                {
                    int x = e.X - 5;
                    int cx = this.Width - 6;
                    if (x < 0) x = 0;
                    if (x > cx) x = cx;
					
					if (SetPosition((double)x / cx))
						RaiseScroll();
                }
            }

            /// <summary>
            /// Rounds to the nearest 1/255 so every position is a whole alpha byte; 0.5 becomes
            /// 128/255. Returns false and repaints nothing when the position is unchanged.
            /// Otherwise it invalidates the old and new marker areas, each grown by one pixel, and
            /// paints them at once.
            /// </summary>
            public bool SetPosition(double value)
            {
				value = (int)((value * 255) + 0.5);
				value /= 255;
				if (pos == value) return false;
				
                Invalidate(System.Drawing.Rectangle.Inflate(GetBarRect(ClientRectangle, pos), 1, 1));
                pos = value;
                Invalidate(System.Drawing.Rectangle.Inflate(GetBarRect(ClientRectangle, pos), 1, 1));
                Update();
				
				return( true );
            }
        }
        #endregion

        #region PickColor
        /// <summary>
        /// Base class for the six strip and plane renderers. It holds the links to the strip and
        /// plane, subscribes to their drag events, and passes drags to the subclass's colour model.
        /// The subclass raises ColorDrag so the form can read the new colour through GetXYZ.
        /// Attaching a control draws its image and marker immediately.
        /// </summary>
        abstract class PickColor
        {
            ColorPickStrip colorStrip;
            ColorPickPlane colorPlane;

            public abstract XYZ GetXYZ();
            public abstract void SetXYZ(XYZ value);

            protected abstract void OnUpdateColorStripImage(Bitmap bmp);
            protected abstract void OnUpdateColorStripPosition(ColorPickStrip fader);
            protected abstract void OnColorStripDrag(ColorPickStrip strip);

            /// <summary>
            /// Image is null until the strip is large enough, so rendering is skipped until then.
            /// </summary>
            protected void UpdateColorStripImage()
            {
                if ((colorStrip != null) && (colorStrip.Image != null))
                {
                    OnUpdateColorStripImage(colorStrip.Image);
                    colorStrip.Refresh();
                }
            }

            /// <summary>
            /// Raised by subclasses after a drag changes the colour; the form handles it in
            /// pickColor_ColorDrag.
            /// </summary>
            public event EventHandler ColorDrag;

            protected void UpdateColorStripPosition()
            {
                if ((colorStrip != null) && (colorStrip.Image != null))
                {
                    OnUpdateColorStripPosition(colorStrip);
                }
            }

            protected void ColorStripDragHandler(object obj, EventArgs e)
            {
                if ((colorStrip != null) && (colorStrip.Image != null))
                {
                    OnColorStripDrag(colorStrip);
                }
            }


            /// <summary>
            /// Assigning a different strip unhooks the old strip's ColorScroll, hooks the new one,
            /// and draws it. Assigning null detaches the strip.
            /// </summary>
            public ColorPickStrip ColorSelectionFader
            {
                get { return colorStrip; }
                set
                {
                    if (colorStrip != value)
                    {
                        if (colorStrip != null)
                        {
                            colorStrip.ColorScroll -= ColorStripDragHandler;
                        }

                        colorStrip = value;
                        if (colorStrip != null)
                        {
                            colorStrip.ColorScroll += ColorStripDragHandler;
                        }

                        UpdateColorStripImage();
                        UpdateColorStripPosition();
                    }
                }
            }

            protected abstract void OnUpdatePlaneImage(Bitmap bmp);
            protected abstract void OnUpdatePlanePosition(ColorPickPlane plane);
            protected abstract void OnColorPlaneDrag(ColorPickPlane plane);

            protected void UpdateColorPlaneImage()
            {
                if ((colorPlane != null) && (colorPlane.Image != null))
                {
                    OnUpdatePlaneImage(colorPlane.Image);
                    colorPlane.Refresh();
                }
            }

            protected void UpdateColorPlanePosition()
            {
                if ((colorPlane != null) && (colorPlane.Image != null))
                {
                    OnUpdatePlanePosition(colorPlane);
                }
            }

            protected void Plane_Scroll(object obj, EventArgs e)
            {
                if ((colorPlane != null) && (colorPlane.Image != null))
                {
                    OnColorPlaneDrag(colorPlane);
                }
            }

            /// <summary>
            /// Plane counterpart of ColorSelectionFader, using the plane's Drag event.
            /// </summary>
            public ColorPickPlane ColorSelectionPlane
            {
                get { return colorPlane; }
                set
                {
                    if (colorPlane != value)
                    {
                        if (colorPlane != null)
                        {
                            colorPlane.Drag -= Plane_Scroll;
                        }

                        colorPlane = value;
                        if (colorPlane != null)
                        {
                            colorPlane.Drag += Plane_Scroll;
                        }

                        UpdateColorPlaneImage();
                        UpdateColorPlanePosition();
                    }
                }
            }

            protected void RaiseColorDrag()
            {
                if (ColorDrag != null)
                    ColorDrag(this, EventArgs.Empty);
            }
        }
        #endregion

        #region ColorPickStrip
        /// <summary>
        /// Vertical component strip. The picker draws a one-pixel-high bitmap whose x axis is the
        /// strip's length, and OnPaint swaps the axes so bitmap x = 0 lands at the top. Position 0
        /// is at the bottom and 1 at the top. Mouse input raises ColorScroll.
        /// </summary>
        public class ColorPickStrip : System.Windows.Forms.Panel
        {
            Bitmap bmp;
            public ColorPicker ColorPicker;
            public event EventHandler ColorScroll;

			private void RaiseScroll()
			{
				if( ColorScroll != null ) 
					ColorScroll( this, EventArgs.Empty );
			}

            public ColorPickStrip()
            {
                this.SetStyle(
                    ControlStyles.UserPaint |
                    ControlStyles.ResizeRedraw |
                    ControlStyles.AllPaintingInWmPaint |
                    ControlStyles.DoubleBuffer, true);
            }

            /// <summary>
            /// As in the alpha strip, the bitmap is rebuilt on resize and left disposed or unset
            /// when the strip is 10 pixels or smaller in either direction.
            /// </summary>
            protected override void OnSizeChanged(EventArgs e)
            {
                base.OnSizeChanged(e);
                if (bmp != null)
                    bmp.Dispose();
                if ((this.Width > 10) && (this.Height > 10))
                    bmp = new Bitmap(this.Height - 10, 1, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            }

            internal Bitmap Image
            {
                get { return bmp; }
            }

            double pos = -1;

            internal double Position
            {
                get { return pos; }
                set { SetPosition(value); }
            }

            /// <summary>
            /// The marker box is 10 pixels high. pos 0 puts it at Height − 11 (the bottom); pos 1
            /// puts it at 0 (the top).
            /// </summary>
            Rectangle GetBarRect(double pos)
            {
                return new Rectangle(0, this.Height - (int)(pos * (this.Height - 11) + 0.5) - 11, this.Width - 1, 10);
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                if (this.DesignMode || (bmp == null))
                    return;

                // Saves the state so the swapped transform does not affect the border and arrows
                // drawn afterwards.
                GraphicsState state = e.Graphics.Save();
                // NearestNeighbor with HighQuality pixel offset stretches the 1-pixel bitmap into
                // crisp bands without blending at the edges.
                e.Graphics.InterpolationMode = InterpolationMode.NearestNeighbor;
                e.Graphics.PixelOffsetMode = PixelOffsetMode.HighQuality;
                // Matrix(0,1,1,0,0,0) exchanges x and y, so the destination width and height are
                // passed as Height − 11 and Width − 10.
                e.Graphics.Transform = new Matrix(0, 1, 1, 0, 0, 0);
                e.Graphics.DrawImage(bmp, 5, 5, Height - 11, Width - 10);
                e.Graphics.Restore(state);

                using (Pen pen = new Pen(SystemColors.AppWorkspace))
                {
                    e.Graphics.DrawRectangle(pen, 5, 5, Width - 11, Height - 11);
                }

                // Markers are hidden while the dialog is in the NoRGB state.
                if (!this.ColorPicker.NoRGB)
                {
                    Rectangle barRect = GetBarRect(pos);
                    using( Pen pen = new Pen( Color.Black ) )
                    {
                        Point[] arrow = new Point[] { new Point( barRect.X + 1, barRect.Y + 2 ),  new Point( barRect.X + 4, barRect.Y + 5 ), new Point( barRect.X + 1, barRect.Bottom - 2 ) };
                        e.Graphics.FillPolygon( Brushes.Black, arrow );
                        arrow = new Point[] { new Point( barRect.Right, barRect.Y + 2 ), new Point( barRect.Right - 3, barRect.Y + 5 ), new Point( barRect.Right, barRect.Bottom - 2 ) };
                        e.Graphics.FillPolygon( Brushes.Black, arrow );
                    }
                }
            }

            /// <summary>
            /// Position is 1 at 5 pixels below the top and 0 at 6 pixels above the bottom; Height
            /// 211 and e.Y 106 give (211 − 106 − 5)/200 = 0.5. Math.Max avoids dividing by zero on
            /// a tiny strip. A click also ends NoRGB; moves do not.
            /// </summary>
            protected override void OnMouseDown(MouseEventArgs e)
            {
                base.OnMouseDown(e);

                if (SetPosition((double)(Height - e.Y - 5) / Math.Max(1, Height - 11)))
                {
                    this.ColorPicker.NoRGB = false;
                    RaiseScroll();
                }
            }

            protected override void OnMouseMove(MouseEventArgs e)
            {
                base.OnMouseMove(e);

                if (e.Button == MouseButtons.Left)
                {
                    if (SetPosition((double)(Height - e.Y - 5) / Math.Max(1, Height - 11)))
                    {
                        RaiseScroll();
                    }
                }
            }

            /// <summary>
            /// Clamps to 0..1 and returns false when unchanged. Otherwise it repaints the old and
            /// new marker areas immediately.
            /// </summary>
            public bool SetPosition(double value)
            {
                value = XYZ.ClipValue(value, 0, 1);

                if (value == pos)
                    return false;

                Invalidate(System.Drawing.Rectangle.Inflate(GetBarRect(pos), 1, 1));
                pos = value;
                Invalidate(System.Drawing.Rectangle.Inflate(GetBarRect(pos), 1, 1));
                Update();

                return (true);
            }
        }

        #endregion

        #region ColorPickPlane
        /// <summary>
        /// Two-dimensional picking area. The picker renders into a bitmap two pixels smaller than
        /// the panel, which is drawn inside a one-pixel border, and a circle marker sits at
        /// PositionX, PositionY in the range 0..1. Mouse presses and drags set the position and
        /// raise Drag.
        /// </summary>
        class ColorPickPlane : System.Windows.Forms.Panel
        {
            Bitmap bmp;
            public ColorPicker ColorPicker;
            double x, y;
            internal event EventHandler Drag;
            /// <summary>
            /// One cursor shared by all planes, loaded from the embedded resource when the first
            /// plane is built.
            /// </summary>
            static ColorCursor cursor;

            public ColorPickPlane()
            {
                this.SetStyle(
                    ControlStyles.UserPaint |
                    ControlStyles.ResizeRedraw |
                    ControlStyles.AllPaintingInWmPaint |
                    ControlStyles.DoubleBuffer, true);
                if (cursor == null)
                {
                    cursor = new ColorCursor(System.Reflection.Assembly.GetExecutingAssembly(), "OblaLio.Resources.Cross.cur");
                }
            }

            /// <summary>
            /// The setter ignores values, so the cross cursor always applies.
            /// </summary>
            public override Cursor Cursor
            {
                get => cursor.Cursor;
                set { }
            }

            protected override void OnSizeChanged(EventArgs e)
            {
                base.OnSizeChanged(e);
                if (bmp != null)
                    bmp.Dispose();
                // Unlike the strips, the plane always has a bitmap of at least 1×1.
                bmp = new Bitmap(Math.Max(1, this.Width - 2), Math.Max(1, this.Height - 2), System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            }

            internal Bitmap Image
            {
                get { return bmp; }
            }

            internal double PositionX
            {
                get { return x; }
                set { SetPosition(value, y); }
            }

            internal double PositionY
            {
                get { return y; }
                set { SetPosition(x, value); }
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                if (this.DesignMode)
                    return;

                if (bmp != null)
                {
                    e.Graphics.DrawImageUnscaled(bmp, 1, 1);

                    if (!this.ColorPicker.NoRGB)
                    {
                        if ((x >= 0) && (y >= 0))
                        {
                            // The 8×8 circle is placed around x × (Width − 3), y × (Height − 3).
                            Rectangle rect = new Rectangle(
                            (int)(x * (Width - 3)) - 3,
                            (int)(y * (Height - 3)) - 3,
                            8, 8);

                            // The pixel under the centre is checked against the bitmap bounds
                            // before GetPixel reads it.
                            if ((rect.X + 3 >= 0) && (rect.X + 3 < bmp.Width) && (rect.Y + 3 >= 0) && (rect.Y + 3 < bmp.Height))
                            {
                                Color pixel = bmp.GetPixel(rect.X + 3, rect.Y + 3);
                                // Draws a black ring on light pixels and a white ring on dark
                                // ones. 381 is about 127 per channel, so mid-gray 128,128,128 (sum
                                // 384) gets black.
                                if (pixel.R + pixel.G + pixel.B > 381)
                                    e.Graphics.DrawEllipse(Pens.Black, rect);
                                else
                                    e.Graphics.DrawEllipse(Pens.White, rect);
                            }
                        }
                    }
                }

                using (Pen pen = new Pen(SystemColors.AppWorkspace))
                {
                    e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
                }
            }

            /// <summary>
            /// e.X / (Width − 2) maps the inner area to 0..1; width 202 and e.X 100 give 0.5.
            /// Values outside are clamped by SetPosition. A press ends NoRGB; drags do not.
            /// </summary>
            protected override void OnMouseDown(MouseEventArgs e)
            {
                base.OnMouseDown(e);

                if (SetPosition((double)e.X / (Width - 2), (double)e.Y / (Height - 2)))
                {
                    this.ColorPicker.NoRGB = false;

                    OnDrag();
                }
            }

            protected override void OnMouseMove(MouseEventArgs e)
            {
                base.OnMouseMove(e);
                // Dragging works with any mouse button held down.
                if (e.Button != MouseButtons.None)
                {
                    if (SetPosition((double)e.X / (Width - 2), (double)e.Y / (Height - 2)))
                    {
                        OnDrag();
                    }
                }
            }

            /// <summary>
            /// Clamps both coordinates. When either changes, it invalidates a 9×9 square at the old
            /// and new marker places and paints immediately; it returns false when nothing moved.
            /// </summary>
            public bool SetPosition(double px, double py)
            {
                px = XYZ.ClipValue(px, 0, 1);
                py = XYZ.ClipValue(py, 0, 1);

                if ((px == x) && (py == y))
                    return false;

                Rectangle rect = new Rectangle(
                    (int)(x * (Width - 3)) - 3,
                    (int)(y * (Height - 3)) - 3,
                    9, 9);
                Invalidate(rect);
                x = px;
                y = py;
                rect = new Rectangle(
                    (int)(x * (Width - 3)) - 3,
                    (int)(y * (Height - 3)) - 3,
                    9, 9);
                Invalidate(rect);
                Update();

                return (true);
            }

            void OnDrag()
            {
                if (Drag != null)
                {
                    Drag(this, EventArgs.Empty);
                }
            }
        }
        #endregion

        #region XYZ

        /// <summary>
        /// CIE XYZ colour on the 0..100 scale. Each axis is clamped to the D65 white point (95.047,
        /// 100, 108.883), so out-of-range matrix results saturate instead of growing. Equality
        /// compares the three doubles exactly.
        /// </summary>
        public struct XYZ
        {
            public static readonly XYZ Empty = new XYZ();
            public static readonly XYZ White = new XYZ(95.047, 100.000, 108.883);

            double x;
            public double X
            {
                get { return x; }
                set { x = XYZ.ClipValue(value, 0, 95.047); }
            }

            double y;
            public double Y
            {
                get { return y; }
                set { y = XYZ.ClipValue(value, 0, 100); }
            }

            double z;
            public double Z
            {
                get { return z; }
                set { z = XYZ.ClipValue(value, 0, 108.883); }
            }

			public XYZ(double x, double y, double z)
            {
                this.x = XYZ.ClipValue(x, 0, 95.047);
                this.y = XYZ.ClipValue(y, 0, 100);
                this.z = XYZ.ClipValue(z, 0, 108.883);
            }
			
            /// <summary>
            /// Linearises each sRGB channel and applies the sRGB-to-XYZ matrix scaled by 100. Pure
            /// white gives 95.05, 100 and 108.90, which are clamped to 95.047, 100 and 108.883.
            /// </summary>
            public static XYZ FromRGB(RGB value)
            {
                double r = GammaCorrection(value.R);
                double g = GammaCorrection(value.G);
                double b = GammaCorrection(value.B);

                double x = r * 41.24 + g * 35.76 + b * 18.05;
                double y = r * 21.26 + g * 71.52 + b * 7.22;
                double z = r * 1.93 + g * 11.92 + b * 95.05;

                return new XYZ(x, y, z);
            }

            /// <summary>
            /// Same maths starting from a Color; alpha is ignored.
            /// </summary>
            public static XYZ FromColor(Color color)
            {
                RGB value = new RGB(color);

                double r = GammaCorrection(value.R);
                double g = GammaCorrection(value.G);
                double b = GammaCorrection(value.B);

                double x = r * 41.24 + g * 35.76 + b * 18.05;
                double y = r * 21.26 + g * 71.52 + b * 7.22;
                double z = r * 1.93 + g * 11.92 + b * 95.05;

                return new XYZ(x, y, z);
            }

            /// <summary>
            /// Same maths starting from a packed int; the top byte is ignored.
            /// </summary>
            public static XYZ FromInt(int color)
            {
                RGB value = new RGB(color);

                double r = GammaCorrection(value.R);
                double g = GammaCorrection(value.G);
                double b = GammaCorrection(value.B);

                double x = r * 41.24 + g * 35.76 + b * 18.05;
                double y = r * 21.26 + g * 71.52 + b * 7.22;
                double z = r * 1.93 + g * 11.92 + b * 95.05;

                return new XYZ(x, y, z);
            }

            /// <summary>
            /// Applies the inverse matrix, scaled for the 0..100 range, and then the sRGB curve.
            /// The RGB constructor clamps each channel to 0..1.
            /// </summary>
            public RGB ToRGB()
            {
                double r = InvertGammaCorrection(x * 0.032406 + y * -0.015372 + z * -0.004986);
                double g = InvertGammaCorrection(x * -0.009689 + y * 0.018758 + z * 0.000415);
                double b = InvertGammaCorrection(x * 0.000557 + y * -0.002040 + z * 0.010570);

                return new RGB(r, g, b);
            }

            /// <summary>
            /// ToRGB followed by rounding to 8-bit channels.
            /// </summary>
            public Color ToColor()
            {
                double r = InvertGammaCorrection(x * 0.032406 + y * -0.015372 + z * -0.004986);
                double g = InvertGammaCorrection(x * -0.009689 + y * 0.018758 + z * 0.000415);
                double b = InvertGammaCorrection(x * 0.000557 + y * -0.002040 + z * 0.010570);

                RGB value = new RGB(r, g, b);
                return value.ToColor();
            }

            /// <summary>
            /// NaN and negative infinity go to min; positive infinity goes to max.
            /// </summary>
            public static double ClipValue(double value, double min, double max)
            {
                if (Double.IsNaN(value) || Double.IsNegativeInfinity(value) || (value < min))
                    return min;
                else if (Double.IsPositiveInfinity(value) || (value > max))
                    return max;
                else
                    return value;
            }

            /// <summary>
            /// sRGB decoding: a linear segment up to 0.04045, otherwise a 2.4 power. For example,
            /// 0.5 gives (0.555/1.055)^2.4 ≈ 0.214.
            /// </summary>
            static double GammaCorrection(double value)
            {
                if (value > 0.04045)
                    return Math.Pow((value + 0.055) / 1.055, 2.4);
                else
                    return value / 12.92;
            }

            /// <summary>
            /// Inverse of GammaCorrection: linear up to 0.0031308, otherwise 1.055·v^(1/2.4) −
            /// 0.055. 0.214 comes back to about 0.5.
            /// </summary>
            static double InvertGammaCorrection(double value)
            {
                if (value > 0.0031308)
                    return 1.055 * Math.Pow(value, 1 / 2.4) - 0.055;
                else
                    return 12.92 * value;
            }

            public static bool operator ==(XYZ a, XYZ b)
            {
                return (a.x == b.x && a.y == b.y && a.z == b.z);
            }

            public static bool operator !=(XYZ a, XYZ b)
            {
                return !(a == b);
            }

            public override bool Equals(object obj)
            {
                return (obj is XYZ && (XYZ)obj == this);
            }

            public override int GetHashCode()
            {
                return (x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode());
            }
        }

        #endregion

        #region RGB

        /// <summary>
        /// RGB with channels as 0..1 fractions, clamped on every write.
        /// </summary>
        public struct RGB
        {
            double r;
            public double R
            {
                get { return r; }
                set { r = XYZ.ClipValue(value, 0, 1); }
            }

            double g;
            public double G
            {
                get { return g; }
                set { g = XYZ.ClipValue(value, 0, 1); }
            }

            double b;
            public double B
            {
                get { return b; }
                set { b = XYZ.ClipValue(value, 0, 1); }
            }

            public RGB(double r, double g, double b)
            {
                this.r = XYZ.ClipValue(r, 0, 1);
                this.g = XYZ.ClipValue(g, 0, 1);
                this.b = XYZ.ClipValue(b, 0, 1);
            }

            public RGB(Color value)
            {
                double r = value.R / 255.0;
                double g = value.G / 255.0;
                double b = value.B / 255.0;
                this.r = XYZ.ClipValue(r, 0, 1);
                this.g = XYZ.ClipValue(g, 0, 1);
                this.b = XYZ.ClipValue(b, 0, 1);
            }

            /// <summary>
            /// Bits 16..23, 8..15 and 0..7 give red, green and blue; the alpha bits are ignored.
            /// </summary>
            public RGB(int value)
            {
                double r = ((value >> 16) & 0xff) / 255.0;
                double g = ((value >> 8) & 0xff) / 255.0;
                double b = (value & 0xff) / 255.0;
                this.r = XYZ.ClipValue(r, 0, 1);
                this.g = XYZ.ClipValue(g, 0, 1);
                this.b = XYZ.ClipValue(b, 0, 1);
            }

            /// <summary>
            /// Math.Round sends halves to the even neighbour, so 0.5 × 255 = 127.5 becomes 128,
            /// while 0.4 × 255 = 102 stays 102. The result is always opaque.
            /// </summary>
            public Color ToColor()
            {
                return Color.FromArgb((int)Math.Round(255 * r), (int)Math.Round(255 * g), (int)Math.Round(255 * b));
            }

            public static bool operator ==(RGB a, RGB b)
            {
                return (a.r == b.r && a.g == b.g && a.b == b.b);
            }

            public static bool operator !=(RGB a, RGB b)
            {
                return !(a == b);
            }

            public override bool Equals(object obj)
            {
                return (obj is RGB && (RGB)obj == this);
            }

            public override int GetHashCode()
            {
                return (r.GetHashCode() ^ g.GetHashCode() ^ b.GetHashCode());
            }
        }

        #endregion

        #region HSV

        /// <summary>
        /// HSV with every component in 0..1; hue 0 and hue 1 are both red.
        /// </summary>
        public struct HSV
        {
            double h;
            public double H
            {
                get { return h; }
                set { h = XYZ.ClipValue(value, 0, 1); }
            }

            double s;
            public double S
            {
                get { return s; }
                set { s = XYZ.ClipValue(value, 0, 1); }
            }

            double v;
            public double V
            {
                get { return v; }
                set { v = XYZ.ClipValue(value, 0, 1); }
            }

            public HSV(double h, double s, double v)
            {
                this.h = XYZ.ClipValue(h, 0, 1);
                this.s = XYZ.ClipValue(s, 0, 1);
                this.v = XYZ.ClipValue(v, 0, 1);
            }

            public static HSV FromXYZ(XYZ xyz)
            {
                return HSV.FromRGB(xyz.ToRGB());
            }

            /// <summary>
            /// Max/min conversion. Grays (delta 0) get hue and saturation 0, which is why callers
            /// keep their own hsv. For (0, 1, 0): max is 1 and delta is 1, del_R = del_B = 2/3 and
            /// del_G = 0.5, so the green branch gives 1/3 + 2/3 − 2/3 = 1/3.
            /// </summary>
            public static HSV FromRGB(RGB col)
            {
                double min = Math.Min(Math.Min(col.R, col.G), col.B);
                double max = Math.Max(Math.Max(col.R, col.G), col.B);
                double delta = max - min;

                HSV value = new HSV(0, 0, 0);

                // The fields are written directly, bypassing the clamping setters; the hue is
                // wrapped back into 0..1 afterwards.
                value.v = max;
                if (delta == 0)
                {
                    value.h = 0;
                    value.s = 0;
                }
                else
                {
                    value.s = delta / max;

                    double del_R = (((max - col.R) / 6) + (delta / 2)) / delta;
                    double del_G = (((max - col.G) / 6) + (delta / 2)) / delta;
                    double del_B = (((max - col.B) / 6) + (delta / 2)) / delta;

                    if (col.R == max)
                        value.h = del_B - del_G;
                    else if (col.G == max)
                        value.h = (1.0 / 3.0) + del_R - del_B;
                    else if (col.B == max)
                        value.h = (2.0 / 3.0) + del_G - del_R;

                    if (value.h < 0)
                        value.h += 1;
                    if (value.h > 1)
                        value.h -= 1;
                }

                return value;
            }

            /// <summary>
            /// Splits hue into six sectors of 1/6. t − i is the position inside the sector, p is
            /// the lowest level, and q and u are the falling and rising edges. For h 0.5, s 1, v 1:
            /// t = 3, i = 3, p = 0, q = 1, giving (0, 1, 1). Hue 1 folds back to sector 0.
            /// </summary>
            public RGB ToRGB()
            {
                if (s == 0)
                {
                    return new RGB(v, v, v);
                }
                else
                {
                    double t = h * 6;
                    if (t == 6)
                        t = 0;
                    int i = (int)Math.Floor(t);
                    double p = v * (1 - s);
                    double q = v * (1 - (s * (t - i)));
                    double u = v * (1 - (s * (1 - (t - i))));

                    switch (i)
                    {
                        case 0:
                            return new RGB(v, u, p);
                        case 1:
                            return new RGB(q, v, p);
                        case 2:
                            return new RGB(p, v, u);
                        case 3:
                            return new RGB(p, q, v);
                        case 4:
                            return new RGB(u, p, v);
                        default:
                            return new RGB(v, p, q);
                    }
                }
            }

            public Color ToColor()
            {
                return ToRGB().ToColor();
            }

            public static bool operator ==(HSV a, HSV b)
            {
                return (a.h == b.h && a.s == b.s && a.v == b.v);
            }

            public static bool operator !=(HSV a, HSV b)
            {
                return !(a == b);
            }

            public override bool Equals(object obj)
            {
                return (obj is HSV && (HSV)obj == this);
            }

            public override int GetHashCode()
            {
                return (h.GetHashCode() ^ s.GetHashCode() ^ v.GetHashCode());
            }
        }

        #endregion

        #region PickColorHSV

        /// <summary>
        /// Picker base for the H, S and V modes. It keeps its own HSV so hue and saturation survive
        /// at black or gray, and redraws both controls only when the value really changes.
        /// </summary>
        abstract class PickColorHSV : PickColor
        {
            protected HSV hsv;

            public HSV GetHSV()
            {
                return hsv;
            }

            public void SetHSV(HSV value)
            {
                if (hsv != value)
                {
                    hsv = value;
                    UpdateColorPlaneImage();
                    UpdateColorPlanePosition();
                    UpdateColorStripImage();
                    UpdateColorStripPosition();
                }
            }

            public override XYZ GetXYZ()
            {
                return XYZ.FromRGB(hsv.ToRGB());
            }

            /// <summary>
            /// Derives HSV from RGB, so a gray input sets hue and saturation to 0 here.
            /// </summary>
            public override void SetXYZ(XYZ value)
            {
                HSV newHSV = HSV.FromRGB(value.ToRGB());
                if (newHSV != hsv)
                {
                    hsv = newHSV;
                    UpdateColorPlaneImage();
                    UpdateColorPlanePosition();
                    UpdateColorStripImage();
                    UpdateColorStripPosition();
                }
            }

            /// <summary>
            /// Seven stops at sixths of the hue circle, with saturation s and value v. Ending on
            /// hue 1, which is red again, closes the rainbow.
            /// </summary>
            protected static ColorBlend GetHueBlend(double s, double v)
            {
                ColorBlend blend = new ColorBlend();

                blend.Colors = new Color[]
                     {
                         new HSV(0,      s, v).ToColor(),
                         new HSV(0.1666, s, v).ToColor(),
                         new HSV(0.3333, s, v).ToColor(),
                         new HSV(0.5,    s, v).ToColor(),
                         new HSV(0.6666, s, v).ToColor(),
                         new HSV(0.8333, s, v).ToColor(),
                         new HSV(1,      s, v).ToColor()
                     };

                blend.Positions = new float[]
                     {
                            0f,
                            0.1666f,
                            0.3333f,
                            0.5f,
                            0.6666f,
                            0.8333f,
                            1f
                         };
                return blend;
            }
        }

        #endregion

        #region PickColorH

        /// <summary>
        /// Hue mode: the strip is the hue rainbow, and the plane has saturation across and value
        /// running down.
        /// </summary>
        class PickColorH : PickColorHSV
        {
            /// <summary>
            /// Point(int) takes x from the low 16 bits, so the gradient runs from (Width, 0) to the
            /// origin. Hue 0 therefore lands at bitmap x = Width, the bottom of the strip, matching
            /// Position 0. The two end colours are replaced by the hue blend.
            /// </summary>
            protected override void OnUpdateColorStripImage(Bitmap bmp)
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    using (LinearGradientBrush b = new LinearGradientBrush(
                            new Point(bmp.Width),
                            Point.Empty,
                            Color.White,
                            Color.Black))
                    {
                        b.InterpolationColors = PickColorH.GetHueBlend(1, 1);
                        g.FillRectangle(b, new Rectangle(Point.Empty, bmp.Size));
                    }
                }
            }

            protected override void OnUpdateColorStripPosition(ColorPickStrip fader)
            {
                fader.Position = hsv.H;
            }

            /// <summary>
            /// Two passes with the same brush. First, a unit horizontal gradient stretched by
            /// Matrix(Width,0,0,1) paints white to the pure hue from left to right. Then a
            /// swapped-axis Matrix(0,Height,1,0) turns the gradient vertical, and it overlays
            /// transparent black to black from top to bottom.
            /// </summary>
            protected override void OnUpdatePlaneImage(Bitmap bmp)
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    LinearGradientBrush b = new LinearGradientBrush(
                        Point.Empty,
                        new Point(1, 0),
                        Color.White,
                        new HSV(hsv.H, 1, 1).ToColor());
                    try
                    {
                        b.Transform = new Matrix(bmp.Width, 0, 0, 1, 0, 0);
                        g.FillRectangle(b, new Rectangle(Point.Empty, bmp.Size));
                        b.Transform = new Matrix(0, bmp.Height, 1, 0, 0, 0);
                        b.LinearColors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.Black };
                        g.FillRectangle(b, new Rectangle(Point.Empty, bmp.Size));
                    }
                    finally
                    {
                        if (b != null)
                            b.Dispose();
                    }
                }
            }

            /// <summary>
            /// y is 1 − V, so brighter colours sit at the top.
            /// </summary>
            protected override void OnUpdatePlanePosition(ColorPickPlane plane)
            {
                plane.SetPosition(hsv.S, 1 - hsv.V);
            }

            /// <summary>
            /// The plane image depends on hue, so it is redrawn; the strip image does not depend on
            /// it.
            /// </summary>
            protected override void OnColorStripDrag(ColorPickStrip strip)
            {
                double h = strip.Position;
                if (h != hsv.H)
                {
                    hsv.H = h;
                    UpdateColorPlaneImage();
                    RaiseColorDrag();
                }
            }

            /// <summary>
            /// The plane image depends only on hue, so nothing is redrawn here.
            /// </summary>
            protected override void OnColorPlaneDrag(ColorPickPlane plane)
            {
                double s = XYZ.ClipValue(plane.PositionX, 0, 1);
                double v = 1 - XYZ.ClipValue(plane.PositionY, 0, 1);
                if (s != hsv.S || v != hsv.V)
                {
                    hsv.S = s;
                    hsv.V = v;
                    RaiseColorDrag();
                }
            }
        }

        #endregion

        #region PickColorS

        /// <summary>
        /// Saturation mode: the strip runs from full to zero saturation at the current hue and
        /// value, and the plane has hue across and value running down.
        /// </summary>
        class PickColorS : PickColorHSV
        {
            /// <summary>
            /// Full saturation is at bitmap x 0, the top of the strip, and zero saturation at the
            /// bottom, matching Position 1 at the top.
            /// </summary>
            protected override void OnUpdateColorStripImage(Bitmap bmp)
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    LinearGradientBrush b = new LinearGradientBrush(
                        Point.Empty,
                        new Point(bmp.Width),
                        new HSV(hsv.H, 1, hsv.V).ToColor(),
                        new HSV(hsv.H, 0, hsv.V).ToColor());
                    try
                    {
                        g.FillRectangle(b, new Rectangle(Point.Empty, bmp.Size));
                    }
                    finally
                    {
                        if (b != null)
                            b.Dispose();
                    }
                }
            }

            protected override void OnUpdateColorStripPosition(ColorPickStrip fader)
            {
                fader.Position = hsv.S;
            }

            /// <summary>
            /// Paints the hue rainbow at the current saturation and full value, then a
            /// top-to-bottom darkening overlay as in PickColorH.
            /// </summary>
            protected override void OnUpdatePlaneImage(Bitmap bmp)
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    using (LinearGradientBrush b = new LinearGradientBrush(
                        Point.Empty,
                        new Point(1, 0),
                        Color.White,
                        Color.White))
                    {
                        b.Transform = new Matrix(bmp.Width, 0, 0, 1, 0, 0);
                        b.InterpolationColors = PickColorS.GetHueBlend(hsv.S, 1);
                        g.FillRectangle(b, new Rectangle(Point.Empty, bmp.Size));
                        b.Transform = new Matrix(0, bmp.Height, 1, 0, 0, 0);
                        ColorBlend blend = new ColorBlend();
                        blend.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.Black };
                        blend.Positions = new float[] { 0, 1 };
                        b.InterpolationColors = blend;
                        g.FillRectangle(b, new Rectangle(Point.Empty, bmp.Size));
                    }
                }
            }

            protected override void OnUpdatePlanePosition(ColorPickPlane plane)
            {
                plane.SetPosition(hsv.H, 1 - hsv.V);
            }

            protected override void OnColorStripDrag(ColorPickStrip strip)
            {
                double s = strip.Position;
                if (s != hsv.S)
                {
                    hsv.S = s;
                    UpdateColorPlaneImage();
                    RaiseColorDrag();
                }
            }

            /// <summary>
            /// The strip depends on hue and value, so it is redrawn after a plane drag.
            /// </summary>
            protected override void OnColorPlaneDrag(ColorPickPlane plane)
            {
                double h = XYZ.ClipValue(plane.PositionX, 0, 1);
                double v = 1 - XYZ.ClipValue(plane.PositionY, 0, 1);
                if (h != hsv.H || v != hsv.V)
                {
                    hsv.H = h;
                    hsv.V = v;
                    UpdateColorStripImage();
                    RaiseColorDrag();
                }
            }
        }

        #endregion

        #region PickColorV

        /// <summary>
        /// Value mode: the strip fades from the colour at full value (top) to black, and the plane
        /// has hue across and saturation running down.
        /// </summary>
        class PickColorV : PickColorHSV
        {
            protected override void OnUpdateColorStripImage(Bitmap bmp)
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    LinearGradientBrush b = new LinearGradientBrush(
                        Point.Empty,
                        new Point(bmp.Width),
                        new HSV(hsv.H, hsv.S, 1).ToColor(),
                        Color.Black);
                    try
                    {
                        g.FillRectangle(b, new Rectangle(Point.Empty, bmp.Size));
                    }
                    finally
                    {
                        if (b != null)
                            b.Dispose();
                    }
                }
            }

            protected override void OnUpdateColorStripPosition(ColorPickStrip fader)
            {
                fader.Position = hsv.V;
            }

            /// <summary>
            /// Paints the rainbow at full saturation and the current value, then an overlay that
            /// fades down to the gray of the same value, so the bottom row is unsaturated.
            /// </summary>
            protected override void OnUpdatePlaneImage(Bitmap bmp)
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    using (LinearGradientBrush b = new LinearGradientBrush(
                        Point.Empty,
                        new Point(1, 0),
                        Color.White,
                        Color.White))
                    {
                        b.Transform = new Matrix(bmp.Width, 0, 0, 1, 0, 0);
                        b.InterpolationColors = PickColorS.GetHueBlend(1, hsv.V);
                        g.FillRectangle(b, new Rectangle(Point.Empty, bmp.Size));
                        b.Transform = new Matrix(0, bmp.Height, 1, 0, 0, 0);
                        ColorBlend blend = new ColorBlend();
                        Color col = new HSV(0, 0, hsv.V).ToColor();
                        blend.Colors = new Color[] { Color.FromArgb(0, col), col };
                        blend.Positions = new float[] { 0, 1 };
                        b.InterpolationColors = blend;
                        g.FillRectangle(b, new Rectangle(Point.Empty, bmp.Size));
                    }
                }
            }

            protected override void OnUpdatePlanePosition(ColorPickPlane plane)
            {
                plane.SetPosition(hsv.H, 1 - hsv.S);
            }

            protected override void OnColorStripDrag(ColorPickStrip strip)
            {
                double v = strip.Position;
                if (v != hsv.V)
                {
                    hsv.V = v;
                    UpdateColorPlaneImage();
                    RaiseColorDrag();
                }
            }

            /// <summary>
            /// y is 1 − S, so full saturation sits at the top.
            /// </summary>
            protected override void OnColorPlaneDrag(ColorPickPlane plane)
            {
                double h = XYZ.ClipValue(plane.PositionX, 0, 1);
                double s = 1 - XYZ.ClipValue(plane.PositionY, 0, 1);
                if (h != hsv.H || s != hsv.S)
                {
                    hsv.H = h;
                    hsv.S = s;
                    UpdateColorStripImage();
                    RaiseColorDrag();
                }
            }
        }

        #endregion

        #region PickColorRGB

        /// <summary>
        /// Picker base for the R, G and B modes. It stores an 8-bit Color, so values are quantised
        /// to whole bytes, and SetXYZ redraws only when a byte changes.
        /// </summary>
        abstract class PickColorRGB : PickColor
        {
            protected Color color;

            public override XYZ GetXYZ()
            {
                return XYZ.FromColor(color);
            }

            public override void SetXYZ(XYZ value)
            {
                Color newColor = value.ToColor();
                if (newColor != color)
                {
                    color = newColor;
                    UpdateColorPlaneImage();
                    UpdateColorPlanePosition();
                    UpdateColorStripImage();
                    UpdateColorStripPosition();
                }
            }
        }

        /// <summary>
        /// Red mode: the strip runs from red 255 to red 0, top to bottom. The plane has blue across
        /// and green from 255 at the top to 0 at the bottom.
        /// </summary>
        class PickColorR : PickColorRGB
        {
            protected override void OnUpdateColorStripImage(Bitmap bmp)
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    // Three-argument FromArgb takes red, green and blue. The first colour sits at
                    // bitmap x 0, the top of the strip.
                    using (LinearGradientBrush b = new LinearGradientBrush(
                        Point.Empty,
                        new Point(bmp.Width),
                        Color.FromArgb(255, color.G, color.B),
                        Color.FromArgb(0, color.G, color.B)))
                    {
                        g.FillRectangle(b, new Rectangle(Point.Empty, bmp.Size));
                    }
                }
            }

            protected override void OnUpdateColorStripPosition(ColorPickStrip strip)
            {
                strip.Position = color.R / 255.0;
            }

            /// <summary>
            /// Filled one row at a time. Each row fixes green at value, and the brush runs blue
            /// from 0 to 255 across. value drops by 255/Height per row; with Height 256 the rows
            /// get 255, 254 and so on, down to 0 on the last row after truncation.
            /// </summary>
            protected override void OnUpdatePlaneImage(Bitmap bmp)
            {
                double value = 255.0;
                double dValue = -1.0 * 255.0 / bmp.Height;

                Color[] colors = new Color[2];

                using (Graphics g = Graphics.FromImage(bmp))
                {
                    using (LinearGradientBrush b = new LinearGradientBrush(
                        Point.Empty,
                        new Point(bmp.Width, 0),
                        Color.White,
                        Color.White))
                    {
                        for (int i = 0; i < bmp.Height; i++)
                        {
                            int v = Math.Max(0, Math.Min(255, (int)value));
                            colors[0] = Color.FromArgb(color.R, v, 0);
                            colors[1] = Color.FromArgb(color.R, v, 255);
                            b.LinearColors = colors;

                            g.FillRectangle(b, 0, i, bmp.Width, 1);

                            value += dValue;
                        }
                    }
                }
            }

            protected override void OnUpdatePlanePosition(ColorPickPlane plane)
            {
                plane.SetPosition(color.B / 255.0, 1 - color.G / 255.0);
            }

            /// <summary>
            /// Truncates rather than rounds, so position 0.5 gives 127.
            /// </summary>
            protected override void OnColorStripDrag(ColorPickStrip strip)
            {
                int value = Math.Max(0, Math.Min(255, (int)(strip.Position * 255.0)));
                if (value != color.R)
                {
                    color = Color.FromArgb(value, color.G, color.B);
                    UpdateColorPlaneImage();
                    RaiseColorDrag();
                }
            }

            /// <summary>
            /// Plane y maps green down from 255 and x maps blue; both are truncated and clamped to
            /// 0..255.
            /// </summary>
            protected override void OnColorPlaneDrag(ColorPickPlane plane)
            {
                int G = Math.Max(0, Math.Min(255, (int)(255 - plane.PositionY * 255.0)));
                int B = Math.Max(0, Math.Min(255, (int)(plane.PositionX * 255.0)));

                if (color.G != G || color.B != B)
                {
                    color = Color.FromArgb(color.R, G, B);
                    UpdateColorStripImage();
                    RaiseColorDrag();
                }
            }
        }

        /// <summary>
        /// Green mode: the plane has blue across and red running down, built row by row like
        /// PickColorR.
        /// </summary>
        class PickColorG : PickColorRGB
        {
            protected override void OnUpdateColorStripImage(Bitmap bmp)
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    using (LinearGradientBrush b = new LinearGradientBrush(
                        Point.Empty,
                        new Point(bmp.Width),
                        Color.FromArgb(color.R, 255, color.B),
                        Color.FromArgb(color.R, 0, color.B)))
                    {
                        g.FillRectangle(b, new Rectangle(Point.Empty, bmp.Size));
                    }
                }
            }

            protected override void OnUpdateColorStripPosition(ColorPickStrip strip)
            {
                strip.Position = color.G / 255.0;
            }

            protected override void OnUpdatePlaneImage(Bitmap bmp)
            {
                double value = 255.0;
                double dValue = -1.0 * 255.0 / bmp.Height;

                Color[] colors = new Color[2];

                using (Graphics g = Graphics.FromImage(bmp))
                {
                    using (LinearGradientBrush b = new LinearGradientBrush(
                        Point.Empty,
                        new Point(bmp.Width, 0),
                        Color.White,
                        Color.White))
                    {
                        for (int i = 0; i < bmp.Height; i++)
                        {
                            int v = Math.Max(0, Math.Min(255, (int)value));
                            colors[0] = Color.FromArgb(v, color.G, 0);
                            colors[1] = Color.FromArgb(v, color.G, 255);
                            b.LinearColors = colors;

                            g.FillRectangle(b, 0, i, bmp.Width, 1);

                            value += dValue;
                        }
                    }
                }
            }

            protected override void OnUpdatePlanePosition(ColorPickPlane plane)
            {
                plane.SetPosition(color.B / 255.0, 1 - color.R / 255.0);
            }

            protected override void OnColorStripDrag(ColorPickStrip strip)
            {
                int value = Math.Max(0, Math.Min(255, (int)(strip.Position * 255.0)));
                if (value != color.G)
                {
                    color = Color.FromArgb(color.R, value, color.B);
                    UpdateColorPlaneImage();
                    RaiseColorDrag();
                }
            }

            protected override void OnColorPlaneDrag(ColorPickPlane plane)
            {
                int R = Math.Max(0, Math.Min(255, (int)(255 - plane.PositionY * 255.0)));
                int B = Math.Max(0, Math.Min(255, (int)(plane.PositionX * 255.0)));

                if (color.R != R || color.B != B)
                {
                    color = Color.FromArgb(R, color.G, B);
                    UpdateColorStripImage();
                    RaiseColorDrag();
                }
            }
        }
        /// <summary>
        /// Blue mode: the plane has red across and green running down, built row by row like
        /// PickColorR.
        /// </summary>
        class PickColorB : PickColorRGB
        {
            protected override void OnUpdateColorStripImage(Bitmap bmp)
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    using (LinearGradientBrush b = new LinearGradientBrush(
                        Point.Empty,
                        new Point(bmp.Width),
                        Color.FromArgb(color.R, color.G, 255),
                        Color.FromArgb(color.R, color.G, 0)))
                    {
                        g.FillRectangle(b, new Rectangle(Point.Empty, bmp.Size));
                    }
                }
            }

            protected override void OnUpdateColorStripPosition(ColorPickStrip strip)
            {
                strip.Position = color.B / 255.0;
            }

            protected override void OnUpdatePlaneImage(Bitmap bmp)
            {
                double value = 255.0;
                double dValue = -1.0 * 255.0 / bmp.Height;

                Color[] colors = new Color[2];

                using (Graphics g = Graphics.FromImage(bmp))
                {
                    using (LinearGradientBrush b = new LinearGradientBrush(
                        Point.Empty,
                        new Point(bmp.Width, 0),
                        Color.White,
                        Color.White))
                    {
                        for (int i = 0; i < bmp.Height; i++)
                        {
                            int v = Math.Max(0, Math.Min(255, (int)value));
                            colors[0] = Color.FromArgb(0, v, color.B);
                            colors[1] = Color.FromArgb(255, v, color.B);
                            b.LinearColors = colors;

                            g.FillRectangle(b, 0, i, bmp.Width, 1);

                            value += dValue;
                        }
                    }
                }
            }

            protected override void OnUpdatePlanePosition(ColorPickPlane plane)
            {
                plane.SetPosition(color.R / 255.0, 1 - color.G / 255.0);
            }

            protected override void OnColorStripDrag(ColorPickStrip strip)
            {
                int value = Math.Max(0, Math.Min(255, (int)(strip.Position * 255.0)));
                if (value != color.B)
                {
                    color = Color.FromArgb(color.R, color.G, value);
                    UpdateColorPlaneImage();
                    RaiseColorDrag();
                }
            }

            protected override void OnColorPlaneDrag(ColorPickPlane plane)
            {
                int G = Math.Max(0, Math.Min(255, (int)(255 - plane.PositionY * 255.0)));
                int R = Math.Max(0, Math.Min(255, (int)(plane.PositionX * 255.0)));

                if (color.R != R || color.G != G)
                {
                    color = Color.FromArgb(R, G, color.B);
                    UpdateColorStripImage();
                    RaiseColorDrag();
                }
            }
        }

        #endregion

        #region ColorPreview

        /// <summary>
        /// Swatch of the current colour painted over a checkerboard, so alpha shows as see-through.
        /// </summary>
        class ColorPreview : System.Windows.Forms.Panel
        {
            Color color = Color.LightGray;

            public ColorPreview()
            {
                this.SetStyle(
                    ControlStyles.UserPaint |
                    ControlStyles.ResizeRedraw |
                    ControlStyles.AllPaintingInWmPaint |
                    ControlStyles.DoubleBuffer, true);
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                base.OnPaint(e);
				Size size = Properties.Resources.Checkerboard96.Size;
				for ( Point pt = new Point( 0, 0 );
					pt.Y < Height;
					pt.Y += size.Height )
					for ( pt.X = 0; pt.X < Width; pt.X += size.Width )
						e.Graphics.DrawImage( Properties.Resources.Checkerboard96, pt);
		
                using (SolidBrush b = new SolidBrush(color))
                {
                    e.Graphics.FillRectangle(b, 0, 0, Width, Height);
                }
                using (Pen p = new Pen(SystemColors.AppWorkspace))
                {
                    e.Graphics.DrawRectangle(p, 0, 0, Width - 1, Height - 1);
                }
            }

            /// <summary>
            /// Repaints synchronously, and only when the colour actually changes.
            /// </summary>
            public Color Color
            {
                get { return color; }
                set
                {
                    if (value != color)
                    {
                        color = value;
                        this.Refresh();
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// The strip choice. ChangeStrip maps each value to a picker class, with B as its default
        /// case.
        /// </summary>
        enum Strip
        {
            H,
            S,
            V,
            R,
            G,
            B
        }
    }
#pragma warning restore CA1416
}

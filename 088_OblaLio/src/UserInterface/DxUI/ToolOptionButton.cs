/*
 * Draws a DPI-scaled square tool button from three element layers: layer 0 holds the caller's
 * image, layer 1 the normal background fill and layer 2 the selected fill. AddButton creates and
 * initializes the button, but the layers get no textures until Image is assigned. Assigning Image
 * registers it as a texture and calls UpdateImage, which binds textures and per-state tint colours
 * to all three layers; changing ButtonSize resizes the bounds and runs UpdateImage again. Each
 * frame, Render works out a control state and blends the layer colours toward it. It then draws
 * either the selected or the normal fill over the bounds, and draws the image inset inside a
 * scaled border on top.
 */
using System.Drawing;

using OblaLio.Geometry;
using OblaLio.UICommands;
using OblaLio.UserInterface;
using DxWrapper;
using OblaLio;


namespace OblaLio.UserInterface.DxUI
{
    public class ToolOptionButton : AbstractToolButton
    {

        private Image image;

        /// <summary>
        /// The initializer sets highlightWhenChecked and buttonSize before Initialize runs, so the
        /// fill texture choice and size already match. x and y pass through ScaleDpiValue here,
        /// while width and height come already scaled from GetSize, so callers give unscaled
        /// positions and no size.
        /// </summary>
        public static ToolOptionButton AddButton(Dialog dialog, UICommand command, int id, int x, int y, ToolOptionButtonSize buttonSize, bool highlightWhenChecked = true)
        {
            ToolOptionButton button = new ToolOptionButton(dialog) { highlightWhenChecked = highlightWhenChecked, buttonSize = buttonSize};
            System.Drawing.Size size = GetSize(buttonSize);
            button.Initialize(dialog, command, id, ApplicationHelper.Instance.ScaleDpiValue(x), ApplicationHelper.Instance.ScaleDpiValue(y), size.Width, size.Height);
            return button;
        }

        /// <summary>
        /// Small maps to 20 and Large to 32, each passed through ScaleDpiValue. Any other enum
        /// value falls back to Small through a recursive call.
        /// </summary>
        public static System.Drawing.Size GetSize(ToolOptionButtonSize buttonSize)
        {
            switch (buttonSize)
            {
                case ToolOptionButtonSize.Small: return new System.Drawing.Size(ApplicationHelper.Instance.ScaleDpiValue(20), ApplicationHelper.Instance.ScaleDpiValue(20));
                case ToolOptionButtonSize.Large: return new System.Drawing.Size(ApplicationHelper.Instance.ScaleDpiValue(32), ApplicationHelper.Instance.ScaleDpiValue(32));
                default: return GetSize(ToolOptionButtonSize.Small);
            }
        }

        /// <summary>
        /// Index of the element layer that Render draws instead of layer 1 when the button is
        /// checked and highlightWhenChecked is true.
        /// </summary>
        public const int SelectedFillLayer = 2;

        /// <summary>
        /// When false, a checked button still draws the normal fill layer, although Render still
        /// maps Checked to the Pressed colour state.
        /// </summary>
        private bool highlightWhenChecked;
        private ToolOptionButtonSize buttonSize;

        /// <summary>
        /// The constructor is private, so buttons are only made through AddButton. The three layers
        /// are separate clones of one element with font 0 and a black MouseOver font colour, so
        /// later per-layer changes do not affect each other.
        /// </summary>
        private ToolOptionButton(Dialog parent)
            : base(parent)
        {
            controlType = ControlType.OptionsButton;

            Element elem0 = new Element();
            elem0.SetFont(0);
            elem0.FontColor.States[(int)ControlState.MouseOver] = DialogResourceManager.Instance.BlackColorValue;

            this[0] = elem0.Clone();
            this[1] = elem0.Clone();
            this[2] = elem0.Clone();
        }

        /// <summary>
        /// A nonzero textureId means an earlier image was registered. That texture is removed
        /// before the new one is added, and Invalidate runs only on such a replacement, not on the
        /// first assignment.
        /// </summary>
        public Image Image
        {
            get { return image; }
            set
            {
                image = value;
                bool invalidate = textureId != 0;
                if (invalidate)
                    DialogResourceManager.Instance.RemoveTexture((int)textureId);
                textureId = (uint)DialogResourceManager.Instance.AddTexture(image);
                UpdateImage();
                if (invalidate)
                    Invalidate();
            }
        }

        /// <summary>
        /// Setting the current value returns early without touching layout. Only Size changes, not
        /// the position, and UpdateImage then rebinds the fills for the new size.
        /// </summary>
        public ToolOptionButtonSize ButtonSize
        {
            get { return this.buttonSize; }
            set
            {
                if (value == this.buttonSize)
                    return;
                this.buttonSize = value;
                System.Drawing.Size boundsSize = ToolOptionButton.GetSize(this.buttonSize);
                this.Size = boundsSize;
                UpdateImage();
            }
        }

        /// <summary>
        /// When the license flag is set, the square fill textures are chosen by size. Otherwise
        /// Small depends on IsDisco and Large on IsMinimalSr. Any unlisted size falls back to the
        /// small texture.
        /// </summary>
        private uint FillTexture  
        {
            get
            {
                if (License.Instance.IsTRUMPF)
                {
                    switch (this.buttonSize)
                    {
                        case ToolOptionButtonSize.Small: return  ButtonBackgroundTextureManager.SmallOptionSquare;
                        case ToolOptionButtonSize.Large: return ButtonBackgroundTextureManager.LargeOptionSquare;
                    }
                    return ButtonBackgroundTextureManager.SmallOptionSquare;
                }
                switch (buttonSize)
                {
                    case ToolOptionButtonSize.Small:
                        return ApplicationHelper.Instance.IsDisco ? ButtonBackgroundTextureManager.SmallOptionDisco : ButtonBackgroundTextureManager.SmallOption;
                    case ToolOptionButtonSize.Large:
                        return MinimalHelper.Instance.IsMinimalSr ? ButtonBackgroundTextureManager.LargeOptionMinimal : ButtonBackgroundTextureManager.LargeOption;
                }
                return ButtonBackgroundTextureManager.SmallOption; 
            }
        }

        /// <summary>
        /// Mirrors FillTexture with the selected-state textures. The same license flag, IsDisco and
        /// IsMinimalSr checks pick among them.
        /// </summary>
        private uint SelectedFillTexture
        {
            get
            {
                if (License.Instance.IsTRUMPF)
                {
                    switch (this.buttonSize)
                    {
                        case ToolOptionButtonSize.Small: return ButtonBackgroundTextureManager.SmallOptionSelectedSquare;
                        case ToolOptionButtonSize.Large: return ButtonBackgroundTextureManager.LargeOptionSelectedSquare;
                    }
                    return ButtonBackgroundTextureManager.SmallOptionSelectedSquare;
                }
                switch (buttonSize)
                {
                    case ToolOptionButtonSize.Small:
                        return ApplicationHelper.Instance.IsDisco ? ButtonBackgroundTextureManager.SmallOptionSelectedDisco : ButtonBackgroundTextureManager.SmallOptionSelected;
                    case ToolOptionButtonSize.Large:
                        return MinimalHelper.Instance.IsMinimalSr ? ButtonBackgroundTextureManager.LargeOptionSelectedMinimal : ButtonBackgroundTextureManager.LargeOptionSelected;
                }
                return ButtonBackgroundTextureManager.SmallOptionSelected; 
            }
        }

        /// <summary>
        /// Does nothing until an image is set, so a ButtonSize change made earlier is only applied
        /// to the layers when Image is assigned later.
        /// </summary>
        private void UpdateImage()
        {
            if (image == null)
                return;

            int width = image.Width;
            int height = image.Height;

            // The source rectangle covers the whole image, so it is sampled at its own pixel size.
            this[0].SetTexture(textureId, Rectangle.FromLTRB(0, 0, width, height));
            
            // Under IsMinimalSr the normal fill samples a 32x32 source area instead of 64x64. The
            // selected fill below always uses 64x64.
            if (MinimalHelper.Instance.IsMinimalSr)
            {
                this[1].SetTexture(FillTexture, Rectangle.FromLTRB(0, 0, 32, 32), DialogResourceManager.Instance.BlackColorValue);
            }
            else
            {
                this[1].SetTexture(FillTexture, Rectangle.FromLTRB(0, 0, 64, 64), DialogResourceManager.Instance.BlackColorValue);
            }
            this[2].SetTexture(SelectedFillTexture, Rectangle.FromLTRB(0, 0, 64, 64), DialogResourceManager.Instance.BlackColorValue);

            // overriding default texture colors
            if (MinimalHelper.Instance.IsMinimalSr)
            {
                // In the IsMinimalSr branch only the first ColorValue component differs between
                // states for the image layer. Disabled gets the lowest value, 0.25.
                this[0].TextureColor.States[(int)ControlState.Normal] = new ColorValue(0.8f, 1f, 1f, 1f);
                this[0].TextureColor.States[(int)ControlState.MouseOver] = new ColorValue(0.8f, 1f, 1f, 1f);
                this[0].TextureColor.States[(int)ControlState.Pressed] = new ColorValue(0.8f, 1f, 1f, 1f);
                this[0].TextureColor.States[(int)ControlState.Focus] = new ColorValue(0.9f, 1f, 1f, 1f);
                this[0].TextureColor.States[(int)ControlState.Disabled] = new ColorValue(0.25f,1f,1f,1f);


                this[1].TextureColor.States[(int)ControlState.Normal] = new ColorValue(0.9f, 1f, 1f, 1f);
                // MouseOver and Pressed zero the second component on the fill layer, unlike every
                // other state here.
                this[1].TextureColor.States[(int)ControlState.MouseOver] = new ColorValue(0.95f, 0f, 1f, 1f);
                this[1].TextureColor.States[(int)ControlState.Pressed] = new ColorValue(0.8f, 0f, 1f, 1f);
                this[1].TextureColor.States[(int)ControlState.Focus] = new ColorValue(0.9f, 1f, 1f, 1f);
                this[1].TextureColor.States[(int)ControlState.Disabled] = new ColorValue(0.15f, 1f, 1f, 1f);

                // Only the large selected fill gets the zeroed second component on MouseOver and
                // Pressed. The small one keeps one uniform tint.
                if (this.buttonSize == ToolOptionButtonSize.Large)
                {
                    this[2].TextureColor.States[(int)ControlState.Normal] = new ColorValue(0.95f, 1f, 1f, 1f);
                    this[2].TextureColor.States[(int)ControlState.MouseOver] = new ColorValue(0.95f, 0f, 1f, 1f);
                    this[2].TextureColor.States[(int)ControlState.Pressed] = new ColorValue(0.8f, 0f, 1f, 1f);
                    this[2].TextureColor.States[(int)ControlState.Focus] = new ColorValue(0.9f, 1f, 1f, 1f);
                    this[2].TextureColor.States[(int)ControlState.Disabled] = new ColorValue(0.25f, 1f, 1f, 1f);
                }
                else
                {
                    this[2].TextureColor.States[(int)ControlState.Normal] = new ColorValue(0.95f, 1f, 1f, 1f);
                    this[2].TextureColor.States[(int)ControlState.MouseOver] = new ColorValue(0.95f, 1f, 1f, 1f);
                    this[2].TextureColor.States[(int)ControlState.Pressed] = new ColorValue(0.95f, 1f, 1f, 1f);
                    this[2].TextureColor.States[(int)ControlState.Focus] = new ColorValue(0.9f, 1f, 1f, 1f);
                    this[2].TextureColor.States[(int)ControlState.Disabled] = new ColorValue(0.25f, 1f, 1f, 1f);
                }
            }
            else
            {
                // Outside IsMinimalSr all three layers share the same table: 0.95 for Normal,
                // MouseOver and Pressed, 0.9 for Focus and 0.25 for Disabled.
                this[0].TextureColor.States[(int)ControlState.Normal] = new ColorValue(0.95f, 1f, 1f, 1f);
                this[0].TextureColor.States[(int)ControlState.MouseOver] = new ColorValue(0.95f, 1f, 1f, 1f);
                this[0].TextureColor.States[(int)ControlState.Pressed] = new ColorValue(0.95f, 1f, 1f, 1f);
                this[0].TextureColor.States[(int)ControlState.Focus] = new ColorValue(0.9f, 1f, 1f, 1f);
                this[0].TextureColor.States[(int)ControlState.Disabled] = new ColorValue(0.25f, 1f, 1f, 1f);


                this[1].TextureColor.States[(int)ControlState.Normal] = new ColorValue(0.95f, 1f, 1f, 1f);
                this[1].TextureColor.States[(int)ControlState.MouseOver] = new ColorValue(0.95f, 1f, 1f, 1f);
                this[1].TextureColor.States[(int)ControlState.Pressed] = new ColorValue(0.95f, 1f, 1f, 1f);
                this[1].TextureColor.States[(int)ControlState.Focus] = new ColorValue(0.9f, 1f, 1f, 1f);
                this[1].TextureColor.States[(int)ControlState.Disabled] = new ColorValue(0.25f, 1f, 1f, 1f);

                this[2].TextureColor.States[(int)ControlState.Normal] = new ColorValue(0.95f, 1f, 1f, 1f);
                this[2].TextureColor.States[(int)ControlState.MouseOver] = new ColorValue(0.95f, 1f, 1f, 1f);
                this[2].TextureColor.States[(int)ControlState.Pressed] = new ColorValue(0.95f, 1f, 1f, 1f);
                this[2].TextureColor.States[(int)ControlState.Focus] = new ColorValue(0.9f, 1f, 1f, 1f);
                this[2].TextureColor.States[(int)ControlState.Disabled] = new ColorValue(0.25f, 1f, 1f, 1f);
            }
        }

        public override void Render(Device device, double elapsedTime)
        {
            // Hidden buttons return here, so the Hidden branch of the state chain below is never
            // reached from this method.
            if (this.IsDisposed || !Visible)
                return;

            int pressOffsetX = 0;
            int pressOffsetY = 0;
            ControlState state = ControlState.Normal;

            // Pressing nudges everything one pixel right and down. The mouse-over branch keeps the
            // offset at zero.
            if (IsPressed)
            {
                pressOffsetX = 1;
                pressOffsetY = 1;
            }
            else if (isMouseOver)
            {
                pressOffsetX = 0;
                pressOffsetY = 0;
            }

            // States are checked by priority: Disabled, then Pressed, then MouseOver, then Checked
            // (shown as Pressed), then Focus, then Normal. So hovering over a checked button shows
            // MouseOver rather than Pressed.
            if (!Visible)
                state = ControlState.Hidden;
            else if (!Enabled)
                state = ControlState.Disabled;
            else if (IsPressed)
                state = ControlState.Pressed;
            else if (isMouseOver)
                state = ControlState.MouseOver;
            else if (Checked)
                state = ControlState.Pressed;
            else if (hasFocus)
                state = ControlState.Focus;

            // The Pressed state blends with rate 0 and every other state with 0.8.
            float blendRate = ((state == ControlState.Pressed) ? 0f : 0.8f);

            Rectangle rcWindow = this.boundingBox;
            rcWindow.Offset(pressOffsetX, pressOffsetY);

            // Hovering grows the drawn rectangle by one pixel on each side, except under
            // IsMinimalSr.
            if (isMouseOver &&  !MinimalHelper.Instance.IsMinimalSr)
            {
                rcWindow.Inflate(1, 1);
            }

            int borderThickness = ApplicationHelper.Instance.ScaleDpiValue(2);

            Rectangle imageBounds;
            // For Large buttons the image is centred at its own size. For example, with a 32x32
            // window, a border of 2 and a 16x16 image: extraWidth is 16, xOffset is 6 and
            // offsetWidth is 12. That gives X at window X plus 8 and a width of 32 - 4 - 12 = 16.
            if (imageSize.Width > 0 && this.buttonSize == ToolOptionButtonSize.Large)
            {
                int extraWidth = rcWindow.Width - imageSize.Width;
                int extraHeight = rcWindow.Height - imageSize.Height;
                int xOffset = extraWidth / 2 - borderThickness;
                int yOffset = extraHeight / 2 - borderThickness;
                int offsetWidth = (extraWidth / 2) + 2 * borderThickness;
                int offsetHeight = (extraHeight / 2) + 2 * borderThickness;
                imageBounds = new Rectangle(rcWindow.X + borderThickness + xOffset, rcWindow.Y + borderThickness + yOffset, rcWindow.Width - borderThickness * 2 - offsetWidth, rcWindow.Height - borderThickness * 2 - offsetHeight);
            }
            else
            {
                // Otherwise the image fills the window minus the border on every side. For
                // example, a 20x20 window with a border of 2 gives a 16x16 image area at an offset
                // of 2.
                imageBounds = new Rectangle(rcWindow.X + borderThickness, rcWindow.Y + borderThickness, rcWindow.Width - borderThickness * 2, rcWindow.Height - borderThickness * 2);
            }

            // Handle checked state, a little differently
            if (isChecked && highlightWhenChecked)
            {
                // This test reads the isChecked field, while the state chain above uses the
                // Checked property. The selected fill replaces layer 1 rather than being drawn
                // over it.
                Element element = elementList[SelectedFillLayer] as Element;

                element.TextureColor.Blend(state, elapsedTime, blendRate);
                element.FontColor.Blend(state, elapsedTime, blendRate);

                parentDialog.DrawSprite(element, rcWindow);
            }
            else
            {
                Element element = elementList[1] as Element;
                element.TextureColor.Blend(state, elapsedTime, blendRate);
                element.FontColor.Blend(state, elapsedTime, blendRate);

                parentDialog.DrawSprite(element, rcWindow);
            }
            // Layer 0 is the image, drawn last so it sits over the fill, and placed into
            // imageBounds rather than rcWindow.
            Element elementBackground = elementList[0] as Element;
            elementBackground.TextureColor.Blend(state, elapsedTime, blendRate);
            elementBackground.FontColor.Blend(state, elapsedTime, blendRate);

            parentDialog.DrawSprite(elementBackground, imageBounds);
        }
    }
}

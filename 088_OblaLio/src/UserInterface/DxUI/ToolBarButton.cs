/*
 * Draws toolbar buttons as four pre-composited bitmaps, one per visual state: normal, mouse-over,
 * selected, and selected with mouse-over. Assigning Image renders each state from background
 * resources, the icon and, for large buttons, a trimmed label. It registers them as textures, and
 * UpdateImage binds them to the four elements built in the constructor. Render then picks one
 * element per frame from the checked and mouse-over flags. Hover actions come from a delegate pair
 * stored in the command's Tag, and ButtonBackgroundTextureManager lazily registers shared
 * background bitmaps and caches their texture ids.
 */
namespace OblaLio.UserInterface.DxUI {
    using System;
    using System.Drawing;
    using UICommands;
    using DxWrapper;
    using Font = System.Drawing.Font;
    /// <summary>
    /// Index k in image, in the texture id fields and in this[k] refers to the same state: 0
    /// normal, 1 mouse-over, 2 selected, 3 selected with mouse-over.
    /// </summary>
    public class ToolBarButton : AbstractToolButton {
        #region Construction
        /// <summary>
        /// Picks the face size, backgrounds, icon placement and whether a label is drawn.
        /// </summary>
        private ToolBarButtonSize buttonSize;
        /// <summary>
        /// Texture ids for states 1 to 3; state 0 uses textureId from the base class. Zero means
        /// not registered.
        /// </summary>
        private uint mouseOverTextureId;
        private uint selectedTextureId;
        private uint mouseOverSelectedTextureId;
        /// <summary>
        /// btnImgSize is set from the command icon before Initialize runs. No face image is
        /// assigned here, so the textures stay zero until Image is set.
        /// </summary>
        public static ToolBarButton AddButton(Dialog dialog, UICommand command, int id, int x, int y, ToolBarButtonSize buttonSize) {
            ToolBarButton result = new ToolBarButton(dialog, buttonSize);
            Size buttonFaceSize = GetSize(buttonSize);
            Size imageSize = command.Image.Size;
            result.SetBtnImageSize(imageSize);
            result.Initialize(dialog, command, id, x, y, buttonFaceSize.Width, buttonFaceSize.Height);
            return result;
        }

        /// <summary>
        /// Composited state bitmaps owned by this button; they are disposed when Image replaces
        /// them and on Dispose.
        /// </summary>
        private Image[] image = new Image[4];

        private ToolBarButton(Dialog parent, ToolBarButtonSize buttonSize)
            : base(parent) {
                this.buttonSize = buttonSize;
                // One template element with font 0 is cloned into the four slots, so each state
                // keeps its own texture and colors.
                Element element = new Element();
                element.SetFont(0);
                this[0]=element.Clone();
                this[1]=element.Clone();
                this[2]=element.Clone();
                this[3]=element.Clone();
        }
        /// <summary>
        /// Disposes the four face bitmaps that this class owns and removes the three other state
        /// textures. The base call is left to remove the normal-state texture.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if(disposing) {
                foreach(Image img in image) {
                    if(img!=null) {
                        img.Dispose();
                    }
                }
                // Ids are reset to zero so a second Dispose call does not remove them again.
                if (mouseOverTextureId != 0) {
                    DialogResourceManager.Instance.RemoveTexture((int)mouseOverTextureId);
                    mouseOverTextureId = 0;
                }
                if (selectedTextureId != 0) {
                    DialogResourceManager.Instance.RemoveTexture((int)selectedTextureId);
                    selectedTextureId = 0;
                }
                if (mouseOverSelectedTextureId != 0) {
                    DialogResourceManager.Instance.RemoveTexture((int)mouseOverSelectedTextureId);
                    mouseOverSelectedTextureId = 0;
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Mouse interactions
        public override void OnMouseEnter() {
            base.OnMouseEnter();
            // Hover actions run only when no mouse button is down in the active view and the view
            // is in Arrow mode, so a drag crossing the button does not fire them.
            if (MouseEnterAction != null && !InteractionWindow.ActiveWindow.ActiveView.IsAnyMouseButtonDown && InteractionWindow.ActiveWindow.ViewManipulation == ViewManipulation.Arrow) {
                MouseEnterAction();
            }
        }

        public override void OnMouseExit() {
            base.OnMouseExit();
            // Same guard as OnMouseEnter.
            if (MouseExitAction != null && !InteractionWindow.ActiveWindow.ActiveView.IsAnyMouseButtonDown && InteractionWindow.ActiveWindow.ViewManipulation == ViewManipulation.Arrow) {
                MouseExitAction();
            }
        }
        #endregion

        #region Mouse action delegates
        protected ToolBarButtonMouseEnterActionDelegate MouseEnterAction {
            get {
                // Command.Tag must hold exactly this tuple type. A null Tag, any other object or a
                // null Item1 yields no action.
                Tuple<ToolBarButtonMouseEnterActionDelegate, ToolBarButtonMouseExitActionDelegate> functions = this.Command.Tag as Tuple<ToolBarButtonMouseEnterActionDelegate, ToolBarButtonMouseExitActionDelegate>;
                return functions != null && functions.Item1 != null ? functions.Item1 : null;
            }
        }
        protected ToolBarButtonMouseExitActionDelegate MouseExitAction {
            get {
                // Item2 of the same tuple is the exit action.
                Tuple<ToolBarButtonMouseEnterActionDelegate, ToolBarButtonMouseExitActionDelegate> functions = this.Command.Tag as Tuple<ToolBarButtonMouseEnterActionDelegate, ToolBarButtonMouseExitActionDelegate>;
                return functions != null && functions.Item2 != null ? functions.Item2 : null;
            }
        }
        #endregion
        public Image Image {
            get {
                // Returns the composited normal face, not the icon that was assigned.
                return image[0];
            }
            set {
                // Old bitmaps are disposed before the new ones are drawn, and image then holds the
                // four new faces.
                foreach (Image img in image) {
                    if (img != null) {
                        img.Dispose();
                    }
                }
                // Each face is drawn at full button size, for example 64x64 for Large.
                Size size = GetSize(buttonSize);
                image[0] = CreateStateImage(value, size, false, false);
                image[1] = CreateStateImage(value, size, false, true);
                image[2] = CreateStateImage(value, size, true, false);
                image[3] = CreateStateImage(value, size, true, true);

                // Old ids are removed before new ones are added, so the replaced textures do not
                // stay registered.
                if (textureId != 0) {
                    DialogResourceManager.Instance.RemoveTexture((int)textureId);
                }
                if (mouseOverTextureId != 0) {
                    DialogResourceManager.Instance.RemoveTexture((int)mouseOverTextureId);
                }
                if (selectedTextureId != 0) {
                    DialogResourceManager.Instance.RemoveTexture((int)selectedTextureId);
                }
                // A nonzero state 3 id means an image was set earlier, and only then is the
                // control invalidated after rebinding.
                bool wasMouseOver = mouseOverSelectedTextureId != 0;
                if (wasMouseOver) {
                    DialogResourceManager.Instance.RemoveTexture((int)mouseOverSelectedTextureId);
                }
                textureId = (uint)DialogResourceManager.Instance.AddTexture(image[0]);
                mouseOverTextureId = (uint)DialogResourceManager.Instance.AddTexture(image[1]);
                selectedTextureId = (uint)DialogResourceManager.Instance.AddTexture(image[2]);
                mouseOverSelectedTextureId = (uint)DialogResourceManager.Instance.AddTexture(image[3]);

                // Binds the new ids to the four elements; without this the elements would keep the
                // ids just removed.
                UpdateImage();
                if (wasMouseOver) {
                    Invalidate();
                }
            }
        }
        public ToolBarButtonSize ButtonSize {
            get {
                return buttonSize;
            }
            // Setting the same size does nothing. Changing the size resizes the control and
            // rebinds the textures; once an image was set, the faces and btnImgSize are redone
            // from the command icon.
            set {
                if (value == buttonSize) {
                    return;
                }
                buttonSize = value;
                Size = GetSize(buttonSize);
                UpdateImage();
                if (mouseOverSelectedTextureId != 0) {
                    // btnImgSize must match the new size before Image redraws the faces, because
                    // GetIconImageRect places the icon from it.
                    SetBtnImageSize(Command.Image.Size);
                    Image = Command.Image;
                }
            }
        }
        /// <summary>
        /// Small and SmallBlankBg give 32x32 and Large gives 64x64. Any other value falls back to
        /// Small, so 32x32.
        /// </summary>
        public static Size GetSize(ToolBarButtonSize buttonSize) {
            switch (buttonSize) {
                case ToolBarButtonSize.Small:
                case ToolBarButtonSize.SmallBlankBg:
                    return new Size(32, 32);
                case ToolBarButtonSize.Large:
                    return new Size(64, 64);
            }
            return GetSize(ToolBarButtonSize.Small);
        }
        #region Tagging
        public enum ButtonEffects {
            None,
            OutlineEmphasis
        }
        public object Tag {
            get {
                // Returns the current effect boxed, which is never null because the field is a
                // plain enum.
                return buttonEffect;
            }
            set {
                // as yields null for null or any value that is not a ButtonEffects. Null never
                // equals the stored effect, so such a value resets the effect to None and
                // refreshes the elements.
                ButtonEffects? newButtonEffect = value as ButtonEffects?;
                if (newButtonEffect == buttonEffect) {
                    return;
                }
                buttonEffect = newButtonEffect ?? ButtonEffects.None;
                UpdateImage();
            }
        }
        private ButtonEffects buttonEffect = ButtonEffects.None;
        #endregion
        #region Image adjustment
        /// <summary>
        /// Builds one state face in this order: the selected or plain background, the mouse-over
        /// overlay when mouseOver is set, the icon in the rectangle from GetIconImageRect, and the
        /// label for Large. The caller owns the returned bitmap.
        /// </summary>
        private Image CreateStateImage(Image iconImage, Size baseImageSize, bool selected, bool mouseOver) {
            Rectangle buttonRect = new Rectangle(0, 0, baseImageSize.Width, baseImageSize.Height);
            Rectangle imageRect = GetIconImageRect(buttonRect);

            Bitmap img = new Bitmap(baseImageSize.Width, baseImageSize.Height);
            using (Graphics g = Graphics.FromImage(img)) {
                g.DrawImage(GetButtonBackground(selected), buttonRect);
                if (mouseOver) {
                    g.DrawImage(GetButtonMouseOverImage(), buttonRect);
                }
                g.DrawImage(iconImage, imageRect);

                // Draw text
                if (buttonSize == ToolBarButtonSize.Large) {
                    DrawButtonText(g, Command.Text, buttonRect);
                }
            }
            return img;
        }

        /// <summary>
        /// Sets the icon box that GetIconImageRect uses when imageSize gives no fit. Small keeps a
        /// 16-wide icon at its own size and uses 24x24 for any other, so a 32x32 icon is drawn at
        /// 24x24. Every other size uses 32x32.
        /// </summary>
        private void SetBtnImageSize(Size imgSize) {
            switch (buttonSize) {
                case ToolBarButtonSize.Large:
                    btnImgSize = new Size(32, 32);
                    break;
                case ToolBarButtonSize.SmallBlankBg:
                    btnImgSize = new Size(32, 32);
                    break;
                case ToolBarButtonSize.Small:
                    btnImgSize = imgSize.Width == 16 ? imgSize : new Size(24, 24);
                    break;
                default:
                    btnImgSize = new Size(32, 32);
                    break;
            }
        }

        /// <summary>
        /// Icon box chosen by SetBtnImageSize; it is empty until that method runs.
        /// </summary>
        private Size btnImgSize;

        #region Background, texture and icon rectangle
        /// <summary>
        /// SmallBlankBg shares the small overlay, and unknown sizes use the large one.
        /// </summary>
        private Image GetButtonMouseOverImage() {
            switch (buttonSize) {
                case ToolBarButtonSize.Large:
                    return Properties.Resources.ToolBarLargeMouseOver;
                case ToolBarButtonSize.Small:
                case ToolBarButtonSize.SmallBlankBg:
                    return Properties.Resources.ToolBarSmallMouseOver;
            }
            return Properties.Resources.ToolBarLargeMouseOver;
        }
        private Image GetButtonBackground(bool selected) {
            switch (buttonSize) {
                case ToolBarButtonSize.Large:
                    return selected ? Properties.Resources.ToolBarLargeSelected : Properties.Resources.ToolBarLarge;
                case ToolBarButtonSize.SmallBlankBg:
                    // SmallBlankBg uses the small mouse-over image as its selected background and
                    // a blank 32-pixel background otherwise.
                    return selected ? Properties.Resources.ToolBarSmallMouseOver : Properties.Resources.ToolBarButtonBlankBackground32;
                case ToolBarButtonSize.Small:
                    return selected ? Properties.Resources.ToolBarSmallSelected : Properties.Resources.ToolBarSmall;
            }
            return selected ? Properties.Resources.ToolBarLargeSelected : Properties.Resources.ToolBarLarge;
        }
        private Rectangle GetIconImageRect(Rectangle buttonRect) {
            int offset = 0;
            // When imageSize has a positive width narrower than the face, the icon is centered at
            // that size. With offset 0, a 20-wide icon in a 32 face gives widthDif 12, split 6 and
            // 6, so x is 6 and width 20. The odd gap of 13 for a 19-wide icon splits 6 and 7 and
            // keeps width 19.
            if (imageSize.Width > 0 && imageSize.Width < buttonRect.Width) {
                int widthDif = buttonRect.Width - imageSize.Width;
                int heightDif = buttonRect.Height - imageSize.Height;

                int widthLessThanHalf = widthDif / 2 - offset;
                int heightLessThanHalf = heightDif / 2 - offset;

                int widthGreaterThanHalf = widthDif - widthDif / 2 + 2 * offset;
                int heightGreaterThanHalf = heightDif - heightDif / 2 + 2 * offset;
                return new Rectangle(
                    buttonRect.X + offset + widthLessThanHalf,
                    buttonRect.Y + offset + heightLessThanHalf,
                    buttonRect.Width - offset * 2 - widthLessThanHalf - widthGreaterThanHalf,
                    buttonRect.Height - offset * 2 - heightLessThanHalf - heightGreaterThanHalf);
            }
            // Otherwise btnImgSize sets the icon box.
            switch (buttonSize) {
                case ToolBarButtonSize.Large:
                    // Large centers the icon horizontally but raises it. A 32 box in a 64 face
                    // starts at y = 32 - 24 = 8 and ends at 40, above the label drawn at y 49.
                    return new Rectangle(
                        buttonRect.X + buttonRect.Width / 2 - btnImgSize.Width / 2,
                        buttonRect.Y + buttonRect.Height / 2 - btnImgSize.Height*3/4,
                        btnImgSize.Width,
                        btnImgSize.Height);
                case ToolBarButtonSize.Small:
                    // Small centers the box, so a 24x24 box in a 32 face sits at (4, 4).
                    return new Rectangle(
                        buttonRect.X + buttonRect.Width / 2 - btnImgSize.Width / 2,
                        buttonRect.Y + buttonRect.Height / 2 - btnImgSize.Height / 2,
                        btnImgSize.Width,
                        btnImgSize.Height);
                case ToolBarButtonSize.SmallBlankBg:
                    // SmallBlankBg puts the box at the top-left corner; its 32x32 box covers the
                    // whole 32x32 face.
                    return new Rectangle(
                        buttonRect.X,
                        buttonRect.Y,
                        btnImgSize.Width,
                        btnImgSize.Height);
            }
            // Unknown sizes center the box like Small.
            return new Rectangle(
                buttonRect.X + buttonRect.Width / 2 - btnImgSize.Width / 2,
                buttonRect.Y + buttonRect.Height / 2 - btnImgSize.Height / 2,
                btnImgSize.Width,
                btnImgSize.Height);
        }
        #endregion

        #region Object changed delegates
        /// <summary>
        /// These equal the element indices that UpdateImage and Render use for the selected and
        /// selected mouse-over states.
        /// </summary>
        public const int SelectedFillLayer = 2;
        public const int MouseOverSelectedFillLayer = 3;
        #endregion
        #region Drawing
        /// <summary>
        /// Fits the label in 8-point Arial to the face width less 6 pixels, which is 58 on a 64
        /// face. It cuts one character at a time and measures again with "..." appended until the
        /// text fits.
        /// </summary>
        private void DrawButtonText(Graphics g, string text, Rectangle buttonRect) {
            if (buttonSize == ToolBarButtonSize.Large) {
                using (Font font = new Font("Arial", 8)) {
                    SizeF stringSpace = g.MeasureString(text, font);

                    cachedTrimmedText = text;
                    isTextTrimmed = false;
                    while (stringSpace.Width > buttonRect.Width - 6) {
                        cachedTrimmedText = cachedTrimmedText.Substring(0, cachedTrimmedText.Length - 1);
                        stringSpace = g.MeasureString(cachedTrimmedText + "...", font);
                        // isTextTrimmed is reset for each label, so only a label that was
                        // trimmed gets an ellipsis added.
                        if (!isTextTrimmed) {
                            isTextTrimmed = true;
                        }
                    }
                    if (isTextTrimmed) {
                        text = cachedTrimmedText = cachedTrimmedText + "...";
                    }

                    // x centers the measured width rounded to nearest, and y sits 15 pixels above
                    // the bottom, which is 49 on a 64 face.
                    int x = buttonRect.Left + buttonRect.Width / 2 - (int)(stringSpace.Width / 2 + 0.5f);
                    int y = buttonRect.Height - 15;
                    g.DrawString(text, font, Brushes.White, x, y);
                }
            }
        }
        /// <summary>
        /// These hold the label and trim flag from the last DrawButtonText call. CreateStateImage
        /// calls it once per state, so each call overwrites them.
        /// </summary>
        string cachedTrimmedText;
        bool isTextTrimmed;

        /// <summary>
        /// Binds each element to its state texture with a source rectangle at face size and sets
        /// its per-state colors. It reads the current ids, so it must run again after they change.
        /// </summary>
        private void UpdateImage() {
            Size buttonFaceSize = GetSize(buttonSize);
            int width = buttonFaceSize.Width;
            int height = buttonFaceSize.Height;
            this[0].SetTexture(textureId, Rectangle.FromLTRB(0, 0, width, height));
            this[1].SetTexture(mouseOverTextureId, Rectangle.FromLTRB(0, 0, width, width), DialogResourceManager.Instance.BlackColorValue);
            this[2].SetTexture(selectedTextureId, Rectangle.FromLTRB(0, 0, width, width), DialogResourceManager.Instance.BlackColorValue);
            this[3].SetTexture(mouseOverSelectedTextureId, Rectangle.FromLTRB(0, 0, width, width));

            // The colors differ only in the first component. State slots 0, 3, 4 and 5 get 0.8 for
            // the normal element, 0.9 for selected and 1 for the two mouse-over elements. Slot 1
            // gets 0.15, or 0 for element 3.
            this[0].TextureColor.States[0] = new ColorValue(0.8f, 1f, 1f, 1f);
            this[0].TextureColor.States[4] = new ColorValue(0.8f, 1f, 1f, 1f);
            this[0].TextureColor.States[5] = new ColorValue(0.8f, 1f, 1f, 1f);
            this[0].TextureColor.States[3] = new ColorValue(0.8f, 1f, 1f, 1f);
            this[0].TextureColor.States[1] = new ColorValue(0.15f, 1f, 1f, 1f);
            this[1].TextureColor.States[0] = new ColorValue(1f, 1f, 1f, 1f);
            this[1].TextureColor.States[4] = new ColorValue(1f, 1f, 1f, 1f);
            this[1].TextureColor.States[5] = new ColorValue(1f, 1f, 1f, 1f);
            this[1].TextureColor.States[3] = new ColorValue(1f, 1f, 1f, 1f);
            this[1].TextureColor.States[1] = new ColorValue(0.15f, 1f, 1f, 1f);
            this[2].TextureColor.States[0] = new ColorValue(0.9f, 1f, 1f, 1f);
            this[2].TextureColor.States[4] = new ColorValue(0.9f, 1f, 1f, 1f);
            this[2].TextureColor.States[5] = new ColorValue(0.9f, 1f, 1f, 1f);
            this[2].TextureColor.States[3] = new ColorValue(0.9f, 1f, 1f, 1f);
            this[2].TextureColor.States[1] = new ColorValue(0.15f, 1f, 1f, 1f);
            this[3].TextureColor.States[0] = new ColorValue(1f, 1f, 1f, 1f);
            this[3].TextureColor.States[4] = new ColorValue(1f, 1f, 1f, 1f);
            this[3].TextureColor.States[5] = new ColorValue(1f, 1f, 1f, 1f);
            this[3].TextureColor.States[3] = new ColorValue(1f, 1f, 1f, 1f);
            this[3].TextureColor.States[1] = new ColorValue(0f, 1f, 1f, 1f);
        }
        public override void Render(Device device, double elapsedTime) {
            // Nothing is drawn for a hidden or disposed button.
            if (!Visible || IsDisposed) {
                return;
            }
            // The chain takes the first true case in the order written. A checked button that is
            // neither pressed nor hovered is shown as Pressed.
            ControlState state = ControlState.Normal;
            if (!Visible) {
                state = ControlState.Hidden;
            } else if (!Enabled) {
                state = ControlState.Disabled;
            } else if (IsPressed) {
                state = ControlState.Pressed;
            } else if (isMouseOver) {
                state = ControlState.MouseOver;
            } else if (Checked) {
                state = ControlState.Pressed;
            } else if (hasFocus) {
                state = ControlState.Focus;
            }
            // Pressed passes 0 as the last Blend argument, and every other state passes 0.8.
            float buttonFade = state == ControlState.Pressed ? 0f : 0.8f;

            Rectangle rect = boundingBox;
            Element element;
            // A disabled button always uses element 0. Otherwise mouse-over with checked picks 3,
            // checked alone 2 and mouse-over alone 1, so an enabled checked button under the
            // cursor draws the selected mouse-over face.
            if (state != ControlState.Disabled && isMouseOver && isChecked) {
                element = elementList[3] as Element;
            } else if (state != ControlState.Disabled && isChecked) {
                element = elementList[2] as Element;
            } else if (state != ControlState.Disabled && isMouseOver) {
                element = elementList[1] as Element;
            } else {
                element = elementList[0] as Element;
            }
            element.TextureColor.Blend(state, 0.9, buttonFade);
            element.FontColor.Blend(state, 0.9, buttonFade);
            parentDialog.DrawSprite(element, rect);
        }
        #endregion
        #endregion
    }
    /// <summary>
    /// Each property registers its resource bitmap with DialogResourceManager on first read and
    /// returns the cached id after that. The ids are static, so all buttons share one texture per
    /// background, and zero in a field means not yet registered.
    /// </summary>
    internal static class ButtonBackgroundTextureManager {
        public static uint SmallOption {
            get {
                if (smallOptionId == 0) {
                    smallOptionId = (uint)DialogResourceManager.Instance.AddTexture(Properties.Resources.ToolOptionButtonBackground20);
                }
                return smallOptionId;
            }
        }
        public static uint SmallOptionDisco {
            get {
                if (smallOptionDiscoId == 0) {
                    smallOptionDiscoId = (uint)DialogResourceManager.Instance.AddTexture(Properties.Resources.ToolOptionButtonBackgroundDisco20);
                }
                return smallOptionDiscoId;
            }
        }
        public static uint SmallOptionSelected {
            get {
                if (smallOptionSelectedId == 0) {
                    smallOptionSelectedId = (uint)DialogResourceManager.Instance.AddTexture(Properties.Resources.ToolOptionButtonSelectedBackground20);
                }
                return smallOptionSelectedId;
            }
        }
        public static uint SmallOptionSelectedDisco {
            get {
                if (smallOptionSelectedDiscoId == 0) {
                    smallOptionSelectedDiscoId = (uint)DialogResourceManager.Instance.AddTexture(Properties.Resources.ToolOptionButtonSelectedBackgroundDisco20);
                }
                return smallOptionSelectedDiscoId;
            }
        }
        public static uint LargeOption {
            get {
                if (largeOptionId == 0) {
                    largeOptionId = (uint)DialogResourceManager.Instance.AddTexture(Properties.Resources.ToolOptionButtonBackground64);
                }
                return largeOptionId;
            }
        }
        public static uint LargeOptionSelected {
            get {
                if (largeOptionSelectedId == 0) {
                    largeOptionSelectedId = (uint)DialogResourceManager.Instance.AddTexture(Properties.Resources.ToolOptionButtonSelectedBackground64);
                }
                return largeOptionSelectedId;
            }
        }

        public static uint SmallOptionSquare {
            get {
                if (smallOptionSquareId == 0) {
                    smallOptionSquareId = (uint)DialogResourceManager.Instance.AddTexture(Properties.Resources.ToolOptionButtonBackgroundSquare20);
                }
                return smallOptionSquareId;
            }
        }
        public static uint SmallOptionSelectedSquare {
            get {
                if (smallOptionSelectedSquareId == 0) {
                    smallOptionSelectedSquareId = (uint)DialogResourceManager.Instance.AddTexture(Properties.Resources.ToolOptionButtonSelectedBackgroundSquare20);
                }
                return smallOptionSelectedSquareId;
            }
        }
        public static uint LargeOptionSquare {
            get {
                if (largeOptionSquareId == 0) {
                    largeOptionSquareId = (uint)DialogResourceManager.Instance.AddTexture(Properties.Resources.ToolOptionButtonBackgroundSquare64);
                }
                return largeOptionSquareId;
            }
        }
        public static uint LargeOptionSelectedSquare {
            get {
                if (largeOptionSelectedSquareId == 0) {
                    largeOptionSelectedSquareId = (uint)DialogResourceManager.Instance.AddTexture(Properties.Resources.ToolOptionButtonSelectedBackgroundSquare64);
                }
                return largeOptionSelectedSquareId;
            }
        }

        public static uint LargeOptionMinimal {
            get {
                if (largeOptionMinimalId == 0) {
                    largeOptionMinimalId = (uint)DialogResourceManager.Instance.AddTexture(Properties.Resources.ToolOptionButtonBackgroundHex32);
                }
                return largeOptionMinimalId;
            }
        }
        public static uint LargeOptionSelectedMinimal {
            get {
                if (largeOptionSelectedMinimalId == 0) {
                    largeOptionSelectedMinimalId = (uint)DialogResourceManager.Instance.AddTexture(Properties.Resources.ToolOptionButtonBackgroundHexGlow32);
                }
                return largeOptionSelectedMinimalId;
            }
        }

        public static uint LargeGuide {
            get {
                if (largeGuideId == 0) {
                    largeGuideId = (uint)DialogResourceManager.Instance.AddTexture(Properties.Resources.ToolGuideButtonBackground);
                }
                return largeGuideId;
            }
        }
        public static uint LargeGuideDoubleBorder {
            get {
                if (largeGuideDoubleBorderId == 0) {
                    largeGuideDoubleBorderId = (uint)DialogResourceManager.Instance.AddTexture(Properties.Resources.ToolGuideButtonDoubleOutlineBackground);
                }
                return largeGuideDoubleBorderId;
            }
        }
        public static uint LargeGuideEmpty {
            get {
                if (largeGuideEmptyId == 0) {
                    largeGuideEmptyId = (uint)DialogResourceManager.Instance.AddTexture(Properties.Resources.ToolGuideButtonBlankBackground);
                }
                return largeGuideEmptyId;
            }
        }

        public static uint LargeGuideSquare {
            get {
                if (largeGuideSquareId == 0) {
                    largeGuideSquareId = (uint)DialogResourceManager.Instance.AddTexture(Properties.Resources.ToolGuideButtonBackgroundSquare);
                }
                return largeGuideSquareId;
            }
        }
        public static uint LargeGuideDoubleBorderSquare {
            get {
                if (largeGuideDoubleBorderSquareId == 0) {
                    largeGuideDoubleBorderSquareId = (uint)DialogResourceManager.Instance.AddTexture(Properties.Resources.ToolGuideButtonDoubleOutlineBackgroundSquare);
                }
                return largeGuideDoubleBorderSquareId;
            }
        }

        public static uint LargeGuideMinimal {
            get {
                if (largeGuideMinimalId == 0) {
                    largeGuideMinimalId = (uint)DialogResourceManager.Instance.AddTexture(Properties.Resources.ToolGuideButtonBackgroundHex);
                }
                return largeGuideMinimalId;
            }
        }
        public static uint LargeGuideMinimalGlow {
            get {
                if (largeGuideMinimalGlowId == 0) {
                    largeGuideMinimalGlowId = (uint)DialogResourceManager.Instance.AddTexture(Properties.Resources.ToolGuideButtonBackgroundHexGlow);
                }
                return largeGuideMinimalGlowId;
            }
        }

        /// <summary>
        /// Backing ids for the properties above; each stays zero until its first read.
        /// </summary>
        private static uint smallOptionId;
        private static uint smallOptionDiscoId;
        private static uint smallOptionSelectedId;
        private static uint smallOptionSelectedDiscoId;
        private static uint largeOptionId;
        private static uint largeOptionSelectedId;

        private static uint smallOptionSquareId;
        private static uint smallOptionSelectedSquareId;
        private static uint largeOptionSquareId;
        private static uint largeOptionSelectedSquareId;

        private static uint largeOptionMinimalId;
        private static uint largeOptionSelectedMinimalId;

        private static uint largeGuideId;
        private static uint largeGuideDoubleBorderId;
        private static uint largeGuideEmptyId;

        private static uint largeGuideSquareId;
        private static uint largeGuideDoubleBorderSquareId;

        private static uint largeGuideMinimalId;
        private static uint largeGuideMinimalGlowId;
    }
}

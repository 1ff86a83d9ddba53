/*
 * Draws one tool guide button from layered sprite elements. Element 0 carries the command's icon,
 * element 1 a background frame chosen from the current effect, and in the minimal style element 2
 * a selected glow. Setting Image registers the picture as a texture, and setting Tag switches the
 * effect. Both go through UpdateImage, which gives each element its texture and per-state tint
 * colours. Render picks a control state from the disabled, pressed, hover, checked and focus
 * flags, blends each element's colours toward that state, and draws the icon and then the frame.
 */
namespace OblaLio.UserInterface.DxUI
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing;
    using OblaLio.UICommands;

    public class ToolGuideButton : AbstractToolButton
    {
        /// <summary>
        /// The current effect: changed only through Tag and read by both texture id properties.
        /// </summary>
        ButtonEffects buttonEffect;
        Image image;

        /// <summary>
        /// Only None and OutlineEmphasis are distinct values, and every other member is an alias of
        /// one of them. Tools that use different names for the same look therefore compare equal
        /// and reach the same switch cases.
        /// </summary>
        public enum ButtonEffects
        {
            None,
            OutlineEmphasis,
            // The split face tool's spelling: the button it wants picked next is emphasized.
            FlashHighlight = OutlineEmphasis,
            // The pull tool's sticky up-to button, shown checked: emphasized.
            Checked = OutlineEmphasis,
            // The tools' spellings: a normal button has no effect; a locked (sticky) mode, a magnetic or
            // pushed-in button and a control rectangle the tool wants used next are emphasized.
            Normal = None,
            Lock = OutlineEmphasis,
            Magnetic = OutlineEmphasis,
            PushButton = OutlineEmphasis,
            ControlRectangle = OutlineEmphasis,
            // The split body tool's spellings: a button whose forced state is not the current one has no
            // effect; the active one is emphasized.
            EffectNone = None,
            EffectActive = OutlineEmphasis
        }

        /// <summary>
        /// The constructor is private, so every button is created and initialised here from the
        /// dialog, command, id and pixel bounds.
        /// </summary>
        public static ToolGuideButton AddButton(Dialog dialog, UICommand command, int id, int x, int y, int width, int height)
        {
            ToolGuideButton button = new ToolGuideButton(dialog);
            button.Initialize(dialog, command, id, x, y, width, height);

            return button;
        }

        /// <summary>
        /// Fills the element slots with clones of one template whose mouse-over font colour is
        /// black, so each slot blends its own colours. The third slot exists only in the minimal
        /// style, the only style in which UpdateImage and Render touch element 2.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1825:AvoidZeroLengthArrayAllocations")]
        private ToolGuideButton(Dialog parent)
            : base(parent)
        {
            Element element = new Element();
            element.SetFont(0);
            element.FontColor.States[(int)ControlState.MouseOver] = DialogResourceManager.Instance.BlackColorValue;

            this[0] = element.Clone();
            this[1] = element.Clone();
            if (MinimalHelper.Instance.IsMinimalSr)
            {
                this[2] = element.Clone();
            }
        }

        public Image Image
        {
            get
            {
                return this.image;
            }

            set
            {
                this.image = value;

                if (MinimalHelper.Instance.IsMinimalSr)
                {
                    this.image = ImageOperations.PadImage(this.image, 1.5);
                }

                // A nonzero id means an earlier image was registered. That texture is removed
                // before the new one is added, and only a replacement requests a redraw.
                bool userReplacedTexture = (this.textureId != 0);
                if (userReplacedTexture)
                {
                    DialogResourceManager.Instance.RemoveTexture((int)this.textureId);
                }

                this.textureId = (uint)DialogResourceManager.Instance.AddTexture(this.image);

                UpdateImage();

                if (userReplacedTexture)
                {
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Holds the effect. Any value that is not a ButtonEffects, including null, becomes None,
        /// and textures are rebuilt only when the effect actually changes. UpdateImage reads the
        /// image's size, so this relies on Image having been set first.
        /// </summary>
        public object Tag
        {
            get
            {
                return this.buttonEffect;
            }

            set
            {
                var be = (value is ButtonEffects) ? (ButtonEffects)value : ButtonEffects.None;
                if (this.buttonEffect != be)
                {
                    this.buttonEffect = be;

                    UpdateImage();
                }
            }
        }

        /// <summary>
        /// Equals the index of the glow element that only the minimal style creates.
        /// </summary>
        public const int SelectedFillLayer = 2;

        /// <summary>
        /// Frame texture for element 1. The checks run in a fixed order: the licence check, then
        /// minimal style, then hidden outlines, then the default, and the first that applies wins.
        /// In each branch None and OutlineEmphasis get different frames. An undefined value is
        /// treated like None, except in the minimal style, where it gets LargeGuide.
        /// </summary>
        uint BackgroundTextureId
        {
            get
            {
                if (License.Instance.IsTRUMPF)
                {
                    switch (this.buttonEffect)
                    {
                        case ButtonEffects.None:
                            return ButtonBackgroundTextureManager.LargeGuideSquare;

                        case ButtonEffects.OutlineEmphasis:
                            return ButtonBackgroundTextureManager.LargeGuideDoubleBorderSquare;

                        default:
                            return ButtonBackgroundTextureManager.LargeGuideSquare;
                    }
                }
                else if (MinimalHelper.Instance.IsMinimalSr)
                {
                    switch (this.buttonEffect)
                    {
                        case ButtonEffects.None:
                            return ButtonBackgroundTextureManager.LargeGuideMinimal;

                        case ButtonEffects.OutlineEmphasis:
                            return ButtonBackgroundTextureManager.LargeGuideDoubleBorder;

                        default:
                            return ButtonBackgroundTextureManager.LargeGuide;
                    }
                }
                else if (IncubatorOptions.HideToolguideOutlines)
                {
                    switch (this.buttonEffect)
                    {
                        case ButtonEffects.None:
                            return ButtonBackgroundTextureManager.LargeGuideEmpty;

                        case ButtonEffects.OutlineEmphasis:
                            return ButtonBackgroundTextureManager.LargeGuide;

                        default:
                            return ButtonBackgroundTextureManager.LargeGuideEmpty;
                    }
                }
                else
                {
                    switch (this.buttonEffect)
                    {
                        case ButtonEffects.None:
                            return ButtonBackgroundTextureManager.LargeGuide;

                        case ButtonEffects.OutlineEmphasis:
                            return ButtonBackgroundTextureManager.LargeGuideDoubleBorder;

                        default:
                            return ButtonBackgroundTextureManager.LargeGuide;
                    }
                }
            }
        }

        /// <summary>
        /// Glow texture for element 2, used only in the minimal style. It follows the same order as
        /// BackgroundTextureId without the licence check, and there None gets the glow texture.
        /// </summary>
        uint SelectedBackgroundTextureId
        {
            get
            {
                if (MinimalHelper.Instance.IsMinimalSr)
                {
                    switch (this.buttonEffect)
                    {
                        case ButtonEffects.None:
                            return ButtonBackgroundTextureManager.LargeGuideMinimalGlow;

                        case ButtonEffects.OutlineEmphasis:
                            return ButtonBackgroundTextureManager.LargeGuideDoubleBorder;

                        default:
                            return ButtonBackgroundTextureManager.LargeGuide;
                    }
                }
                else if (IncubatorOptions.HideToolguideOutlines)
                {
                    switch (this.buttonEffect)
                    {
                        case ButtonEffects.None:
                            return ButtonBackgroundTextureManager.LargeGuideEmpty;

                        case ButtonEffects.OutlineEmphasis:
                            return ButtonBackgroundTextureManager.LargeGuide;

                        default:
                            return ButtonBackgroundTextureManager.LargeGuideEmpty;
                    }
                }
                else
                {
                    switch (this.buttonEffect)
                    {
                        case ButtonEffects.None:
                            return ButtonBackgroundTextureManager.LargeGuide;

                        case ButtonEffects.OutlineEmphasis:
                            return ButtonBackgroundTextureManager.LargeGuideDoubleBorder;

                        default:
                            return ButtonBackgroundTextureManager.LargeGuide;
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds every element's texture and state colours from the current image, effect and
        /// style. The icon uses the whole image as its source rectangle, while the frames use a
        /// 64×64 region of their textures. Image, Tag and Refresh call it after each change.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA2232:MarkWindowsFormsEntryPointsWithStaFlag", Justification = "This is just calling a OblaLio color value, not the windows form, this warning is a false positive.")]

        void UpdateImage()
        {
            int width = this.image.Width;  // should be square, but not checking
            int height = this.image.Height;
            if (MinimalHelper.Instance.IsMinimalSr)
            {
                this[0].SetTexture(this.textureId,
                                      Rectangle.FromLTRB(0, 0, width, height));
                this[1].SetTexture(BackgroundTextureId,
                                      Rectangle.FromLTRB(0, 0, 64, 64),
                                      DialogResourceManager.Instance.BlackColorValue);
                this[2].SetTexture(SelectedBackgroundTextureId,
                                      Rectangle.FromLTRB(0, 0, 64, 64),
                                      DialogResourceManager.Instance.BlackColorValue);

            }
            else
            {
                this[0].SetTexture(this.textureId,
                                          Rectangle.FromLTRB(0, 0, width, height));
                this[1].SetTexture(BackgroundTextureId,
                                          Rectangle.FromLTRB(0, 0, 64, 64),
                                          DialogResourceManager.Instance.BlackColorValue);
            }

            Color color;
            // Highlight colour: the minimal palette, a fixed colour in legacy mode, or the
            // checked-button colour from the DotNetBar global renderer's button colour table. The
            // same fixed colour is used when that table entry has no top background.
            if (MinimalHelper.Instance.IsMinimalSr)
            {
                color = MinimalColors.ToolguideButtonHover;
            }
            else if (LegacyBehavior.IsLegacy(1.288))
            {
                color = Color.FromArgb(254, 199, 120);
            }
            else
            {
                var renderer = (DevComponents.DotNetBar.Rendering.Office2007Renderer)DevComponents.DotNetBar.Rendering.GlobalManager.Renderer;
                var buttonColors = renderer.ColorTable.ButtonItemColors[
                         System.Enum.GetName(typeof(DevComponents.DotNetBar.eButtonColor),
                         (DevComponents.DotNetBar.eButtonColor)2)];


                color = (buttonColors.Checked.TopBackground != null)
                            ? buttonColors.Checked.TopBackground.End
                            : Color.FromArgb(254, 199, 120);
            }

            // Each state gets a ColorValue whose arguments follow Color's order, alpha first and
            // then red, green and blue, as the highlight lines show. In the minimal style the icon
            // stays near white and the frames drop their red component on hover and checked. In
            // the other styles only the icon takes the highlight colour, on hover and checked.
            if (MinimalHelper.Instance.IsMinimalSr)
            {
                this[0].TextureColor.States[(int)ControlState.Normal] = new ColorValue(0.95f, 1f, 1f, 1f);
                this[0].TextureColor.States[(int)ControlState.MouseOver] = new ColorValue(0.95f, 1f, 1f, 1f);
                this[0].TextureColor.States[(int)ControlState.Checked] = new ColorValue(0.95f, 1f, 1f, 1f);
                this[0].TextureColor.States[(int)ControlState.Focused] = new ColorValue(0.9f, 1f, 1f, 1f);
                this[0].TextureColor.States[(int)ControlState.Disabled] = new ColorValue(0.15f, 1f, 1f, 1f);

                this[1].TextureColor.States[(int)ControlState.Normal] = new ColorValue(0.90f, 1f, 1f, 1f);
                this[1].TextureColor.States[(int)ControlState.MouseOver] = new ColorValue(0.95f, 0f, 1f, 1f);
                this[1].TextureColor.States[(int)ControlState.Checked] = new ColorValue(0.80f, 0f, 1f, 1f);
                this[1].TextureColor.States[(int)ControlState.Focused] = new ColorValue(0.9f, 1f, 1f, 1f);
                this[1].TextureColor.States[(int)ControlState.Disabled] = new ColorValue(0.15f, 1f, 1f, 1f);

                this[2].TextureColor.States[(int)ControlState.Normal] = new ColorValue(0.90f, 1f, 1f, 1f);
                this[2].TextureColor.States[(int)ControlState.MouseOver] = new ColorValue(0.95f, 0f, 1f, 1f);
                this[2].TextureColor.States[(int)ControlState.Checked] = new ColorValue(0.80f, 0f, 1f, 1f);
                this[2].TextureColor.States[(int)ControlState.Focused] = new ColorValue(0.9f, 1f, 1f, 1f);
                this[2].TextureColor.States[(int)ControlState.Disabled] = new ColorValue(0.15f, 1f, 1f, 1f);
            }
            else
            {
                this[0].TextureColor.States[(int)ControlState.Normal] = new ColorValue(0.95f, 1f, 1f, 1f);
                this[0].TextureColor.States[(int)ControlState.MouseOver] = new ColorValue(color.A, color.R, color.G, color.B);
                this[0].TextureColor.States[(int)ControlState.Checked] = new ColorValue(color.A, color.R, color.G, color.B);

                this[0].TextureColor.States[(int)ControlState.Focused] = new ColorValue(0.9f, 1f, 1f, 1f);
                this[0].TextureColor.States[(int)ControlState.Disabled] = new ColorValue(0.25f, 1f, 1f, 1f);

                this[1].TextureColor.States[(int)ControlState.Normal] = new ColorValue(0.95f, 1f, 1f, 1f);
                this[1].TextureColor.States[(int)ControlState.MouseOver] = new ColorValue(0.95f, 1f, 1f, 1f);
                this[1].TextureColor.States[(int)ControlState.Checked] = new ColorValue(0.95f, 1f, 1f, 1f);
                this[1].TextureColor.States[(int)ControlState.Focused] = new ColorValue(0.9f, 1f, 1f, 1f);
                this[1].TextureColor.States[(int)ControlState.Disabled] = new ColorValue(0.25f, 1, 1, 1);
            }
        }

        /// <summary>
        /// Draws nothing for a disposed or hidden button. Pressed or checked buttons shift one
        /// pixel right and two down, so they look pushed in.
        /// </summary>
        public override void Render(DxWrapper.Device device, double elapsedTime)
        {
            if (this.IsDisposed || !this.Visible)
                return;

            int offsetX = 0;
            int offsetY = 0;

            ControlState controlState = ControlState.Normal;

            if (IsPressed || this.Checked)
            {
                offsetX = 1;
                offsetY = 2;
            }
            else if (this.isMouseOver)
            {
                offsetX = 0;
                offsetY = 0;
            }


            // State precedence: disabled first, then pressed (drawn as Checked), hover, checked
            // and focus, with Normal otherwise.
            if (!this.Visible)
            {
                controlState = ControlState.Hidden;
            }
            else if (!this.Enabled)
            {
                controlState = ControlState.Disabled;
            }
            else if (IsPressed)
            {
                controlState = ControlState.Checked;
            }
            else if (this.isMouseOver)
            {
                controlState = ControlState.MouseOver;
            }
            else if (this.Checked)
            {
                controlState = ControlState.Checked;
            }
            else if (this.hasFocus)
            {
                controlState = ControlState.Focused;
            }

            // when buttons are checked, forget the animations - just snap to the proper values
            float animationRate = (controlState == ControlState.Checked) ? 0.0f : 0.8f;

            // Draw background/button, adjust for offset
            Rectangle rc = boundingBox;
            rc.Offset(offsetX, offsetY);

            const int edgeBuffer = 2; // 1/2 an adjacent button's buffer space

            Rectangle buttonBackgroundImageRectangle;
            // A known image narrower than the button trims the icon rectangle toward the middle.
            // Example: a 40×40 button at (0,0) with a 24×24 image has 16 pixels of excess, so left
            // and top are 6 and both trims are 12, giving (8, 8, 24, 24). Otherwise the icon
            // rectangle is the button inset by edgeBuffer on every side.
            if ((imageSize.Width > 0) && imageSize.Width < rc.Width)
            {
                // override buttonSize,
                int excessWidth = rc.Width - imageSize.Width;
                int excessHeight = rc.Height - imageSize.Height;

                int left = ((excessWidth / 2) - edgeBuffer);
                int top = ((excessHeight / 2) - edgeBuffer);

                int width = ((excessWidth / 2) + (2 * edgeBuffer));
                int height = ((excessHeight / 2) + (2 * edgeBuffer));

                buttonBackgroundImageRectangle = new Rectangle(rc.X + edgeBuffer + left, rc.Y + edgeBuffer + top,
                                                        rc.Width - (edgeBuffer * 2) - width, rc.Height - (edgeBuffer * 2) - height);
            }
            else
            {
                buttonBackgroundImageRectangle = new Rectangle(rc.X + edgeBuffer, rc.Y + edgeBuffer, rc.Width - (edgeBuffer * 2), rc.Height - (edgeBuffer * 2));
            }
            // The icon is drawn first into its own rectangle, and the frame or glow is drawn after
            // it over the full button rectangle.
            var basicElement = (Element)this.elementList[0];
            basicElement.TextureColor.Blend(controlState, elapsedTime, animationRate);
            basicElement.FontColor.Blend(controlState, elapsedTime, animationRate);
            this.parentDialog.DrawSprite(basicElement, buttonBackgroundImageRectangle);

            // In the minimal style a checked button draws the glow instead of the frame. Its
            // colours snap, with zero time and zero rate, and the return skips element 1.
            if (isChecked && MinimalHelper.Instance.IsMinimalSr)
            {
                // Draw the effect glow behind the button
                basicElement = (Element)this.elementList[2];
                basicElement.TextureColor.Blend(controlState, 0, 0);
                basicElement.FontColor.Blend(controlState, 0, 0);
                this.parentDialog.DrawSprite(basicElement, rc);
                return;
            }

            basicElement = (Element)this.elementList[1];
            basicElement.TextureColor.Blend(controlState, elapsedTime, animationRate);
            basicElement.FontColor.Blend(controlState, elapsedTime, animationRate);
            this.parentDialog.DrawSprite(basicElement, rc);

        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Security", "CA2103:ReviewImperativeSecurity")]
        public override bool OnLeftButtonDown(System.Drawing.Point pt)
        {
            // UICommand buttons shouldn't be tab stops because keyboard isn't currently supported
            // when mouse hovering over a 3d window
            ApplicationHelper.Instance.MainForm.ActiveControl = null;
            return base.OnLeftButtonDown(pt);
        }

        /// <summary>
        /// Applies the image, background and state colours again, so a change of the effect's
        /// textures or of the colour scheme shows; a button with no image yet has nothing to apply.
        /// </summary>
        public void Refresh()
        {
            if (this.image != null)
            {
                UpdateImage();
            }
        }
    }
}

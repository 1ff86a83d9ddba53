/*
 * Builds a dropdown color picker item whose face shows the current color or material swatch and
 * whose popup offers, top to bottom, buttons that remove color overrides, face and edge target
 * radio items, twelve hue buttons, a grid of basic colors read pixel by pixel from a bitmap, eight
 * opacity swatches, the picker's custom colors, and randomize and "more colors" buttons. The
 * constructor builds all sub-items once. PopupOpen then refreshes visibility, custom colors,
 * opacity swatches and override swatches from state the caller set beforehand, and PopupClose
 * tears down hover previews and applies a changed opacity. A pick closes the popup stored in
 * expanded and goes to a parent LayerListItem when there is one, to a callback, or otherwise to
 * ApplicationForm commands. Hover previews are coordinated through static fields and a 500 ms
 * timer that every instance shares.
 */
namespace OblaLio
{
  using System;
  using System.Collections.Generic;
  using System.Drawing;
  using DevComponents.DotNetBar;
  using OblaLio.Properties;
  using OblaLio.UserInterface;
  using System.Drawing.Drawing2D;
  using System.Windows.Forms;
  using System.Linq;
  using OblaLio.UICommands;
  using System.ComponentModel;

  [OblaLio.UserInterface.SafeForDPIScaling]
  [OblaLio.UserInterface.Display2dRenderFix]
  internal partial class ColorButton : ColorButtonBase
  {
    private static int idCount = 0;

    /// <summary>
    /// Shared by every instance. The button arrays are rebuilt whenever an instance initializes,
    /// while the image arrays are created by the first instance and reused afterwards. They hold
    /// two images per swatch: the normal image at index 2*i and the hover image at 2*i+1.
    /// </summary>
    private static ButtonItem[] basicColorButtons;
    private static ButtonItem[] opacityButtons;
    private static Image[] opacityImages;
    private static Image[] basicColorImages;
    /// <summary>
    /// Pairs of normal and hover images for the picker's custom colors, laid out like the arrays
    /// above. UpdateCustomColorImages rebuilds the list, and it stays null when no custom color
    /// qualifies, which hides the custom section.
    /// </summary>
    private static List<Image> customColorImages;
    /// <summary>
    /// Created lazily from EmptyImage by ChangeTopColor(Color, bool) and reused afterwards as the
    /// face image for every non-empty color.
    /// </summary>
    private Image buttonImage = null;

    /// <summary>
    /// True only while an open popup has a non-empty selection to preview. PopupOpen sets it,
    /// PopupClose clears it, and every hover handler checks it before sending a preview.
    /// </summary>
    internal static bool tryColorPreview = false;

    /// <summary>
    /// Design window and selection captured at popup open, and passed to every color and opacity
    /// preview while the popup stays open.
    /// </summary>
    internal static IHostWindow activeWindow = null;

    internal static ICollection<IEvaluation> evalsToColorPreview = null;

    /// <summary>
    /// Set when the pointer leaves the button itself and cleared on close. The button's own hover
    /// previews only when this flag and tryColorPreview are both set.
    /// </summary>
    internal static bool tryColorButtonPreview = false;
    /// <summary>
    /// Item whose preview is currently shown, or null when none is. Hover handlers compare against
    /// it by reference, so repeated hover events on the same item do not resend the preview.
    /// </summary>
    internal static ButtonItem colorPreviewButtonItem = null;
    /// <summary>
    /// Created lazily by the first hover handler that runs, with a 500 ms interval. MouseLeave
    /// starts it, MouseMove restarts it while it runs, hover stops it, and its tick clears the
    /// preview. Moving from one swatch to the next within the interval therefore swaps previews
    /// without clearing in between.
    /// </summary>
    internal static System.Windows.Forms.Timer clearColorPreviewTimer = null;

    /// <summary>
    /// The popup passed as sender to PopupOpen. Pick handlers act only while it is non-null; they
    /// set its ignoreChange and close it.
    /// </summary>
    internal ColorButtonBase expanded = null;

    internal ButtonItem removeColorOverrideButton;
    internal ButtonItem removeBodyColorOverrideButton;
    internal ButtonItem removeBodyFaceColorOverrideButton;
    internal ButtonItem removeBodyEdgeColorOverrideButton;
    internal ItemContainer targetEdgeBodyContainer;
    internal CheckBoxItem targetEdgeCheckBoxItem;
    internal CheckBoxItem targetBodyOverEdgeCheckBoxItem;
    internal ItemContainer targetFaceBodyContainer;
    internal CheckBoxItem targetFaceCheckBoxItem;
    internal CheckBoxItem targetBodyOverFaceCheckBoxItem;
    internal LabelItem overriddenColorLabelItem;
    internal LabelItem targetLabelItem;
    internal LabelItem defaultColorsLabelItem;
    internal LabelItem basicColorsLabelItem;
    internal LabelItem customColorsLabelItem;
    internal LabelItem opacityLabelItem;
    internal ButtonItem colorRedButton;
    internal ButtonItem colorOrangeButton;
    internal ButtonItem colorYellowButton;
    internal ButtonItem colorOliveButton;
    internal ButtonItem colorGreenButton;
    internal ButtonItem colorTealButton;
    internal ButtonItem colorCyanButton;
    internal ButtonItem colorAzureButton;
    internal ButtonItem colorBlueButton;
    internal ButtonItem colorVioletButton;
    internal ButtonItem colorMagentaButton;
    internal ButtonItem colorRoseButton;
    internal ButtonItem moreColorsButton;
    internal ButtonItem randomizeColorsButton;
    internal ItemContainer overriddenColorContainer;
    internal ItemContainer targetContainer;
    internal ItemContainer defaultColorContainer;
    internal ItemContainer basicColorContainer;
    internal ItemContainer customColorContainer;
    internal ItemContainer alphaContainer;
    /// <summary>
    /// Drawn on during PopupOpen and then assigned as the image of every button bound to the
    /// override-removal commands.
    /// </summary>
    static Image objectOriginalColorImage = Properties.ImageResources.ColorEmptyButton16;
    static Image parentOriginalColorImage = Properties.ImageResources.ColorEmptyButton16;
    /// <summary>
    /// Flags set through properties and ShowTarget before the popup opens, and read only in
    /// PopupOpen to decide which sections and buttons are visible.
    /// </summary>
    private bool showRemoveOverride = false;
    private bool showRemoveFaceOverride = false;
    private bool showRemoveEdgeOverride = false;
    private bool showtargetFace = false;
    private bool showtargetEdge = false;
    /// <summary>
    /// Alpha from 0 to 255, or negative when no opacity is set. Every use checks for a value of at
    /// least 0 before applying it as alpha.
    /// </summary>
    public int CurrentOpacity;
    /// <summary>
    /// Snapshot of CurrentOpacity taken at popup open. PopupClose and OpacityButton_Click apply the
    /// opacity only when the two values differ.
    /// </summary>
    public int InitialOpacity;

    /// <summary>
    /// Empty means the face shows no color, either because nothing is set or because a material
    /// image is drawn instead.
    /// </summary>
    internal Color CurrentColor;
		private IColorMaterial currentColorMaterial;
		/// <summary>
		/// Because of the setter below, the getter can return null right after a non-null material
		/// was assigned. colorPickedCustom then falls back to -1 channels when CurrentColor is also
		/// empty.
		/// </summary>
		public IColorMaterial CurrentColorMaterial
		{
			get { return currentColorMaterial; }
			set
			{
				currentColorMaterial = value;
        //I do not have a mechanism to apply here Hypershots...so I will treat it as a regular 
        //color button by cleaning the reference to that material...so a null value would be as using that button
        if (currentColorMaterial is IKeyShotMaterial)
        {
          currentColorMaterial = null;
        }
      }
		}
    /// <summary>
    /// Overlay flag of the last ChangeTopColor(Color, bool) call, compared so that an identical
    /// call skips the redraw.
    /// </summary>
    private bool addOverlayImage;
    private ButtonSize buttonSize;
    /// <summary>
    /// Material last drawn on the face by ChangeTopColor(IColorMaterial). It is compared by
    /// reference to skip repeated calls, and while it is non-null the next color call always
    /// redraws.
    /// </summary>
    private IColorMaterial colorMaterial = null;
    /// <summary>
    /// Override state of the current selection, supplied by the caller. PopupOpen reads these
    /// values only to paint the swatches of the override-removal buttons.
    /// </summary>
    private Color originalColor;
    private bool parentOverride;
    private bool objectOverride;
    private Color? parentColor;
    private Color? faceParentColor;
    private IColorMaterial faceParentColorMaterial;
    private IColorMaterial originalColorMaterial;

    /// <summary>
    /// Image padding, in both directions, of every basic, custom and opacity swatch button.
    /// </summary>
    static int padd = 4;

    public enum ButtonSize
    {
      Small,
      Large,
    }

    /// <summary>
    /// Large button with every section shown and no callback.
    /// </summary>
    public ColorButton()
      : this(ButtonSize.Large, true, true, true, true, true, null)
    { }

    public ColorButton(bool showDefaultColors, bool showAlpha, bool showRandomize, bool showMore, bool showTextureTab, ColorPickedCallBack colorPickedCallBack)
      : this(ButtonSize.Large, showDefaultColors, showAlpha, showRandomize, showMore, showTextureTab, colorPickedCallBack)
    { }

    /// <summary>
    /// A button of the given size whose popup shows the chosen sections; a picked color goes to
    /// the callback when one is given.
    /// </summary>
    public ColorButton(ButtonSize buttonSize, bool showDefaultColors, bool showAlpha, bool showRandomize, bool showMore, bool showTextureTab, ColorPickedCallBack colorPickedCallBack)
    {
      // These settings must be stored before InitializeSubItems runs, because it reads the show
      // flags while deciding which containers are visible or added.
      this.buttonSize = buttonSize;
      this.showDefaultColors = showDefaultColors;
      this.showAlpha = showAlpha;
      this.showRandomize = showRandomize;
      this.showMore = showMore;
      this.showTextureTab = showTextureTab;
      this.colorPickedCallBack = colorPickedCallBack;
      InitializeSubItems();
      // The popup handlers are attached only here. The stub and copy constructors therefore never
      // run the PopupOpen and PopupClose logic.
      PopupOpen += new DotNetBarManager.PopupOpenEventHandler(ColorButton_PopupOpen);
      PopupClose += new EventHandler(ColorButton_PopupClose);
    }

    /// <summary>
    /// Builds the sub-items without storing a size, flags or a callback, and without attaching
    /// popup handlers. buttonSize keeps its default, the first enum member, Small.
    /// </summary>
    public ColorButton(bool stub)
    {
      InitializeSubItems();
    }

    /// <summary>
    /// Copies through the base class only. No sub-items are built and no handlers are attached
    /// here.
    /// </summary>
    protected ColorButton(ColorButton other)
      : base(other)
    { }

    /// <summary>
    /// A running timer means a clear is pending. Restarting it keeps the preview alive for as long
    /// as the pointer keeps moving.
    /// </summary>
    private void ColorButton_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      if (colorPreviewButtonItem != null)
      {
        if (clearColorPreviewTimer.Enabled == true)
        {
          clearColorPreviewTimer.Stop();
          clearColorPreviewTimer.Start();
        }
      }
    }

    /// <summary>
    /// The button's own hover replaces any sub-item preview with one that has no color and
    /// SameAsLayer targets. It only does so after the pointer has left the button once since the
    /// popup opened.
    /// </summary>
    private void ColorButton_MouseHover(object sender, System.EventArgs e)
    {
      if (tryColorPreview && tryColorButtonPreview == true)
      {
        ButtonItem senderButtonItem = sender as ButtonItem;
        if (senderButtonItem != null)
        {

          // The first hover from any instance creates the shared timer. Later hovers stop it so
          // the pending clear does not wipe the preview that is about to be set.
          if (clearColorPreviewTimer == null)
          {
            clearColorPreviewTimer = new System.Windows.Forms.Timer();
            clearColorPreviewTimer.Interval = 500;
            clearColorPreviewTimer.Tick += new EventHandler(ClearColorPreviewTimer_Tick);
          }
          else
          {
            clearColorPreviewTimer.Stop();
          }

          if (!ReferenceEquals(colorPreviewButtonItem, senderButtonItem))
          {
            GraphicsSceneContext.SetColorPreview(evalsToColorPreview, activeWindow, null, false, FaceColorTarget.SameAsLayer, EdgeColorTarget.SameAsLayer, false);
            colorPreviewButtonItem = senderButtonItem;
          }
        }
      }
    }

    /// <summary>
    /// Schedules the preview clear and enables previews for the button itself from now on.
    /// </summary>
    private void ColorButton_MouseLeave(object sender, System.EventArgs e)
    {
      if (colorPreviewButtonItem != null)
      {
        clearColorPreviewTimer.Start();
      }
      tryColorButtonPreview = true;

    }

    protected override void Dispose(bool disposing)
    {
      base.Dispose(disposing);
    }

    public override BaseItem Copy()
    {
      return new ColorButton(this);
    }

    /// <summary>
    /// The 16-pixel empty image for Small buttons, and the 32-pixel one otherwise.
    /// </summary>
    private Image EmptyImage
    {
      get
      {
        switch (buttonSize)
        {
          case ButtonSize.Small:
            return Properties.ImageResources.ColorEmptyButton16;
          case ButtonSize.Large:
            return Properties.ImageResources.ColorEmptyButton32;
          default:
            return Properties.ImageResources.ColorEmptyButton32;
        }
      }
    }

    /// <summary>
    /// Layer overlay sized like EmptyImage: the small variant for Small, the large one otherwise.
    /// </summary>
    private Image OverlayImage
    {
      get
      {
        switch (buttonSize)
        {
          case ButtonSize.Small:
            return Properties.ImageResources.LayerOverlay16;
          case ButtonSize.Large:
            return Properties.ImageResources.LayerOverlay;
          default:
            return Properties.ImageResources.LayerOverlay;
        }
      }
    }

    /// <summary>
    /// Binds a shared UI command to the item. The image overload fills the command image only when
    /// it has none, so an image already assigned to the shared command is kept.
    /// </summary>
    private void UpdateCommand(string commandName, CheckBoxItem button)
    {
        UICommand command = UICommandManager.Instance.GetUICommand(commandName);
        UICommandManager.Instance.SetUICommand(button, command);
    }
    private void UpdateCommand(string commandName, ButtonItem button, Image image)
    {
        UICommand command = UICommandManager.Instance.GetUICommand(commandName);
        if (command.Image == null)
            command.Image = image;
        UICommandManager.Instance.SetUICommand(button, command);
    }

    private void ColorButton_PopupOpen(object sender, PopupOpenEventArgs e)
    {
      // Previews are enabled only when the option is on, the active window is a DesignWindow and
      // its selection is not empty. The three mouse handlers attached here are removed in
      // PopupClose under the same tryColorPreview check.
      if (IncubatorOptions.ColorPreview)
      {
        DesignWindow dw = InteractionWindow.ActiveWindow as DesignWindow;
        if (dw != null)
        {
          if (dw.RootContext.Selection.Count > 0)
          {
            tryColorPreview = true;
            activeWindow = dw;
            evalsToColorPreview = dw.RootContext.Selection;
            MouseMove += new System.Windows.Forms.MouseEventHandler(ColorButton_MouseMove);
            MouseHover += new System.EventHandler(ColorButton_MouseHover);
            MouseLeave += new System.EventHandler(ColorButton_MouseLeave);
          }
        }
      }

      overriddenColorContainer.Visible = showRemoveOverride || showRemoveFaceOverride || showRemoveEdgeOverride;
      // The target section appears when either target flag is set, and inside it only the radio
      // pair for that flag is visible.
      if (showtargetEdge || showtargetFace)
      {
        targetEdgeBodyContainer.Visible = showtargetEdge;
        targetFaceBodyContainer.Visible = showtargetFace;
        targetContainer.Visible = true;
      }
      else
      {
        targetContainer.Visible = false;
      }
      ColorButtonBase popup = sender as ColorButtonBase;
      expanded = popup;
      // The popup's own custom color container is found by name and refilled from the cached
      // images. PopupClose empties it again.
      UpdateCustomColorContainer(popup.SubItems[customColorContainer.Name] as ItemContainer);
      // Cleared so that closing applies a changed opacity unless a pick handler sets the flag
      // again first.
      popup.ignoreChange = false;

      // Snapshot compared on close. For example, opening at 255 and clicking the 102 swatch leaves
      // the values unequal, so 102 is applied.
      InitialOpacity = CurrentOpacity;
      UpdateOpacityButtons();

      // When the object override button is shown, the object's original material, or failing that
      // its original color, is painted into a fresh empty swatch, which then goes on every button
      // bound to ColorSameAsLayer.
      if (showRemoveOverride)
      {
        objectOriginalColorImage = Properties.ImageResources.ColorEmptyButton16;
        if (objectOverride)
        {
          var currentColorMaterial = this.originalColorMaterial;
          
          var colorOk = currentColorMaterial != null;
          if (colorOk)
          {
            // The material image is requested 4 pixels narrower than the swatch and drawn at (2,2)
            // over white, so it sits inside a 2-pixel margin; a 16-pixel swatch gets a 12-pixel
            // image.
            if (ColorMaterials.TryGetHyperShotMaterialImage(currentColorMaterial,
              objectOriginalColorImage.Width - 4, out Image image))
            {
              using (Graphics g = Graphics.FromImage(objectOriginalColorImage))
              {
                g.SmoothingMode = SmoothingMode.HighQuality;
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;

                Rectangle imageRectangle = new Rectangle(2, 2, image.Width, image.Height);

                //fill in the background of hypershot material imagewhich support transparency

                using (SolidBrush brush = new SolidBrush(Color.White))
                {
                  g.FillRectangle(brush, imageRectangle);
                }

                g.DrawImage(image, imageRectangle, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel);
              }
            } else
            {
              //unsuccessful extracting a hypershot image for the material, use the base color
              currentColorMaterial = null;
            }
          }

          // Reached with no material or after the material image failed. An empty OriginalColor
          // leaves the swatch blank.
          if (currentColorMaterial == null)
          {
            Color originalColorLocal = OriginalColor;
            if (originalColorLocal != Color.Empty)
            {
              using (Graphics g = Graphics.FromImage(objectOriginalColorImage))
              {
                using (SolidBrush brush = new SolidBrush(originalColorLocal))
                {
                  g.FillRectangle(brush, 2, 2, objectOriginalColorImage.Width - 4, objectOriginalColorImage.Height - 4);
                }
              }
            }
          }
        }
        foreach (BaseItem item in UICommandManager.Instance.GetUICommand("ColorSameAsLayer").Components)
        {
          ButtonItem buttonItem = item as ButtonItem;
          if (buttonItem != null)
            buttonItem.Image = objectOriginalColorImage;
        }

        // With a parent override, the parent color is painted on every ColorRemoveBodyOverride
        // button, and the same-as-layer button shows only when the object is also overridden.
        // Without one, only the same-as-layer button is visible.
        if (parentOverride)
        {
          parentOriginalColorImage = Properties.ImageResources.ColorEmptyButton16;
          using (Graphics g = Graphics.FromImage(parentOriginalColorImage))
          {
            using (SolidBrush brush = new SolidBrush(this.ParentColor.Value))
            {
              g.FillRectangle(brush, 2, 2, parentOriginalColorImage.Width - 4, parentOriginalColorImage.Height - 4);
            }
          }
          foreach (BaseItem item in UICommandManager.Instance.GetUICommand("ColorRemoveBodyOverride").Components)
          {
            ButtonItem buttonItem = item as ButtonItem;
            if (buttonItem != null)
              buttonItem.Image = parentOriginalColorImage;
          }
          removeColorOverrideButton.Visible = objectOverride;
          removeBodyColorOverrideButton.Visible = true;
        }
        else
        {
          removeBodyColorOverrideButton.Visible = false;
          removeColorOverrideButton.Visible = true;
        }
      }
      else
      {
        removeBodyColorOverrideButton.Visible = false;
        removeColorOverrideButton.Visible = false;
      }
      // The face swatch uses the face parent material when it has one and its image can be
      // obtained, and otherwise the face parent color. When the material image fails, the color is
      // not tried and the swatch stays blank.
      if (showRemoveFaceOverride)
      {
        parentOriginalColorImage = Properties.ImageResources.ColorEmptyButton16;
        if (this.faceParentColorMaterial != null)
        {
          if (ColorMaterials.TryGetHyperShotMaterialImage(this.faceParentColorMaterial,
            parentOriginalColorImage.Width - 4, out Image image))
          {
            using (Graphics g = Graphics.FromImage(parentOriginalColorImage))
            {
              g.SmoothingMode = SmoothingMode.HighQuality;
              g.InterpolationMode = InterpolationMode.HighQualityBicubic;

              Rectangle imageRectangle = new Rectangle(2, 2, image.Width, image.Height);

              //fill in the background of hypershot material imagewhich support transparency

              using (SolidBrush brush = new SolidBrush(Color.White))
              {
                g.FillRectangle(brush, imageRectangle);
              }

              g.DrawImage(image, imageRectangle, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel);
            }
          }
        }
        else if (this.faceParentColor != null)
        {
          using (Graphics g = Graphics.FromImage(parentOriginalColorImage))
          {
            using (SolidBrush brush = new SolidBrush(this.FaceParentColor.Value))
            {
              g.FillRectangle(brush, 2, 2, parentOriginalColorImage.Width - 4, parentOriginalColorImage.Height - 4);
            }
          }
        }
      }
      // Hands the face swatch just drawn to every button bound to ColorRemoveFaceOverride.
      if (showRemoveFaceOverride)
      {
        foreach (BaseItem item in UICommandManager.Instance.GetUICommand("ColorRemoveFaceOverride").Components)
        {
          ButtonItem buttonItem = item as ButtonItem;
          if (buttonItem != null)
            buttonItem.Image = parentOriginalColorImage;
        }
        removeBodyFaceColorOverrideButton.Visible = true;
      }
      else
      {
        removeBodyFaceColorOverrideButton.Visible = false;
      }
      if (showRemoveEdgeOverride)
      {
        parentOriginalColorImage = Properties.ImageResources.ColorEmptyButton16;
        if (this.faceParentColor != null)
        {
          using (Graphics g = Graphics.FromImage(parentOriginalColorImage))
          {
            using (SolidBrush brush = new SolidBrush(this.FaceParentColor.Value))
            {
              g.FillRectangle(brush, 2, 2, parentOriginalColorImage.Width - 4, parentOriginalColorImage.Height - 4);
            }
          }
        }
      }
      // Hands the current parentOriginalColorImage to every button bound to
      // ColorRemoveEdgeOverride.
      if (showRemoveEdgeOverride)
      {
        foreach (BaseItem item in UICommandManager.Instance.GetUICommand("ColorRemoveEdgeOverride").Components)
        {
          ButtonItem buttonItem = item as ButtonItem;
          if (buttonItem != null)
            buttonItem.Image = parentOriginalColorImage;
        }
        removeBodyEdgeColorOverrideButton.Visible = true;
      }
      else
      {
        removeBodyEdgeColorOverrideButton.Visible = false;
      }
    }

    /// <summary>
    /// Closing undoes the preview state when previewing was active: it detaches the hover handlers,
    /// stops the timer, clears the scene preview and resets the shared flags, so the next popup
    /// starts clean.
    /// </summary>
    private void ColorButton_PopupClose(object sender, EventArgs e)
    {

      if (tryColorPreview)
      {
        MouseMove -= new System.Windows.Forms.MouseEventHandler(ColorButton_MouseMove);
        MouseHover -= new System.EventHandler(ColorButton_MouseHover);
        MouseLeave -= new System.EventHandler(ColorButton_MouseLeave);

        colorPreviewButtonItem = null;

        if (clearColorPreviewTimer != null)
        {
          clearColorPreviewTimer.Stop();
        }

        GraphicsSceneContext.ClearColorPreview();

        activeWindow = null;
        tryColorButtonPreview = false;

        tryColorPreview = false;
      }

      // Custom color buttons exist only while the popup is open and are rebuilt on each open.
      ColorButtonBase colorButton = sender as ColorButtonBase;
      ItemContainer container = colorButton.SubItems[customColorContainer.Name] as ItemContainer;
      if (container != null)
        container.SubItems.Clear();

      // Applies opacity only when no pick or Escape set ignoreChange, the value changed, it is a
      // real alpha and no undo or redo is rolling. For example, Initial 255 and Current 153
      // applies 153, while a hue pick sets ignoreChange and skips this step.
      if (!colorButton.ignoreChange && CurrentOpacity != InitialOpacity && CurrentOpacity >= 0 && !UndoManagerBase.Instance.IsRolling)
      {
        Application.Instance.ApplicationForm.ExecuteOpacityPicked(expanded, new OpacityPickedEventArgs(CurrentOpacity));
        CoreCommandContainer.UpdateFillStyleCommands(InteractionWindow.ActiveWindow.RootContext);
      }
    }

    /// <summary>
    /// Builds every section in a fixed order. The labels must exist before
    /// InitializeBasicColorButtons and InitializeOpacityButtons run, because those add
    /// basicColorsLabelItem and opacityLabelItem into their containers.
    /// </summary>
    private void InitializeSubItems()
    {
      randomizeColorsButton = CreateButton("randomizeColorsButtonItem", 0, 0);
      randomizeColorsButton.Tag = UICommandFormatAttributes.NoKeyTipsValidation; 
      randomizeColorsButton.BeginGroup = true;
      UpdateCommand("RandomizeColors", randomizeColorsButton, Properties.ImageResources.ColorWheel16);

      moreColorsButton = CreateButton("moreColorsButtonItem", 0, 0);
      moreColorsButton.Tag = UICommandFormatAttributes.NoKeyTipsValidation; 
      moreColorsButton.BeginGroup = true;
      moreColorsButton.Click += new EventHandler(colorPickedCustom);
      UpdateCommand("ColorCustom", moreColorsButton, Properties.ImageResources.ColorWheel16);

      removeColorOverrideButton = CreateButton("colorSameAsLayerButtonItem", 0, 0);
      removeColorOverrideButton.Click += new EventHandler(OnRemoveColorOverrideButtonClick);
      removeColorOverrideButton.MouseMove += new System.Windows.Forms.MouseEventHandler(ColorSubButton_MouseMove);
      removeColorOverrideButton.MouseHover += new System.EventHandler(ColorSubButton_MouseHover);
      removeColorOverrideButton.MouseLeave += new System.EventHandler(ColorSubButton_MouseLeave);
      UpdateCommand("ColorSameAsLayer", removeColorOverrideButton, Properties.ImageResources.ColorEmptyButton16);

      removeBodyColorOverrideButton = CreateButton("removeBodyColorOverrideButtonItem", 0, 0);
      removeBodyColorOverrideButton.Click += new EventHandler(OnRemoveBodyColorOverrideButtonClick);
      removeBodyColorOverrideButton.MouseMove += new System.Windows.Forms.MouseEventHandler(ColorSubButton_MouseMove);
      removeBodyColorOverrideButton.MouseHover += new System.EventHandler(RemoveBodyColorSubButton_MouseHover);
      removeBodyColorOverrideButton.MouseLeave += new System.EventHandler(ColorSubButton_MouseLeave);
      UpdateCommand("ColorRemoveBodyOverride", removeBodyColorOverrideButton, Properties.ImageResources.ColorEmptyButton16);

      removeBodyFaceColorOverrideButton = CreateButton("removeFaceOverrideButtonItem", 0, 0);
      removeBodyFaceColorOverrideButton.Click += new EventHandler(colorRemoveColorFaceOverride);
      removeBodyFaceColorOverrideButton.MouseMove += new System.Windows.Forms.MouseEventHandler(RemoveFaceColorSubButton_MouseMove);
      removeBodyFaceColorOverrideButton.MouseHover += new System.EventHandler(ColorSubButton_MouseHover);
      removeBodyFaceColorOverrideButton.MouseLeave += new System.EventHandler(ColorSubButton_MouseLeave);
      UpdateCommand("ColorRemoveFaceOverride", removeBodyFaceColorOverrideButton, Properties.ImageResources.ColorEmptyButton16);

      removeBodyEdgeColorOverrideButton = CreateButton("removeEdgeOverrideButtonItem", 0, 0);
      removeBodyEdgeColorOverrideButton.Click += new EventHandler(colorRemoveColorEdgeOverride);
      removeBodyEdgeColorOverrideButton.MouseMove += new System.Windows.Forms.MouseEventHandler(ColorSubButton_MouseMove);
      removeBodyEdgeColorOverrideButton.MouseHover += new System.EventHandler(ColorSubButton_MouseHover);
      removeBodyEdgeColorOverrideButton.MouseLeave += new System.EventHandler(ColorSubButton_MouseLeave);
      UpdateCommand("ColorRemoveEdgeOverride", removeBodyEdgeColorOverrideButton, Properties.ImageResources.ColorEmptyButton16);

      // Each radio item's checked state is taken from the session's current face or edge target
      // before the command is bound.
      UICommand command = UICommandManager.Instance.GetUICommand("ColorTargetEdge");
      command.Checked = Session.EdgeColorTarget == EdgeColorTarget.Edge;
      targetEdgeCheckBoxItem = CreateCheckBox("targetEdgeCheckBoxItem");
      UICommandManager.Instance.SetUICommand(targetEdgeCheckBoxItem, command);

      command = UICommandManager.Instance.GetUICommand("ColorTargetBodyOverEdge");
      command.Checked = Session.EdgeColorTarget == EdgeColorTarget.BodyOverEdge;
      targetBodyOverEdgeCheckBoxItem = CreateCheckBox("targetBodyOverEdgeCheckBoxItem");
      UICommandManager.Instance.SetUICommand(targetBodyOverEdgeCheckBoxItem, command);

      targetEdgeBodyContainer = new ItemContainer();
      targetEdgeBodyContainer.ItemSpacing = 0;
      targetEdgeBodyContainer.LayoutOrientation = eOrientation.Horizontal;
      targetEdgeBodyContainer.Name = "targetEdgeBodyContainer";
      targetEdgeBodyContainer.SubItems.AddRange(
        new BaseItem[] {
                    targetEdgeCheckBoxItem,
                    targetBodyOverEdgeCheckBoxItem});
      targetEdgeBodyContainer.Visible = false;

      command = UICommandManager.Instance.GetUICommand("ColorTargetFace");
      command.Checked = Session.FaceColorTarget == FaceColorTarget.Face;
      targetFaceCheckBoxItem = CreateCheckBox("targetFaceCheckBoxItem");
      UICommandManager.Instance.SetUICommand(targetFaceCheckBoxItem, command);

      command = UICommandManager.Instance.GetUICommand("ColorTargetBodyOverFace");
      command.Checked = Session.FaceColorTarget == FaceColorTarget.BodyOverFace;
      targetBodyOverFaceCheckBoxItem = CreateCheckBox("targetBodyOverFaceCheckBoxItem");
      UICommandManager.Instance.SetUICommand(targetBodyOverFaceCheckBoxItem, command);

      targetFaceBodyContainer = new ItemContainer();
      targetFaceBodyContainer.ItemSpacing = 0;
      targetFaceBodyContainer.LayoutOrientation = eOrientation.Horizontal;
      targetFaceBodyContainer.Name = "targetFaceBodyContainer";
      targetFaceBodyContainer.SubItems.AddRange(
        new BaseItem[] {
                    targetFaceCheckBoxItem,
                    targetBodyOverFaceCheckBoxItem});
      targetFaceBodyContainer.Visible = false;

      // Hue buttons get a fixed 75-pixel width, and a height equal to the swatch template's height
      // plus the button's vertical image padding.
      int width = 75;
      int height = Properties.ImageResources.CustomColorButton.Height;


      colorRedButton = CreateColorButton("colorRedButtonItem", "ColorRed", width, height, LayerHue.Red);
      colorRedButton.Click += new EventHandler(colorPickedRed);


      colorOrangeButton = CreateColorButton("colorOrangeButtonItem", "ColorOrange", width, height, LayerHue.Orange);
      colorOrangeButton.Click += new EventHandler(colorPickedOrange);

      colorYellowButton = CreateColorButton("colorYellowButtonItem", "ColorYellow", width, height, LayerHue.Yellow);
      colorYellowButton.Click += new EventHandler(colorPickedYellow);

      colorOliveButton = CreateColorButton("colorOliveButtonItem", "ColorOlive", width, height, LayerHue.YellowGreen);
      colorOliveButton.Click += new EventHandler(colorPickedOlive);

      colorGreenButton = CreateColorButton("colorGreenButtonItem", "ColorGreen", width, height, LayerHue.Green);
      colorGreenButton.Click += new EventHandler(colorPickedGreen);

      colorTealButton = CreateColorButton("colorTealButtonItem", "ColorTeal", width, height, LayerHue.GreenCyan);
      colorTealButton.Click += new EventHandler(colorPickedTeal);

      colorCyanButton = CreateColorButton("colorCyanButtonItem", "ColorCyan", width, height, LayerHue.Cyan);
      colorCyanButton.Click += new EventHandler(colorPickedCyan);

      colorAzureButton = CreateColorButton("colorAzureButtonItem", "ColorAzure", width, height, LayerHue.CyanBlue);
      colorAzureButton.Click += new EventHandler(colorPickedAzure);

      colorBlueButton = CreateColorButton("colorBlueButtonItem", "ColorBlue", width, height, LayerHue.Blue);
      colorBlueButton.Click += new EventHandler(colorPickedBlue);

      colorVioletButton = CreateColorButton("colorVioletButtonItem", "ColorViolet", width, height, LayerHue.BlueMagenta);
      colorVioletButton.Click += new EventHandler(colorPickedViolet);

      colorMagentaButton = CreateColorButton("colorMagentaButtonItem", "ColorMagenta", width, height, LayerHue.Magenta);
      colorMagentaButton.Click += new EventHandler(colorPickedMagenta);

      colorRoseButton = CreateColorButton("colorRoseButtonItem", "ColorRose", width, height, LayerHue.MagentaRed);
      colorRoseButton.Click += new EventHandler(colorPickedRose);

      overriddenColorLabelItem = CreateLabel("overriddenColorLabelItem", Resources.ColorButtonColorOverride);
      targetLabelItem = CreateLabel("targetLabelItem", Resources.ColorButtonTarget);
      defaultColorsLabelItem = CreateLabel("defaultColorsLabelItem", Resources.ColorButtonDefaultColors);
      // The default colors heading goes through the OEM rename and then the product name
      // adjustment.
      defaultColorsLabelItem.Text = License.Instance.RenameForOEM(defaultColorsLabelItem.Text);
      defaultColorsLabelItem.Text = OEMConfig.Instance.AdjustProductName(defaultColorsLabelItem.Text, true, false);
      basicColorsLabelItem = CreateLabel("basicColorsLabelItem", Resources.ColorButtonBasicColors);
      customColorsLabelItem = CreateLabel("customColorsLabelItem", Resources.ColorButtonCustomColors);
      opacityLabelItem = CreateLabel("opacityLabelItem", Resources.ColorButtonOpacity);

      overriddenColorContainer = new ItemContainer();
      overriddenColorContainer.Tag = UICommandFormatAttributes.NoKeyTipsValidation;
      overriddenColorContainer.ItemSpacing = 0;
      overriddenColorContainer.LayoutOrientation = eOrientation.Vertical;
      overriddenColorContainer.Name = "overriddenColorContainer";
      overriddenColorContainer.SubItems.AddRange(
        new BaseItem[] {
                    overriddenColorLabelItem,
                    removeColorOverrideButton,
                    removeBodyColorOverrideButton,
                    removeBodyFaceColorOverrideButton,
                    removeBodyEdgeColorOverrideButton});
      overriddenColorContainer.Visible = false;

      ItemContainer targetsContainer = new ItemContainer();
      targetsContainer.ItemSpacing = 5;
      targetsContainer.LayoutOrientation = eOrientation.Horizontal;
      targetsContainer.Name = "targetsContainer";
      targetsContainer.SubItems.AddRange(
        new BaseItem[] {
                    targetEdgeBodyContainer, targetFaceBodyContainer});

      targetContainer = new ItemContainer();
      targetContainer.ItemSpacing = 0;
      targetContainer.LayoutOrientation = eOrientation.Vertical;
      targetContainer.Name = "targetContainer";
      targetContainer.SubItems.AddRange(
        new BaseItem[]{
                    targetLabelItem,
                    targetsContainer});
      targetContainer.Visible = false;

      // A multi-line vertical container with a minimum height of 120 pixels, so the twelve hue
      // buttons wrap into columns.
      ItemContainer colorsContainer = new ItemContainer();
      colorsContainer.Tag = UICommandFormatAttributes.NoKeyTipsValidation;
      colorsContainer.ItemSpacing = 0;
      colorsContainer.MultiLine = true;
      colorsContainer.MinimumSize = new Size(0, 120);
      colorsContainer.LayoutOrientation = eOrientation.Vertical;
      colorsContainer.Name = "defaultColorContainer";

      colorsContainer.SubItems.AddRange(
        new BaseItem[] {
                    colorRedButton,
                    colorOrangeButton,
                    colorYellowButton,
                    colorOliveButton,
                    colorGreenButton,
                    colorTealButton,
                    colorCyanButton,
                    colorAzureButton,
                    colorBlueButton,
                    colorVioletButton,
                    colorMagentaButton,
                    colorRoseButton});

      defaultColorContainer = new ItemContainer();
      defaultColorContainer.Visible = showDefaultColors;
      defaultColorContainer.ItemSpacing = 0;
      defaultColorContainer.LayoutOrientation = eOrientation.Vertical;
      defaultColorContainer.Name = "defaultColorContainer";

      defaultColorContainer.SubItems.AddRange(
        new BaseItem[] {
                    defaultColorsLabelItem,
                    colorsContainer});

      // The top-level order is overrides, targets, default colors, basic colors, opacity, custom
      // colors, then the optional randomize and "more colors" buttons.
      SubItems.AddRange(new BaseItem[] { overriddenColorContainer, targetContainer, defaultColorContainer });

      InitializeBasicColorButtons();
      InitializeCustomColorButtons();
      InitializeOpacityButtons();

      SubItems.Add(basicColorContainer);
      SubItems.Add(alphaContainer);
      SubItems.Add(customColorContainer);
      if (showRandomize)
        SubItems.Add(randomizeColorsButton);
      if (showMore)
        SubItems.Add(moreColorsButton);

      // Label width is the DPI-descaled popup width minus 2, so the section headings span the
      // popup.
      width = DevComponents.DotNetBar.Dpi.DescaleWidth(PopupSize.Width) - 2;
      overriddenColorLabelItem.Width = width;
      targetLabelItem.Width = width;
      defaultColorsLabelItem.Width = width;
      basicColorsLabelItem.Width = width;
      customColorsLabelItem.Width = width;
      opacityLabelItem.Width = width;

      // In the minimal style, headings and radio items use the minimal text and background colors
      // with no border, and hue buttons get minimal normal and hot text colors.
      if (MinimalHelper.Instance.IsMinimalSr)
      {
        overriddenColorLabelItem.ForeColor
          = defaultColorsLabelItem.ForeColor
          = basicColorsLabelItem.ForeColor
          = opacityLabelItem.ForeColor
          = customColorsLabelItem.ForeColor
          = targetLabelItem.ForeColor
          = targetEdgeCheckBoxItem.TextColor
          = targetFaceCheckBoxItem.TextColor
          = targetBodyOverEdgeCheckBoxItem.TextColor = targetBodyOverFaceCheckBoxItem.TextColor = MinimalColors.LayersColorControlText;

        overriddenColorLabelItem.BackColor
          = defaultColorsLabelItem.BackColor
          = basicColorsLabelItem.BackColor
          = opacityLabelItem.BackColor
          = customColorsLabelItem.BackColor
          = targetLabelItem.BackColor
          = MinimalColors.LayersColorControlBg;

        overriddenColorLabelItem.BorderType
          = defaultColorsLabelItem.BorderType
          = basicColorsLabelItem.BorderType
          = opacityLabelItem.BorderType
          = customColorsLabelItem.BorderType
          = targetLabelItem.BorderType
          = DevComponents.DotNetBar.eBorderType.None;

        foreach (BaseItem item in colorsContainer.SubItems)
        {
          ButtonItem buttonItem = item as ButtonItem;
          if (buttonItem != null)
          {
            buttonItem.ForeColor = MinimalColors.LayersColorControlText;
            buttonItem.HotForeColor = MinimalColors.LayersColorControlHotText;
          }
        }
      }

    }
    /// <summary>
    /// Section heading style: a light background with a single-line bottom border and 10-pixel left
    /// padding. The label does not collapse the popup when clicked.
    /// </summary>
    private static LabelItem CreateLabel(string name, string text)
    {
      return new LabelItem()
      {
        BackColor = Color.FromArgb(221, 231, 238),
        CanCustomize = false,
        AutoCollapseOnClick = false,
        BorderSide = eBorderSide.Bottom,
        BorderType = eBorderType.SingleLine,
        ForeColor = Color.FromArgb(0, 21, 110),
        Name = name,
        Text = text,
        PaddingBottom = 1,
        PaddingLeft = 10,
        PaddingTop = 1,
        SingleLineColor = Color.FromArgb(197, 197, 197)
      };
    }

    /// <summary>
    /// A width of 0 leaves the size automatic. Every caller in this class passes 0.
    /// </summary>
    private ButtonItem CreateButton(string buttonName, int width, int height)
    {
      var button = new ButtonItem();
      if (width > 0)
        button.FixedSize = new Size(width, height + button.ImagePaddingVertical);
      button.AutoCollapseOnClick = false;
      button.ButtonStyle = eButtonStyle.ImageAndText;
      button.ImagePosition = eImagePosition.Left;
      button.Name = buttonName;
      button.CanCustomize = false;
      return button;
    }
    /// <summary>
    /// Tag holds the hue at full saturation and value, passed through ColorHsv.TransformColor.
    /// ColorSubButton_MouseHover previews that Color, and clicking goes through colorPicked, which
    /// applies TransformColor as well. The command image, a muted swatch, is created only when the
    /// shared command has none.
    /// </summary>
    private ButtonItem CreateColorButton(string buttonName, string commandName, int width, int height, LayerHue hue)
    {
      var button = new ButtonItem();
      if (width > 0)
        button.FixedSize = new Size(width, height + button.ImagePaddingVertical);
      button.AutoCollapseOnClick = false;
      button.ButtonStyle = eButtonStyle.ImageAndText;
      button.ImagePosition = eImagePosition.Left;
      button.Name = buttonName;
      button.CanCustomize = false;

      button.Tag = ColorHsv.TransformColor(new ColorHsv((float)(int)hue, 1.0f, 1.0f));

      button.MouseMove += new System.Windows.Forms.MouseEventHandler(ColorSubButton_MouseMove);
      button.MouseHover += new System.EventHandler(ColorSubButton_MouseHover);
      button.MouseLeave += new System.EventHandler(ColorSubButton_MouseLeave);

      UICommand command = UICommandManager.Instance.GetUICommand(commandName);
      if (command.Image == null)
      {
        Image image = GetDefaultColorImage(Properties.ImageResources.CustomColorButton, (int)hue);
        command.Image = image;
      }
      UICommandManager.Instance.SetUICommand(button, command);

      return button;
    }
    /// <summary>
    /// Radio-style check box that keeps the popup open when clicked.
    /// </summary>
    private CheckBoxItem CreateCheckBox(string name)
    {
        return new CheckBoxItem()
        {
            CheckBoxStyle = eCheckBoxStyle.RadioButton,
            AutoCollapseOnClick = false,
            Name = name,
            CanCustomize = false,
            Tag = UICommandFormatAttributes.NoKeyTipsValidation
        };
    }
    /// <summary>
    /// Creates one button per pixel of the BasicColors bitmap, in row-major order with index = row
    /// * width + col. For an 8 by 5 bitmap, the pixel at column 3 in row 1 gets index 11 and uses
    /// images 22 and 23. Each row becomes a horizontal container.
    /// </summary>
    private void InitializeBasicColorButtons()
    {
      Bitmap bitmap = Properties.ImageResources.BasicColors;
      basicColorButtons = new ButtonItem[bitmap.Width * bitmap.Height];
      if (basicColorImages == null)
      {
        basicColorImages = new Image[basicColorButtons.Length * 2];
      }

      ItemContainer[] basicHorizontalColorContainers = new ItemContainer[bitmap.Height];
      ButtonItem[] basicColorSubButtons = new ButtonItem[bitmap.Width];

      int index = 0;

      for (int row = 0; row < bitmap.Height; row++)
      {
        for (int col = 0; col < bitmap.Width; ++col)
        {
          var color = bitmap.GetPixel(col, row);

          ButtonItem innerButton = new ButtonItem();

          // Images are drawn only by the first instance. Later instances reuse the shared bitmaps,
          // so any change to one swatch shows in every basic grid.
          if (basicColorImages[index * 2] == null)
          {
            innerButton.Image = basicColorImages[index * 2] = new Bitmap(Properties.ImageResources.CustomColorButton);
            innerButton.HoverImage = basicColorImages[index * 2 + 1] = new Bitmap(Properties.ImageResources.CustomColorButton);
            GetCustomColorImage(color, innerButton.Image, innerButton.HoverImage);
          }
          else
          {
            innerButton.Image = basicColorImages[index * 2];
            innerButton.HoverImage = basicColorImages[index * 2 + 1];
          }

          innerButton.AutoCollapseOnClick = false;
          innerButton.CanCustomize = false;
          innerButton.HotTrackingStyle = eHotTrackingStyle.Image;
          innerButton.ImagePaddingHorizontal = ColorButton.padd;
          innerButton.ImagePaddingVertical = ColorButton.padd;
          innerButton.Name = string.Format("basicColor{0}ButtonItem", row);
          // The pixel's color is both what a click picks and what hover previews.
          innerButton.Tag = color;
          innerButton.Click += new System.EventHandler(BasicColorButton_Click);
          innerButton.MouseMove += new System.Windows.Forms.MouseEventHandler(ColorSubButton_MouseMove);
          innerButton.MouseHover += new System.EventHandler(ColorSubButton_MouseHover);
          innerButton.MouseLeave += new System.EventHandler(ColorSubButton_MouseLeave);

          basicColorButtons[index] = innerButton;
          basicColorSubButtons[col] = innerButton;

          ++index;
        }

        ItemContainer itemContainer = new ItemContainer();
        itemContainer.ItemSpacing = 0;
        itemContainer.LayoutOrientation = eOrientation.Horizontal;
        itemContainer.Tag = UICommandFormatAttributes.NoKeyTipsValidation;
        itemContainer.Name = string.Format("basicHorisontalColorContainer{0}", row);
        itemContainer.SubItems.AddRange(basicColorSubButtons);

        basicHorizontalColorContainers[row] = itemContainer;
      }

      basicColorContainer = new ItemContainer();
      basicColorContainer.ItemSpacing = 0;
      basicColorContainer.LayoutOrientation = eOrientation.Vertical;
      basicColorContainer.Name = "basicColorContainer";

      basicColorContainer.SubItems.Add(basicColorsLabelItem);
      basicColorContainer.SubItems.AddRange(
        basicHorizontalColorContainers);
    }

    /// <summary>
    /// Only the empty container is created here. Buttons are added at popup open from the images
    /// prepared by UpdateCustomColorImages.
    /// </summary>
    private void InitializeCustomColorButtons()
    {
      customColorContainer = new ItemContainer();
      customColorContainer.ItemSpacing = 0;
      customColorContainer.LayoutOrientation = eOrientation.Vertical;
      customColorContainer.Name = "customColorsContainer";
      UpdateCustomColorImages();
    }

    /// <summary>
    /// Eight fixed levels. Tags hold alpha values from 0 to 255, while names and command names use
    /// the matching percentage, so 102 pairs with 40 and 153 with 60. The images start white and
    /// are redrawn for the current color by UpdateOpacityButtons at popup open.
    /// </summary>
    private void InitializeOpacityButtons()
    {
      if (opacityImages == null)
        opacityImages = new Image[16];

      int[] opacityValues = new int[] { 0, 38, 76, 102, 153, 178, 216, 255 };
      int[] opacityStrings = new int[] { 0, 15, 30, 40, 60, 70, 85, 100 };
      opacityButtons = new ButtonItem[8];
      for (int i = 0; i < 8; i++)
      {
        ButtonItem innerButton = new ButtonItem();
        if (opacityImages[i * 2] == null)
        {
          opacityImages[i * 2] = new Bitmap(Properties.ImageResources.CustomColorButton);
          opacityImages[i * 2 + 1] = new Bitmap(Properties.ImageResources.CustomColorButton);
        }
        innerButton.Image = opacityImages[i * 2];
        innerButton.HoverImage = opacityImages[i * 2 + 1];
        GetCustomColorImage(Color.White, innerButton.Image, innerButton.HoverImage);
        innerButton.AutoCollapseOnClick = false;
        innerButton.CanCustomize = false;
        innerButton.HotTrackingStyle = eHotTrackingStyle.Image;
        innerButton.ImagePaddingHorizontal = ColorButton.padd;
        innerButton.ImagePaddingVertical = ColorButton.padd;
        innerButton.Name = string.Format("opacity{0}ButtonItem", opacityStrings[i]);
        innerButton.Tag = opacityValues[i];
        innerButton.Click += new System.EventHandler(OpacityButton_Click);
        innerButton.MouseMove += new System.Windows.Forms.MouseEventHandler(ColorSubButton_MouseMove);
        innerButton.MouseHover += new System.EventHandler(OpacitySubButton_MouseHover);
        innerButton.MouseLeave += new System.EventHandler(ColorSubButton_MouseLeave);
        opacityButtons[i] = innerButton;
        string innerCommandName = string.Format("ColorOpaque{0}", opacityStrings[i]);
        UICommand command = UICommandManager.Instance.GetUICommand(innerCommandName);
        // The command image points to the same shared bitmap, so redraws in UpdateOpacityButtons
        // also show on other items bound to that command.
        command.Image = opacityImages[i * 2];
        UICommandManager.Instance.SetUICommand(innerButton, command);
      }
      ItemContainer opacityHorisontalAlphaContainer = new ItemContainer();
      opacityHorisontalAlphaContainer.CanCustomize = false;
      opacityHorisontalAlphaContainer.ItemSpacing = 0;
      opacityHorisontalAlphaContainer.LayoutOrientation = eOrientation.Vertical;
      opacityHorisontalAlphaContainer.Tag = UICommandFormatAttributes.NoKeyTipsValidation;
      opacityHorisontalAlphaContainer.Name = "horisontalAlphaContainer";
      opacityHorisontalAlphaContainer.SubItems.Add(opacityLabelItem);
      ItemContainer opacityContainer = new ItemContainer();
      opacityContainer.CanCustomize = false;
      opacityContainer.ItemSpacing = 0;
      opacityContainer.LayoutOrientation = eOrientation.Horizontal;
      opacityContainer.Tag = UICommandFormatAttributes.NoKeyTipsValidation;
      opacityContainer.Name = "opacityContainer";
      opacityContainer.SubItems.AddRange(opacityButtons);
      opacityHorisontalAlphaContainer.SubItems.Add(opacityContainer);
      alphaContainer = new ItemContainer();
      alphaContainer.ItemSpacing = 0;
      alphaContainer.LayoutOrientation = eOrientation.Vertical;
      alphaContainer.Name = "alphaContainer";
      alphaContainer.Visible = showAlpha;
      alphaContainer.SubItems.Add(opacityHorisontalAlphaContainer);
    }

    /// <summary>
    /// Redraws every opacity swatch in place: the current color at that level's alpha over a
    /// checkerboard, with white standing in for an empty color. The level equal to CurrentOpacity
    /// gets a double orange frame and a white inner frame, and the others a thin gray frame. With
    /// color red and CurrentOpacity 153, the fifth swatch is framed; with a negative opacity, none
    /// is.
    /// </summary>
    internal void UpdateOpacityButtons()
    {
      var eColor = CurrentColor;
      if (eColor.IsEmpty)
      {
        eColor = Color.White;
      }
      for (int i = 0; i < 8; i++)
      {
        ButtonItem innerButton = opacityButtons[i];
        int opacity = (int)innerButton.Tag;

        Image image = innerButton.Image;
        var color = Color.FromArgb(opacity, eColor);
        Rectangle rect = new Rectangle(2, 2, image.Width - 4, image.Height - 4);

        using (SolidBrush colorBrush = new SolidBrush(color))
        {
          using (Graphics g = Graphics.FromImage(image))
          {
            g.Clear(Color.Empty);
            g.SmoothingMode = SmoothingMode.None;
            g.DrawImage(ColorPicker.Checkerboard96, rect, rect, GraphicsUnit.Pixel);
            g.FillRectangle(colorBrush, rect);
            if(opacity == CurrentOpacity)
            {
              using (Pen pen = new Pen(Color.FromArgb(242, 148, 54))) // Orange
              {
                g.DrawRectangle(pen, 0, 0, image.Width - 1, image.Height - 1);
                g.DrawRectangle(pen, 1, 1, image.Width - 3, image.Height - 3);
              }
              g.DrawRectangle(Pens.White, 2, 2, image.Width - 5, image.Height - 5);
            }
            else
            {
              using (Pen pen = new Pen(Color.FromArgb(0xA0, 0xA0, 0xA0))) // Thin Gray Border
              {
                g.DrawRectangle(pen, 0, 0, image.Width - 1, image.Height - 1);
              }
            }
          }

          // The hover image is repainted with the same color and always gets the orange hover
          // frames, whichever level is selected.
          image = innerButton.HoverImage;
          using (Graphics g = Graphics.FromImage(image))
          {
            g.DrawImage(ColorPicker.Checkerboard96, rect, rect, GraphicsUnit.Pixel);
            g.FillRectangle(colorBrush, 2, 2, image.Width - 4, image.Height - 4);
            using (Pen pen = new Pen(Color.FromArgb(255, 226, 148))) // Orange - Light for Hover
            {
              g.DrawRectangle(pen, 1, 1, image.Width - 3, image.Height - 3);
            }
            using (Pen pen = new Pen(Color.FromArgb(242, 148, 54))) // Orange - Dark for border
            {
              g.DrawRectangle(pen, 0, 0, image.Width - 1, image.Height - 1);
            }
          }
        }
      }
    }

    /// <summary>
    /// Disposes the previous images and then builds a normal and hover pair for each picker entry
    /// that is not 16777215, splitting channels with the picker's GetA to GetB helpers. It runs at
    /// construction and after the "more colors" dialog.
    /// </summary>
    public void UpdateCustomColorImages()
    {
      if (customColorImages != null)
      {
        foreach (var image in customColorImages)
        {
          if (image != null)
            image.Dispose();
        }
        customColorImages = null;
      }
      int[] colors = ColorPicker.GetCustomColors();
      if (colors != null)
      {
        for (int i = 0; i < colors.Length; i++)
        {
          if (colors[i] != 16777215)
          {
            int intValue = colors[i];
            int alpha = ColorPicker.GetA(intValue);
            int red = ColorPicker.GetR(intValue);
            int green = ColorPicker.GetG(intValue);
            int blue = ColorPicker.GetB(intValue);
            Color color = System.Drawing.Color.FromArgb(alpha, red, green, blue);
            Image innerImage = new Bitmap(Properties.ImageResources.CustomColorButton);
            Image innerHoverImage = new Bitmap(Properties.ImageResources.CustomColorButton);
            GetCustomColorImage(color, innerImage, innerHoverImage);
            if (customColorImages == null)
              customColorImages = new List<Image>();
            customColorImages.Add(innerImage);
            customColorImages.Add(innerHoverImage);
          }
        }
      }
    }

    /// <summary>
    /// Refills the given container with a heading and rows of up to eight buttons, one per image
    /// pair. Eleven qualifying colors give rows of 8 and 3, named horisontalColorContainer1 and
    /// horisontalColorContainer2. The visibility result is set on this instance's
    /// customColorContainer.
    /// </summary>
    internal void UpdateCustomColorContainer(ItemContainer container)
    {
      bool show = false;
      if (container != null)
      {
        if (container.SubItems.Count != 0)
          container.SubItems.Clear();
        if (customColorImages != null)
        {
          container.SubItems.Add(customColorsLabelItem);
          ItemContainer customHorisontalColorContainer = null;
          int[] customColors = ColorPicker.GetCustomColors();
          int baseIndex = 0;
          int colorIndex = 0;
          int row = 1;
          while (baseIndex < customColorImages.Count / 2)
          {
            ButtonItem innerButton = new ButtonItem();
            innerButton.Image = customColorImages[baseIndex * 2];
            innerButton.HoverImage = customColorImages[baseIndex * 2 + 1];
            innerButton.AutoCollapseOnClick = false;
            innerButton.CanCustomize = false;
            innerButton.HotTrackingStyle = eHotTrackingStyle.Image;
            innerButton.ImagePaddingHorizontal = ColorButton.padd;
            innerButton.ImagePaddingVertical = ColorButton.padd;
            innerButton.Name = string.Format("customColor{0}ButtonItem", baseIndex);
            // The pick color is read from the picker's list, skipping the same 16777215 slots the
            // images skip.
            while (customColors[colorIndex] == 16777215)
              colorIndex++;
            innerButton.Tag = Color.FromArgb(customColors[colorIndex++]);
            innerButton.Click += new System.EventHandler(CustomColorButton_Click);
            innerButton.MouseMove += new System.Windows.Forms.MouseEventHandler(ColorSubButton_MouseMove);
            innerButton.MouseHover += new System.EventHandler(ColorSubButton_MouseHover);
            innerButton.MouseLeave += new System.EventHandler(ColorSubButton_MouseLeave);
            if (customHorisontalColorContainer == null)
            {
              customHorisontalColorContainer = new ItemContainer();
              customHorisontalColorContainer.ItemSpacing = 0;
              customHorisontalColorContainer.LayoutOrientation = eOrientation.Horizontal;
              customHorisontalColorContainer.Tag = UICommandFormatAttributes.NoKeyTipsValidation;
              customHorisontalColorContainer.Name = string.Format("horisontalColorContainer{0}", row++);
            }
            customHorisontalColorContainer.SubItems.Add(innerButton);
            // A full row is added at once. A partial last row is added after the loop.
            if (customHorisontalColorContainer.SubItems.Count == 8)
            {
              container.SubItems.Add(customHorisontalColorContainer);
              customHorisontalColorContainer = null;
            }
            baseIndex++;
          }
          if (customHorisontalColorContainer != null)
          {
            container.SubItems.Add(customHorisontalColorContainer);
          }
          show = true;
        }
      }
      customColorContainer.Visible = show;
    }

    /// <summary>
    /// Keeps a pending clear from firing while the pointer keeps moving over swatches.
    /// </summary>
    private void ColorSubButton_MouseMove(object sender, EventArgs e)
    {
      if (colorPreviewButtonItem != null)
      {
        if (clearColorPreviewTimer.Enabled == true)
        {
          clearColorPreviewTimer.Stop();
          clearColorPreviewTimer.Start();
        }
      }
    }

    /// <summary>
    /// Shared hover for hue, basic, custom and override-removal buttons. A Color tag previews that
    /// color, with CurrentOpacity as alpha when one is set. Any other tag previews no color with
    /// SameAsLayer targets.
    /// </summary>
    private void ColorSubButton_MouseHover(object sender, EventArgs e)
    {
      if (tryColorPreview)
      {
        ButtonItem senderButtonItem = sender as ButtonItem;
        if (senderButtonItem != null)
        {

          if (clearColorPreviewTimer == null)
          {
            clearColorPreviewTimer = new System.Windows.Forms.Timer();
            clearColorPreviewTimer.Interval = 500;
            clearColorPreviewTimer.Tick += new EventHandler(ClearColorPreviewTimer_Tick);
          }
          else
          {
            clearColorPreviewTimer.Stop();
          }

          if (!ReferenceEquals(colorPreviewButtonItem, senderButtonItem))
          {
            FaceColorTarget faceColorTarget = Session.FaceColorTarget;
            EdgeColorTarget edgeColorTarget = Session.EdgeColorTarget;
            Color? previewColor = null;
            Color color;
            object tag = senderButtonItem.Tag;
            if (tag is Color)
            {
              color = (Color)tag;
              if (CurrentOpacity >= 0)
                previewColor = System.Drawing.Color.FromArgb(CurrentOpacity, color);
              else
                previewColor = color;
            }
            else
            {
              faceColorTarget = FaceColorTarget.SameAsLayer;
              edgeColorTarget = EdgeColorTarget.SameAsLayer;
            }
            // The flag passed here is always true when an opacity is set. Without one, it is true
            // only for a preview with no color. For example, with opacity 76 and a hover over red,
            // the preview is red at alpha 76 and the flag is true.
            GraphicsSceneContext.SetColorPreview(evalsToColorPreview, activeWindow, previewColor, (CurrentOpacity < 0) ? !previewColor.HasValue : true, faceColorTarget, edgeColorTarget, true);
            colorPreviewButtonItem = senderButtonItem;
          }
        }
      }
    }

    /// <summary>
    /// Runs on mouse move rather than hover and stops any pending clear. It previews removing the
    /// face override for the active window's current selection, not for the selection captured at
    /// open.
    /// </summary>
    private void RemoveFaceColorSubButton_MouseMove(object sender, EventArgs e)
    {
      if (tryColorPreview)
      {
        ButtonItem senderButtonItem = sender as ButtonItem;
        if (senderButtonItem != null)
        {
          if (clearColorPreviewTimer == null)
          {
            clearColorPreviewTimer = new System.Windows.Forms.Timer();
            clearColorPreviewTimer.Interval = 500;
            clearColorPreviewTimer.Tick += new EventHandler(ClearColorPreviewTimer_Tick);
          }
          else
          {
            clearColorPreviewTimer.Stop();
          }

          if (!ReferenceEquals(colorPreviewButtonItem, senderButtonItem))
          {
            GraphicsSceneContext.PreviewRemoveFaceColorOverride(InteractionWindow.ActiveWindow.RootContext.Selection);
            colorPreviewButtonItem = senderButtonItem;
          }
        }
      }
    }

    /// <summary>
    /// Previews the removal of the body override with no color and BodyOverFace and BodyOverEdge
    /// targets.
    /// </summary>
    private void RemoveBodyColorSubButton_MouseHover(object sender, EventArgs e)
    {
      if (tryColorPreview)
      {
        ButtonItem senderButtonItem = sender as ButtonItem;
        if (senderButtonItem != null)
        {
          if (clearColorPreviewTimer == null)
          {
            clearColorPreviewTimer = new System.Windows.Forms.Timer();
            clearColorPreviewTimer.Interval = 500;
            clearColorPreviewTimer.Tick += new EventHandler(ClearColorPreviewTimer_Tick);
          }
          else
          {
            clearColorPreviewTimer.Stop();
          }

          if (!ReferenceEquals(colorPreviewButtonItem, senderButtonItem))
          {
            GraphicsSceneContext.SetColorPreview(evalsToColorPreview, activeWindow, null, true, FaceColorTarget.BodyOverFace, EdgeColorTarget.BodyOverEdge, true);
            colorPreviewButtonItem = senderButtonItem;
          }
        }
      }
    }


    /// <summary>
    /// Previews the hovered opacity level from its int tag. The item is recorded as the preview
    /// owner even when the tag is not an int.
    /// </summary>
    private void OpacitySubButton_MouseHover(object sender, EventArgs e)
    {
      if (tryColorPreview)
      {
        ButtonItem senderButtonItem = sender as ButtonItem;
        if (senderButtonItem != null)
        {
          if (clearColorPreviewTimer == null)
          {
            clearColorPreviewTimer = new System.Windows.Forms.Timer();
            clearColorPreviewTimer.Interval = 500;
            clearColorPreviewTimer.Tick += new EventHandler(ClearColorPreviewTimer_Tick);
          }
          else
          {
            clearColorPreviewTimer.Stop();
          }

          if (!ReferenceEquals(colorPreviewButtonItem, senderButtonItem))
          {
            int opacity;
            object tag = senderButtonItem.Tag;
            if (tag is int)
            {
              opacity = (int)tag;
              GraphicsSceneContext.SetOpacityPreview(evalsToColorPreview, activeWindow, opacity);
            }
            colorPreviewButtonItem = senderButtonItem;
          }
        }
      }
    }


    /// <summary>
    /// Fires only after the pointer has stayed off every item for a full interval. It stops itself
    /// so the clear runs once.
    /// </summary>
    private void ClearColorPreviewTimer_Tick(Object sender, EventArgs e)
    {

      if (colorPreviewButtonItem != null)
      {

        clearColorPreviewTimer.Stop();
        colorPreviewButtonItem = null;
        GraphicsSceneContext.ClearColorPreview();
      }
    }

    /// <summary>
    /// Starts the countdown that clears the preview unless another item is hovered first.
    /// </summary>
    private void ColorSubButton_MouseLeave(object sender, EventArgs e)
    {
      if (colorPreviewButtonItem != null)
      {
        clearColorPreviewTimer.Start();
      }
    }

    /// <summary>
    /// Sets ignoreChange before closing so that PopupClose does not also apply opacity. The RGB
    /// passed on comes from CurrentColor, then from the material's color, and is -1 for every
    /// channel when neither exists. The custom images are rebuilt so that colors added in the
    /// dialog appear on the next open.
    /// </summary>
    private void colorPickedCustom(object sender, EventArgs e)
    {
      if (expanded != null)
      {
        expanded.ignoreChange = true;
        expanded.ClosePopup();
        int opacity = CurrentOpacity;
        int red;
        int green;
        int blue;
        if (CurrentColor.IsEmpty)
        {
          if (this.CurrentColorMaterial != null)
          {
            Color colorFromMaterial = this.CurrentColorMaterial.Color;
            red = colorFromMaterial.R;
            green = colorFromMaterial.G;
            blue = colorFromMaterial.B;
          }
          else
          {
            red = -1;
            green = -1;
            blue = -1;
          }
        }
        else
        {
          red = CurrentColor.R;
          green = CurrentColor.G;
          blue = CurrentColor.B;
        }

        LayerListItem layerListItem = expanded.Parent as LayerListItem;
        if (layerListItem != null)
          layerListItem.CustomColor(expanded, opacity, red, green, blue);
        else
          Application.Instance.ApplicationForm.ExecuteCustomColor(expanded, opacity, red, green, blue, this.showTextureTab, this.CurrentColorMaterial, colorPickedCallBack);

        UpdateCustomColorImages();
      }
    }

    /// <summary>
    /// Inside a layer list, a pick with no color arguments removes the override. Otherwise the
    /// override is removed with SameAsLayer targets.
    /// </summary>
    private void OnRemoveColorOverrideButtonClick(object sender, EventArgs e)
    {
      if (expanded != null)
      {
        expanded.ignoreChange = true;
        expanded.ClosePopup();
        LayerListItem layerListItem = expanded.Parent as LayerListItem;
        if (layerListItem != null)
          layerListItem.ColorPicked(expanded, null);
        else
          Application.Instance.ApplicationForm.ExecuteRemoveColorOverride(FaceColorTarget.SameAsLayer, EdgeColorTarget.SameAsLayer);
      }
    }

    /// <summary>
    /// Same path as the same-as-layer button, except that outside a layer list the BodyOverFace and
    /// BodyOverEdge targets are used.
    /// </summary>
    private void OnRemoveBodyColorOverrideButtonClick(object sender, EventArgs e)
    {
      if (expanded != null)
      {
        expanded.ignoreChange = true;
        expanded.ClosePopup();
        LayerListItem layerListItem = expanded.Parent as LayerListItem;
        if (layerListItem != null)
          layerListItem.ColorPicked(expanded, null);
        else
          Application.Instance.ApplicationForm.ExecuteRemoveColorOverride(FaceColorTarget.BodyOverFace, EdgeColorTarget.BodyOverEdge);
      }
    }

    /// <summary>
    /// Inside a layer list this only closes the popup. The face override is removed only outside
    /// one; the edge handler below works the same way.
    /// </summary>
    private void colorRemoveColorFaceOverride(object sender, EventArgs e)
    {
      if (expanded != null)
      {
        expanded.ignoreChange = true;
        expanded.ClosePopup();
        if (expanded.Parent as LayerListItem == null)
          Application.Instance.ApplicationForm.ExecuteRemoveFaceColorOverride();
      }
    }

    private void colorRemoveColorEdgeOverride(object sender, EventArgs e)
    {
      if (expanded != null)
      {
        expanded.ignoreChange = true;
        expanded.ClosePopup();
        if (expanded.Parent as LayerListItem == null)
          Application.Instance.ApplicationForm.ExecuteRemoveEdgeColorOverride();
      }
    }
    /// <summary>
    /// Copies the template and fills it with the hue at saturation 0.18 and value 0.685. The
    /// minimal style fills the whole image, while the normal style keeps a 2-pixel template border.
    /// </summary>
    private Image GetDefaultColorImage(Image template, float hue)
    {
      Color color = new ColorHsv(hue, 0.18f, 0.685f);
      Image image = new Bitmap(template);
      using (Graphics g = Graphics.FromImage(image))
      {
        using (SolidBrush brush = new SolidBrush(color))
        {
          if (MinimalHelper.Instance.IsMinimalSr)
          {
            g.FillRectangle(brush, 0, 0, image.Width, image.Height);
          }
          else
            g.FillRectangle(brush, 2, 2, image.Width - 4, image.Height - 4);
        }
      }
      return image;
    }
    /// <summary>
    /// Draws into the caller's images in place. The minimal style fills the normal image
    /// completely, while the normal style insets both images by 2 pixels over a checkerboard. The
    /// hover image always gets a light-orange inner frame and a dark-orange outer frame.
    /// </summary>
    private void GetCustomColorImage(Color color, Image image, Image hoverImage)
    {
      if (MinimalHelper.Instance.IsMinimalSr)
      {
        var rect = new Rectangle(0, 0, image.Width, image.Height);

        using (Graphics g = Graphics.FromImage(image))
        {
          g.DrawImage(ColorPicker.Checkerboard96, rect, rect, GraphicsUnit.Pixel);
          using (SolidBrush brush = new SolidBrush(color))
          {
            g.FillRectangle(brush, 0, 0, image.Width, image.Height);
          }
        }

        using (Graphics g = Graphics.FromImage(hoverImage))
        {
          g.DrawImage(ColorPicker.Checkerboard96, rect, rect, GraphicsUnit.Pixel);
          using (SolidBrush brush = new SolidBrush(color))
          {
            g.FillRectangle(brush, 2, 2, hoverImage.Width - 4, hoverImage.Height - 4);
          }
          using (Pen pen = new Pen(Color.FromArgb(255, 226, 148)))
          {
            g.DrawRectangle(pen, 1, 1, hoverImage.Width - 3, hoverImage.Height - 3);
          }
          using (Pen pen = new Pen(Color.FromArgb(242, 148, 54)))
          {
            g.DrawRectangle(pen, 0, 0, hoverImage.Width - 1, hoverImage.Height - 1);
          }
        }
        return;
      }

      var rect2 = new Rectangle(2, 2, image.Width - 4, image.Height - 4);

      using (Graphics g = Graphics.FromImage(image))
      {
        g.DrawImage(ColorPicker.Checkerboard96, rect2, rect2, GraphicsUnit.Pixel);
        using (SolidBrush brush = new SolidBrush(color))
        {
          g.FillRectangle(brush, 2, 2, image.Width - 4, image.Height - 4);
        }
      }

      using (Graphics g = Graphics.FromImage(hoverImage))
      {
        g.DrawImage(ColorPicker.Checkerboard96, rect2, rect2, GraphicsUnit.Pixel);
        using (SolidBrush brush = new SolidBrush(color))
        {
          g.FillRectangle(brush, 2, 2, hoverImage.Width - 4, hoverImage.Height - 4);
        }
        using (Pen pen = new Pen(Color.FromArgb(255, 226, 148)))
        {
          g.DrawRectangle(pen, 1, 1, hoverImage.Width - 3, hoverImage.Height - 3);
        }
        using (Pen pen = new Pen(Color.FromArgb(242, 148, 54)))
        {
          g.DrawRectangle(pen, 0, 0, hoverImage.Width - 1, hoverImage.Height - 1);
        }
      }
    }

    /// <summary>
    /// The Tag set in InitializeBasicColorButtons holds the pixel color.
    /// </summary>
    private void BasicColorButton_Click(object sender, EventArgs e)
    {
      ButtonItem button = sender as ButtonItem;
      if (button != null)
      {
        Color color = (Color)button.Tag;
        CustomColorPicked(color);
      }
    }

    private void CustomColorButton_Click(object sender, EventArgs e)
    {
      ButtonItem button = sender as ButtonItem;
      if (button != null)
      {
        Color color = (Color)button.Tag;
        CustomColorPicked(color);
      }
    }

    /// <summary>
    /// With an open popup, closing it lets PopupClose apply the new level, because ignoreChange
    /// stays false. Without one, the button closes itself and applies the level directly when it
    /// changed.
    /// </summary>
    private void OpacityButton_Click(object sender, EventArgs e)
    {
      ButtonItem button = sender as ButtonItem;
      if (button != null)
      {
        CurrentOpacity = (int)button.Tag;

        if (expanded != null)
        {
          expanded.ClosePopup();
        }
        else
        {
          ClosePopup();

          if (CurrentOpacity != InitialOpacity)
          {
            Application.Instance.ApplicationForm.ExecuteOpacityPicked(expanded, new OpacityPickedEventArgs(CurrentOpacity));
            CoreCommandContainer.UpdateFillStyleCommands(InteractionWindow.ActiveWindow.RootContext);
          }
        }
      }
    }

    /// <summary>
    /// A callback takes precedence over everything else. A layer list receives the color with
    /// CurrentOpacity as alpha when one is set; otherwise ApplicationForm gets the opacity and the
    /// RGB separately. With opacity 153 and a basic color of (200,10,10), the layer list receives
    /// ARGB(153,200,10,10).
    /// </summary>
    private void CustomColorPicked(Color color)
    {
      if (expanded != null)
      {
        expanded.ignoreChange = true;
        expanded.ClosePopup();
        if (colorPickedCallBack == null)
        {
          LayerListItem layerListItem = expanded.Parent as LayerListItem;
          if (layerListItem != null)
          {
            if (CurrentOpacity >= 0)
              color = System.Drawing.Color.FromArgb(CurrentOpacity, color);
            layerListItem.ColorPicked(expanded, new ColorPickedEventArgs(color));
          }
          else
            Application.Instance.ApplicationForm.ExecuteCustomColorPicked(this.CurrentOpacity, color.R, color.G, color.B, FaceColorTarget.SameAsLayer, EdgeColorTarget.SameAsLayer);
        }
        else
          colorPickedCallBack(color);
      }
    }
    /// <summary>
    /// Each hue button forwards its LayerHue to colorPicked, which builds the full-saturation
    /// color.
    /// </summary>
    private void colorPickedRed(object sender, EventArgs e)
    {
      this.colorPicked(LayerHue.Red, e);
    }

    private void colorPickedOrange(object sender, EventArgs e)
    {
      this.colorPicked(LayerHue.Orange, e);
    }

    private void colorPickedYellow(object sender, EventArgs e)
    {
      this.colorPicked(LayerHue.Yellow, e);
    }

    private void colorPickedOlive(object sender, EventArgs e)
    {
      this.colorPicked(LayerHue.YellowGreen, e);
    }

    private void colorPickedGreen(object sender, EventArgs e)
    {
      this.colorPicked(LayerHue.Green, e);
    }

    private void colorPickedTeal(object sender, EventArgs e)
    {
      this.colorPicked(LayerHue.GreenCyan, e);
    }

    private void colorPickedCyan(object sender, EventArgs e)
    {
      this.colorPicked(LayerHue.Cyan, e);
    }

    private void colorPickedAzure(object sender, EventArgs e)
    {
      this.colorPicked(LayerHue.CyanBlue, e);
    }

    private void colorPickedBlue(object sender, EventArgs e)
    {
      this.colorPicked(LayerHue.Blue, e);
    }

    private void colorPickedViolet(object sender, EventArgs e)
    {
      this.colorPicked(LayerHue.BlueMagenta, e);
    }

    private void colorPickedMagenta(object sender, EventArgs e)
    {
      this.colorPicked(LayerHue.Magenta, e);
    }

    private void colorPickedRose(object sender, EventArgs e)
    {
      this.colorPicked(LayerHue.MagentaRed, e);
    }

    /// <summary>
    /// TransformColor is applied before the color is used. Only the ApplicationForm path passes
    /// CurrentOpacity.
    /// </summary>
    private void colorPicked(Color color, EventArgs e)
    {
      if (expanded != null)
      {
        expanded.ignoreChange = true;
        expanded.ClosePopup();
        color = ColorHsv.TransformColor(color);
        LayerListItem layerListItem = expanded.Parent as LayerListItem;
        if (layerListItem != null)
          layerListItem.ColorPicked(expanded, new ColorPickedEventArgs(color));
        else
          Application.Instance.ApplicationForm.ExecuteCustomColorPicked(CurrentOpacity, color.R, color.G, color.B, FaceColorTarget.SameAsLayer, EdgeColorTarget.SameAsLayer);
      }
    }

    /// <summary>
    /// The ColorHsv argument selects the Color overload through its conversion to Color.
    /// </summary>
    private void colorPicked(LayerHue hue, EventArgs e)
    {
      this.colorPicked(new ColorHsv((float)(int)hue, 1f, 1f), e);
    }

    /// <summary>
    /// These properties and the show flags below are meant to be set before the popup opens;
    /// PopupOpen reads them to paint and show the override buttons.
    /// </summary>
    public Color OriginalColor
    {
      get { return originalColor; }
      set { originalColor = value; }
    }

    public bool ParentOverride
    {
      get { return parentOverride; }
      set { parentOverride = value; }
    }

    public bool ObjectOverride
    {
      get { return objectOverride; }
      set { objectOverride = value; }
    }

    public Color? ParentColor
    {
      get { return parentColor; }
      set { parentColor = value; }
    }

    public Color? FaceParentColor
    {
      get { return faceParentColor; }
      set { faceParentColor = value; }
    }

    public IColorMaterial FaceParentColorMaterial
    {
      get { return faceParentColorMaterial; }
      set { faceParentColorMaterial = value; }
    }

    public IColorMaterial OriginalColorMaterial
    {
      get { return originalColorMaterial; }
      set { originalColorMaterial = value; }
    }

    public bool ShowRemoveOverride
    {
      get { return showRemoveOverride; }
      set { showRemoveOverride = value; }
    }

    public bool ShowRemoveFaceOverride
    {
      get { return showRemoveFaceOverride; }
      set { showRemoveFaceOverride = value; }
    }

    public bool ShowRemoveEdgeOverride
    {
      get { return showRemoveEdgeOverride; }
      set { showRemoveEdgeOverride = value; }
    }

    /// <summary>
    /// Sets both target flags at once. They take effect on the next popup open.
    /// </summary>
    public void ShowTarget(bool showtargetEdge, bool showtargetFace)
    {
      this.showtargetEdge = showtargetEdge;
      this.showtargetFace = showtargetFace;
    }

    public bool ShowTargetEdge
    {
      get { return this.showtargetEdge; }
    }

    public bool ShowTargetFace
    {
      get { return this.showtargetFace; }
    }

    /// <summary>
    /// Assigns the base property only on a real change, so setting the same value again does
    /// nothing.
    /// </summary>
    public override bool Enabled
    {
      get
      {
        return base.Enabled;
      }
      set
      {
        if (base.Enabled != value)
          base.Enabled = value;
      }
    }

    /// <summary>
    /// Opacity is taken from the color's alpha, so an opaque color sets 255. The face image is not
    /// redrawn here; that is ChangeTopColor's job.
    /// </summary>
    public void SetCurrentColor(Color color, bool refresh = false)
    {
      this.CurrentColor = color;
      this.CurrentOpacity = color.A;
      if (refresh)
        this.Refresh();
    }

    /// <summary>
    /// A null material shows the empty face. The same material reference as last time does nothing.
    /// Otherwise the material image replaces the face, and CurrentColor is cleared.
    /// </summary>
    public void ChangeTopColor(IColorMaterial colorMaterial)
    {
      var newColorMaterial = colorMaterial;
			if (newColorMaterial != null)
			{
                if (!ReferenceEquals(this.colorMaterial , colorMaterial))
                {
                    var image = default(Image);
                    // Sizes the material image from the current face image, so a face image must
                    // already exist.
                    if (ColorMaterials.TryGetHyperShotMaterialImage(newColorMaterial, base.Image.Width - 4, out image))
                    {
                        base.Image = EmptyImage;
                        using (Graphics g = Graphics.FromImage(base.Image))
                        {
                            g.SmoothingMode = SmoothingMode.HighQuality;
                            g.InterpolationMode = InterpolationMode.HighQualityBicubic;

                            Rectangle imageRectangle = new Rectangle(2, 2, base.Image.Width - 4, base.Image.Height - 4);

                            //fill in the background of hypershot material imagewhich support transparency

                            using (SolidBrush brush = new SolidBrush(Color.White))
                            {
                                g.FillRectangle(brush, 2, 2, base.Image.Width - 4, base.Image.Height - 4);
                            }

                            g.DrawImage(image, imageRectangle, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel);
                        }
                        this.CurrentColor = Color.Empty;
                        this.CurrentColorMaterial = newColorMaterial;
                        //I do not know why, if the .Refresh() method is not called here,
                        //the image applied in the method above would not be reflected
                        //The color button behaves a little different then other buttons (e.g color picker in Materials section)
                        //Refresh will cause a repaint right away
                        this.Refresh();
                    }
                    else
                    {
                        //if the image could not be retrieved from the hypershot material,
                        //just use as basis the old way the color was applied..
                        //by calling this method now again, we will "relink" the material
                        ChangeTopColor(colorMaterial.Color, false);
                    }

                    // The color fallback resets colorMaterial to null. Recording the material
                    // again here makes a repeated call with the same material skip the redraw.
                    this.colorMaterial = colorMaterial;
                } //end of if not equals
			}
			else
			{
                ChangeTopColor(Color.Empty, false);
            }
		}

    /// <summary>
    /// Redraws only when the color or the overlay changed or a material is showing. An empty color
    /// shows EmptyImage. Any other color is drawn over a checkerboard on the cached buttonImage,
    /// and the overlay goes in the bottom-right corner.
    /// </summary>
    public void ChangeTopColor(Color color, bool overlay)
    {
      if (CurrentColor != color || addOverlayImage != overlay || colorMaterial != null)
      {
        bool useCheckerboard = false;
        CurrentColor = color;
				CurrentColorMaterial = null;
				addOverlayImage = overlay;
        if (color.IsEmpty)
        {
          base.Image = EmptyImage;
        }
        else
        {
          if (buttonImage == null)
            buttonImage = EmptyImage;
          base.Image = buttonImage;
          useCheckerboard = true;
        }
        using (Graphics g = Graphics.FromImage(base.Image))
        {
          if (useCheckerboard)
          {
            Rectangle rect = new Rectangle(2, 2, base.Image.Width - 4, base.Image.Height - 4);
            g.DrawImage(ColorPicker.Checkerboard96, rect, rect, GraphicsUnit.Pixel);
            // With no opacity set, the color is drawn opaque. For example, ARGB(128,0,0,255) with
            // CurrentOpacity -1 is drawn as (255,0,0,255), while with CurrentOpacity 128 it stays
            // translucent over the checkerboard.
            if (CurrentOpacity < 0)
              color = System.Drawing.Color.FromArgb(255, color);
            using (SolidBrush outerPanelBrush = new SolidBrush(color))
            {
              g.FillRectangle(outerPanelBrush, 2, 2, base.Image.Width - 4, base.Image.Height - 4);
            }
          }

          if (overlay)
          {
            Image overlayImage = this.OverlayImage;
            int x = base.Image.Width - overlayImage.Width;
            int y = base.Image.Height - overlayImage.Height;
            g.DrawImage(overlayImage, x, y);
          }
        }
        colorMaterial = null;
        this.Refresh();
      }
    }

    /// <summary>
    /// Escape marks ignoreChange before the base handling, so a close that follows does not apply a
    /// changed opacity. Return closes the popup afterwards, and PopupClose then applies the changed
    /// opacity.
    /// </summary>
    public override void InternalKeyDown(KeyEventArgs objArg)
    {
      if (objArg.KeyCode == System.Windows.Forms.Keys.Escape)
        this.ignoreChange = true;
      base.InternalKeyDown(objArg);
      if (objArg.KeyCode == System.Windows.Forms.Keys.Return)
        this.ClosePopup();
    }
  }
}

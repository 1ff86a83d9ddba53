/*
 * Builds the option rows for element shape, element order and block type, and passes each choice
 * to a BlockingPropertiesOptionsHandler. Buttons are bound by name to UI commands. Their Execute
 * handlers update local state, tell the handler and refresh the checked state. Each Initialize
 * method adds its refresh routine to ModuleUpdateHandlers, which UpdateValues runs in order. The
 * block-type combo is dispatched through ModuleValueChangedHandlers, keyed by control.
 * SetupCommandHandlers(true) must be paired with SetupCommandHandlers(false) before disposal.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using OblaLio.BlockModeler;
using OblaLio.Collections;
using OblaLio.Properties;
using OblaLio.UICommands;
using OblaLio.UserInterface;

namespace OblaLio.UserInterface
{
  /// <summary>
  /// Base class for Options panel for Face and Edge Styles  and Conver Block Type tool.
  /// </summary>
  internal class BlockingPropertiesOptionsGroup : DynamicToolOptionsPanelGroupBuilder
  { 
    private readonly IInteractionWindow window;
    private readonly IHasIsActive hasIsActive;
    /// <summary>
    /// Created per window. Its IsActive check gates every Execute and refresh method.
    /// </summary>
    private readonly BlockingPropertiesOptionsHandler handler;

    // Store set of objects to find which handler to call when an input value changes.
    protected readonly Dictionary<object, ModuleValueChangedHandler> ModuleValueChangedHandlers =
      new Dictionary<object, ModuleValueChangedHandler>();

    // Store set of handlers to be called when the options panel needs updating.
    protected readonly List<ModuleUpdateHandler> ModuleUpdateHandlers =
      new List<ModuleUpdateHandler>();

    #region Member Variables

    /// <summary>
    /// Read by both refresh methods, which do nothing while it is empty; Dispose clears it.
    /// </summary>
    ICollection<IEvaluation> blockSelection;

    //Element shape option
    ILabelOption elementShapeLabel;
    IButtonOption shapeQuadDominant;
    IButtonOption shapeAllQuad;
    IButtonOption shapeTriangle;
    IButtonOption shapeHexahedral;
    IButtonOption shapeTetrahedral;
    /// <summary>
    /// Made enabled and visible by UpdateElementShapeValues once a selection exists.
    /// </summary>
    IOptionGroup shapeContainer;

    //Element order option
    ILabelOption elementOrderLabel;
    IButtonOption orderLinear;
    IButtonOption orderQuadratic;
    /// <summary>
    /// Made enabled and visible by UpdateElementOrderValues once a selection exists.
    /// </summary>
    IOptionGroup orderContainer;

    //Convert block type option
    protected IComboOption<string> BlockTypeCombo;
    protected int BlockTypeSizeId;

    #endregion

    /// <summary>
    /// Builds no controls itself; the caller chooses which rows to add by calling the Initialize
    /// methods.
    /// </summary>
    public BlockingPropertiesOptionsGroup(IDynamicToolOptionsPanel panel, IInteractionWindow window, IHasIsActive hasIsActive)
      : base(panel)
    {
      this.window = window;
      this.hasIsActive = hasIsActive;
      this.handler = new BlockingPropertiesOptionsHandler(window);
    }

    #region Properties

    /// <summary>
    /// Gets the interaction window associated with the options panel.

    /// </summary>
    protected IInteractionWindow Window
    {
      get { return window; }
    }

    /// <summary>
    /// Gets the HasIsActive associated with the options panel.
    /// </summary>
    protected IHasIsActive HasIsActive
    {
      get { return hasIsActive; }
    }

    /// <summary>
    /// Holds one value for both face and volume selections; the refresh reads it as a 2D or 3D
    /// shape depending on what is selected.
    /// </summary>
    protected ElementShapeType ElementShape
    {
      get;
      set;
    }

    /// <summary>
    /// Read by UpdateElementOrderValues to choose which of the two order buttons is checked.
    /// </summary>
    protected bool IsQuadraticElement
    {
      get;
      set;
    }

    protected override string HeaderText
    {
      get { return Resources.AmiAddToolMeshOptionsTitle; }
    }

    protected override Image HeaderImage
    {
      get { return ImageResources.AmiSolidOptions16; }
    }

    #endregion

    #region InputPanelHandler overrides

    /// <summary>
    /// The seven command names must match those given to CreateButton in the Initialize methods.
    /// Passing true attaches the Execute/Update pairs and false detaches them.
    /// </summary>
    public virtual void SetupCommandHandlers(bool add)
    {
      UICommandHelper.SetCommandHandlers("AmiBlockingTopology2DShapeQuad", AmiBlockingTopology2DShapeQuad_Execute, AmiBlockingTopology2DShapeQuad_Update, add);
      UICommandHelper.SetCommandHandlers("AmiBlockingTopology2DShapeAllQuad", AmiBlockingTopology2DShapeAllQuad_Execute, AmiBlockingTopology2DShapeAllQuad_Update, add);
      UICommandHelper.SetCommandHandlers("AmiBlockingTopology2DShapeTri", AmiBlockingTopology2DShapeTri_Execute, AmiBlockingTopology2DShapeTri_Update, add);
      UICommandHelper.SetCommandHandlers("AmiBlockingTopology3DShapeHex", AmiBlockingTopology3DShapeHex_Execute, AmiBlockingTopology3DShapeHex_Update, add);
      UICommandHelper.SetCommandHandlers("AmiBlockingTopology3DShapeTet", AmiBlockingTopology3DShapeTet_Execute, AmiBlockingTopology3DShapeTet_Update, add);
      UICommandHelper.SetCommandHandlers("AmiBlockingTopologyOrderQuadratic", AmiBlockingTopologyOrderQuadratic_Execute, AmiBlockingTopologyOrderQuadratic_Update, add);
      UICommandHelper.SetCommandHandlers("AmiBlockingTopologyOrderLinear", AmiBlockingTopologyOrderLinear_Execute, AmiBlockingTopologyOrderLinear_Update, add);
    }

    /// <summary>
    /// Adds element shape options.            
    /// </summary>
    public void InitializeElementShapeType()
    {
      // Layout: a vertical container holding one horizontal row followed by a spacer of 5.
      this.shapeContainer = this.CreateItemContainer(OptionGroupOrientation.Vertical, false);
      var shapeLabelContainer = this.CreateItemContainer(OptionGroupOrientation.Horizontal, false);

      this.elementShapeLabel = this.CreateLabel(() => Resources.ElementShapeLabel);
      this.elementShapeLabel.Hint = Resources.ElementShapeHint;
      shapeLabelContainer.SubItems.Add(this.elementShapeLabel);

      this.shapeQuadDominant = this.CreateButton("AmiBlockingTopology2DShapeQuad", OptionButtonStyle.Default, null);
      this.shapeAllQuad = this.CreateButton("AmiBlockingTopology2DShapeAllQuad", OptionButtonStyle.Default, null);
      this.shapeTriangle = this.CreateButton("AmiBlockingTopology2DShapeTri", OptionButtonStyle.Default, null);

      this.shapeHexahedral = this.CreateButton("AmiBlockingTopology3DShapeHex", OptionButtonStyle.Default, null);
      this.shapeTetrahedral = this.CreateButton("AmiBlockingTopology3DShapeTet", OptionButtonStyle.Default, null);

      // The row shows the label, the three 2D buttons, a spacer of 5, then Tet before Hex, which
      // is not the order the buttons were created in.
      shapeLabelContainer.SubItems.AddRange(this.shapeQuadDominant,
                                            this.shapeAllQuad,
                                            this.shapeTriangle,
                                            this.CreateHorizontalSpacer(5),
                                            this.shapeTetrahedral,
                                            this.shapeHexahedral);

      this.shapeContainer.SubItems.AddRange(shapeLabelContainer, this.CreateVerticalSpacer(5));
      this.SubItems.Add(this.shapeContainer);

      // Registers the shape refresh so that UpdateValues and UpdateOptionsPanel run it.
      ModuleUpdateHandlers.AddUnique(UpdateElementShapeValues);
    }

    /// <summary>
    /// Adds element order options.
    /// </summary>
    public void InitializeElementOrderType()
    {
      this.orderContainer = this.CreateItemContainer(
        OptionGroupOrientation.Vertical,
        false);
      var orderLabelContainer = this.CreateItemContainer(OptionGroupOrientation.Horizontal, false);

      this.elementOrderLabel = this.CreateLabel(() => Resources.ElementOrderLabel);
      this.elementOrderLabel.Hint = Resources.ElementOrderHint;
      orderLabelContainer.SubItems.Add(this.elementOrderLabel);

      this.orderLinear = this.CreateButton("AmiBlockingTopologyOrderLinear", OptionButtonStyle.Default, null);
      this.orderQuadratic = this.CreateButton("AmiBlockingTopologyOrderQuadratic", OptionButtonStyle.Default, null);

      orderLabelContainer.SubItems.AddRange(this.orderLinear, this.orderQuadratic);

      this.orderContainer.SubItems.AddRange(orderLabelContainer, this.CreateVerticalSpacer(5));
      this.SubItems.Add(this.orderContainer);
      
      // Registers the order refresh; it runs after the shape refresh when
      // InitializeElementShapeType was called first.
      ModuleUpdateHandlers.AddUnique(UpdateElementOrderValues);
    }


    public void InitializeConvertBlockType()
    {
      // BlockTypeValueChanged matches the combo by these texts, not by position, so renaming a
      // resource changes the mapping.
      string[] entriesArray =
      {
        Resources.Mapped,
        Resources.MappedToMapped,
        Resources.Swept,
        Resources.Free
      };

      IOptionGroup container = CreateItemContainer(OptionGroupOrientation.Vertical, false);
      BlockTypeCombo = CreateComboInput(container.SubItems, () => Resources.BlockType,
                                        entriesArray,
                                        handler, BlockTypeSizeId);
      SubItems.Add(container);

      // Only the combo is registered here. Any other source that reaches HandValueChangedModule
      // produces a warning status.
      ModuleValueChangedHandlers[BlockTypeCombo] = BlockTypeValueChanged;
    }

    #endregion

    #region Input value changed handler

    /// <summary>
    /// Dispose detaches this from ValueChanged; it dispatches on e.Source.
    /// </summary>
    public void HandleValueChanged(object sender, InputValueChangedEventArgs e)
    {
      HandValueChangedModule(e.Source);
    }

    /// <summary>
    /// Calls the correct method to respond to input value changed.
    /// </summary>
    /// <param name="source"></param>
    public void HandValueChangedModule(object source)
    {
      try
      {
        ModuleValueChangedHandler handleValueChanged;

        // An unknown source throws InvalidDataException, which the catch below turns into a
        // warning status, so it never leaves this method. Exceptions of other types from the
        // called handler still propagate.
        if (!ModuleValueChangedHandlers.TryGetValue(source, out handleValueChanged))
        {
          throw new InvalidDataException("An error occurred when saving the modified input value.");
        }

        handleValueChanged();
      }
      catch (InvalidDataException e)
      {
        Session.Current.StatusQueue.ReportStatus(e.Message, StatusMessageType.Warning);
      }
    }
    #endregion


    /// <summary>
    /// Mapping: Mapped gives MappedToMapped, MappedToMapped gives Imprint, Swept gives
    /// MappedToSwept and Free gives MappedToFree. A value matching none of these keeps the default,
    /// MappedToMapped.
    /// </summary>
    private void BlockTypeValueChanged()
    {
      var convertType = ConvertBlockType.MappedToMapped;

      if (string.Equals(BlockTypeCombo.Value, Resources.Mapped))
      {
        convertType = ConvertBlockType.MappedToMapped;
      }
      else if (string.Equals(BlockTypeCombo.Value, Resources.MappedToMapped))
      {
        convertType = ConvertBlockType.Imprint;
      }
      else if (string.Equals(BlockTypeCombo.Value, Resources.Swept))
      {
        convertType = ConvertBlockType.MappedToSwept;
      }
      else if (string.Equals(BlockTypeCombo.Value, Resources.Free))
      {
        convertType = ConvertBlockType.MappedToFree;
      }

      handler.UpdateBlockType(convertType);
    }

    #region Element Shape Options

    /// <summary>
    /// Every Execute handler follows one pattern: it does nothing when the handler is inactive or
    /// the clicked command is already checked, so choosing the current option sends nothing to the
    /// handler.
    /// </summary>
    private void AmiBlockingTopology2DShapeQuad_Execute(object sender, UICommandEventArgs e)
    {
      if (!handler.IsActive)
      {
        return;
      }

      if (((UICommand) sender).Checked)
      {
        return;
      }

      SwitchElementShapeOption(ElementShapeType.QuadrilateralDom);
    }

    /// <summary>
    /// The Update callbacks are empty; enabled and checked state are set instead by
    /// UpdateElementShapeValues and UpdateElementOrderValues.
    /// </summary>
    private void AmiBlockingTopology2DShapeQuad_Update(object sender, EventArgs e)
    {
    }

    private void AmiBlockingTopology2DShapeAllQuad_Execute(object sender, UICommandEventArgs e)
    {
      if (!handler.IsActive)
      {
        return;
      }
      if (((UICommand)sender).Checked)
      {
        return;
      }

      SwitchElementShapeOption(ElementShapeType.Quadrilateral);
    }

    private void AmiBlockingTopology2DShapeAllQuad_Update(object sender, EventArgs e)
    {
    }

    private void AmiBlockingTopology2DShapeTri_Execute(object sender, UICommandEventArgs e)
    {
      if (!handler.IsActive)
      {
        return;
      }

      if (((UICommand)sender).Checked)
      {
        return;
      }

      SwitchElementShapeOption(ElementShapeType.Triangle);
    }

    private void AmiBlockingTopology2DShapeTri_Update(object sender, EventArgs e)
    {
    }

    private void AmiBlockingTopology3DShapeHex_Execute(object sender, UICommandEventArgs e)
    {
      if (!handler.IsActive)
      {
        return;
      }

      if (((UICommand)sender).Checked)
      {
        return;
      }

      SwitchElementShapeOption(ElementShapeType.Hexahederal);
    }

    private void AmiBlockingTopology3DShapeHex_Update(object sender, EventArgs e)
    {
    }

    private void AmiBlockingTopology3DShapeTet_Execute(object sender, UICommandEventArgs e)
    {
      if (!handler.IsActive)
      {
        return;
      }

      if (((UICommand)sender).Checked)
      {
        return;
      }

      SwitchElementShapeOption(ElementShapeType.Tetrahedral);
    }

    private void AmiBlockingTopology3DShapeTet_Update(object sender, EventArgs e)
    {

    }
    #endregion

    #region Element Order Options

    private void AmiBlockingTopologyOrderQuadratic_Execute(object sender, UICommandEventArgs e)
    {
      if (!handler.IsActive)
      {
        return;
      }

      if (((UICommand)sender).Checked)
      {
        return;
      }

      // true selects quadratic elements.
      SwitchElementOrderOption(true);

    }

    private void AmiBlockingTopologyOrderQuadratic_Update(object sender, EventArgs e)
    {

    }

    private void AmiBlockingTopologyOrderLinear_Execute(object sender, UICommandEventArgs e)
    {
      if (!handler.IsActive)
      {
        return;
      }

      if (((UICommand) sender).Checked)
      {
        return;
      }

      // false selects linear elements.
      SwitchElementOrderOption(false);
    }

    private void AmiBlockingTopologyOrderLinear_Update(object sender, EventArgs e)
    {

    }


    #endregion

    /// <summary>
    /// Update options panel with new values.
    /// </summary>
    public virtual void UpdateOptionsPanel()
    {
      // Refreshes only when the handler is active and this group's window is the active one.
      if (!handler.IsActive || Window != InteractionWindow.ActiveWindow)
      {
        return;
      }

      UpdateValues();
    }

    /// <summary>
    /// Runs no checks of its own; each registered routine tests handler.IsActive and the selection
    /// itself.
    /// </summary>
    public void UpdateValues()
    {
      foreach (ModuleUpdateHandler updateOption in ModuleUpdateHandlers)
      {
        updateOption();
      }
    }

    private void UpdateElementShapeValues()
    {
      if (!handler.IsActive)
      {
        return;
      }

      // With an empty selection the containers and commands keep their previous state.
      if (!blockSelection.Any())
      {
        return;
      }

      //show element shape option
      this.shapeContainer.Enabled = this.shapeContainer.Visible= true;

      UICommand shapeQuad = UICommandManager.Instance.GetUICommand("AmiBlockingTopology2DShapeQuad");
      UICommand shapeQuadAll = UICommandManager.Instance.GetUICommand("AmiBlockingTopology2DShapeAllQuad");
      UICommand shapeTri = UICommandManager.Instance.GetUICommand("AmiBlockingTopology2DShapeTri");
      UICommand shapeHex = UICommandManager.Instance.GetUICommand("AmiBlockingTopology3DShapeHex");
      UICommand shapeTet = UICommandManager.Instance.GetUICommand("AmiBlockingTopology3DShapeTet");

      ElementShapeType? faceShape = null;
      ElementShapeType? volumeShape = null;

      // All five commands are disabled first, and only the set matching the selection is enabled
      // again below.
      shapeQuad.Enabled = shapeQuadAll.Enabled = shapeTri.Enabled = shapeHex.Enabled = shapeTet.Enabled = false;

      // Only the first selected item is examined. A selection starting with a block face and then
      // a block volume enables only the 2D buttons.
      if (TypeHelper.IsType<IBlockFace>(blockSelection.FirstOrDefault()))
      {
        faceShape = ElementShape;
      }

      if (TypeHelper.IsType<IBlockVolume>(blockSelection.FirstOrDefault()))
      {
        volumeShape = ElementShape;
      }

      if (faceShape != null)
      {
        shapeQuad.Enabled = shapeQuadAll.Enabled = shapeTri.Enabled = true;

        shapeQuad.Checked = shapeQuadAll.Checked = shapeTri.Checked = false;

        // If ElementShape is a 3D value while a face is selected, none of the three 2D buttons
        // ends up checked.
        switch (faceShape.Value)
        {
          case ElementShapeType.QuadrilateralDom:
            shapeQuad.Checked = true;
            break;
          case ElementShapeType.Quadrilateral:
            shapeQuadAll.Checked = true;
            break;
          case ElementShapeType.Triangle:
            shapeTri.Checked = true;
            break;
        }
      }

      if (volumeShape != null)
      {
        shapeHex.Enabled = shapeTet.Enabled = true;

        // For example, Tetrahedral leaves Hex unchecked and Tet checked, while a 2D shape leaves
        // both unchecked.
        shapeHex.Checked = volumeShape.Value == ElementShapeType.Hexahederal;
        shapeTet.Checked = volumeShape.Value == ElementShapeType.Tetrahedral;
      }
    }

    private void UpdateElementOrderValues()
    {
      if (!handler.IsActive)
      {
        return;
      }

      if (!blockSelection.Any())
      {
        return;
      }

      //show element order option
      this.orderContainer.Enabled = this.orderContainer.Visible = true;

      UICommand orderLinear = UICommandManager.Instance.GetUICommand("AmiBlockingTopologyOrderLinear");
      UICommand orderQuad = UICommandManager.Instance.GetUICommand("AmiBlockingTopologyOrderQuadratic");


      // With any selection both order buttons are enabled and exactly one is checked.
      orderLinear.Enabled = orderQuad.Enabled = true;

      if (IsQuadraticElement)
      {
        orderQuad.Checked = true;
        orderLinear.Checked = false;
      }
      else
      {
        orderQuad.Checked = false;
        orderLinear.Checked = true;
      }
    }

    /// <summary>
    /// ElementShape is set before the refresh because UpdateElementShapeValues reads it to decide
    /// which button to check.
    /// </summary>
    private void SwitchElementShapeOption(ElementShapeType shapeType)
    {
      ElementShape = shapeType;
      handler.UpdateElementShape(shapeType);

      UpdateElementShapeValues();
    }

    /// <summary>
    /// IsQuadraticElement is set before the refresh, because UpdateElementOrderValues reads it to
    /// decide which button to check.
    /// </summary>
    private void SwitchElementOrderOption(bool isQuadratic)
    {
      IsQuadraticElement = isQuadratic;
      handler.UpdateElementOrder(isQuadratic);

      UpdateElementOrderValues();
    }

    #region Implements IDispose

    /// <summary>
    /// When disposing, it empties the selection, detaches HandleValueChanged and clears both
    /// handler maps, then disposes the base.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        blockSelection.Clear();
        ValueChanged -= HandleValueChanged;
        ModuleValueChangedHandlers.Clear();
        ModuleUpdateHandlers.Clear();
      }

      base.Dispose(disposing);
    }

    #endregion

    #region Helper Class and Delegate

    /// <summary>
    /// Delegate for options panel values update.
    /// </summary>
    protected delegate void ModuleUpdateHandler();

    /// <summary>
    /// Delegate for options panel when an input value changes.
    /// </summary>
    protected delegate void ModuleValueChangedHandler();

    #endregion

  }
}

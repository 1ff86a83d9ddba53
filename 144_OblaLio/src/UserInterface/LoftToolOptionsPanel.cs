/*
 * Builds the loft tool's options panel from two groups: a blend group and a block-mesh group that
 * shows only a header. The blend group adds a column of checkboxes, bound by command name, and
 * three rows that each pair a checkbox with a slider: one for UV grid scale, one for start depth
 * and one for end depth. Each slider handler looks up the active window's active tool as a
 * LoftTool on every event and does nothing for any other tool. The UV slider snapshots the tool's
 * UV scale before a drag and rescales from that snapshot while the value changes. The depth
 * sliders write start_mag or end_mag and rebuild the tool from its selection.
 */
using System;

using OblaLio;
using OblaLio.Modeler;
using OblaLio.Properties;

namespace OblaLio.UserInterface
{
  internal class LoftToolOptionsPanel
  {
    internal BlendOptionsGroup blendOptionsGroup;
    internal BlockMeshOptionsGroup blockMeshOptionsGroup;

    public LoftToolOptionsPanel(IDynamicToolOptionsPanel panel, IHasIsActive hasIsActive)
    {
      AddGroups(panel, hasIsActive);
    }

    void AddGroups(IDynamicToolOptionsPanel panel, IHasIsActive hasIsActive)
    {
      blendOptionsGroup = new BlendOptionsGroup(panel, hasIsActive);
      blockMeshOptionsGroup = new BlockMeshOptionsGroup(panel);
    }

    internal sealed partial class BlendOptionsGroup : DynamicToolOptionsPanelGroupBuilder
    {
      private readonly ICheckBoxOption rotationalBlendCheckBoxItem;
      private readonly ICheckBoxOption sweptBlendCheckBoxItem;
      private readonly ICheckBoxOption periodicBlendCheckBoxItem;
      private readonly ICheckBoxOption ruledSurfacesCheckBoxItem;
      private readonly ICheckBoxOption clockItCheckBoxItem;
      private readonly ICheckBoxOption topoFormTextBoxItem;
      private readonly ICheckBoxOption sheetMetalBlendCheckBoxItem;
      private readonly ICheckBoxOption normalToCenterlineCheckBoxItem;
      private readonly ICheckBoxOption showUVCheckBoxItem;
      private readonly ICheckBoxOption blendDepthStartCheckBoxItem;
      private readonly ICheckBoxOption blendDepthEndCheckBoxItem;

      internal readonly ISliderOption<int> uvSliderDropDown;
      internal readonly ISliderOption<int> blendDepthStartDropDown;
      internal readonly ISliderOption<int> blendDepthEndDropDown;

      double uvScale;
      int startMagnitudeValue;
      int endMagnitudeValue;

      public BlendOptionsGroup(IDynamicToolOptionsPanel panel, IHasIsActive hasIsActive)
        : base(panel)
      {
        // Each slider receives the next index in creation order: 0 for UV, 1 for start depth and 2
        // for end depth.
        int index = 0;
        // The checkboxes appear in the panel in the order they are added to SubItems below, not in
        // the order they are created.
        this.rotationalBlendCheckBoxItem = this.CreateCheckBox("RotationalBlend");
        this.sweptBlendCheckBoxItem = this.CreateCheckBox("BlendCreateSweptBlend");
        this.periodicBlendCheckBoxItem = this.CreateCheckBox("PeriodicBlend");
        this.ruledSurfacesCheckBoxItem = this.CreateCheckBox("BlendCreateRuledSurfaces");
        this.clockItCheckBoxItem = this.CreateCheckBox("BlendClockIt");
        this.topoFormTextBoxItem = this.CreateCheckBox("BlendTopoForm");
        this.sheetMetalBlendCheckBoxItem = this.CreateCheckBox("BlendSheetMetal");
        this.normalToCenterlineCheckBoxItem = this.CreateCheckBox("NormalToCenterline");
        this.SubItems.Add(this.rotationalBlendCheckBoxItem);
        this.SubItems.Add(this.sweptBlendCheckBoxItem);
        this.SubItems.Add(this.periodicBlendCheckBoxItem);
        this.SubItems.Add(this.ruledSurfacesCheckBoxItem);
        this.SubItems.Add(this.clockItCheckBoxItem);
        this.SubItems.Add(this.topoFormTextBoxItem);
        this.SubItems.Add(this.sheetMetalBlendCheckBoxItem);
        this.SubItems.Add(this.normalToCenterlineCheckBoxItem);

        // A row container places the checkbox and its slider side by side as one sub-item.
        IOptionGroup uvRow = this.CreateRowContainer();
        this.showUVCheckBoxItem = this.CreateCheckBox("BlendShowUVgrid");
        this.uvSliderDropDown = this.CreateSliderDropdownButton(hasIsActive, index++);
        uvRow.SubItems.Add(this.showUVCheckBoxItem);
        uvRow.SubItems.Add(this.uvSliderDropDown);
        this.SubItems.Add(uvRow);

        IOptionGroup depthStartRow = this.CreateRowContainer();
        this.blendDepthStartCheckBoxItem = this.CreateCheckBox("BlendDepthStartValue");
        this.blendDepthStartDropDown = this.CreateSliderDropdownButton(hasIsActive, index++);
        depthStartRow.SubItems.Add(this.blendDepthStartCheckBoxItem);
        depthStartRow.SubItems.Add(this.blendDepthStartDropDown);
        this.SubItems.Add(depthStartRow);

        IOptionGroup depthEndRow = this.CreateRowContainer();
        this.blendDepthEndCheckBoxItem = this.CreateCheckBox("BlendDepthEndValue");
        this.blendDepthEndDropDown = this.CreateSliderDropdownButton(hasIsActive, index++);
        depthEndRow.SubItems.Add(this.blendDepthEndCheckBoxItem);
        depthEndRow.SubItems.Add(this.blendDepthEndDropDown);
        this.SubItems.Add(depthEndRow);

        // Each slider uses three events: before a change, while the value is changing and after it
        // settles.
        this.uvSliderDropDown.ValueBeforeChange += this.UvSliderDropDown_ValueBeforeChange;
        this.uvSliderDropDown.ValueChanging += this.UvSliderDropDown_ValueChanging;
        this.uvSliderDropDown.ValueChanged += this.UvSliderDropDown_ValueChanged;
        this.blendDepthStartDropDown.ValueBeforeChange += this.blendDepthStartDropDown_ValueBeforeChange;
        this.blendDepthStartDropDown.ValueChanging += this.blendDepthStartDropDown_ValueChanging;
        this.blendDepthStartDropDown.ValueChanged += this.blendDepthStartDropDown_ValueChanged;
        this.blendDepthEndDropDown.ValueBeforeChange += this.blendDepthEndDropDown_ValueBeforeChange;
        this.blendDepthEndDropDown.ValueChanging += this.blendDepthEndDropDown_ValueChanging;
        this.blendDepthEndDropDown.ValueChanged += this.blendDepthEndDropDown_ValueChanged;
      }

      private void UvSliderDropDown_ValueBeforeChange(object sender, EventArgs e)
      {
        // The direct cast requires the active window to implement IHostWindow. The as-cast then
        // yields null for any active tool other than a LoftTool.
        LoftTool tool = ((IHostWindow)InteractionWindow.ActiveWindow).ActiveTool as LoftTool;
        if (tool != null)
        {
          // The snapshot makes every later update scale from the value at the start of the drag,
          // so repeated events do not compound.
          this.uvScale = tool.loftOptions.UVscale;
        }
      }

      private void UvSliderDropDown_ValueChanging(object sender, EventArgs e)
      {
        LoftTool tool = ((IHostWindow)InteractionWindow.ActiveWindow).ActiveTool as LoftTool;
        if (tool != null)
        {
          // A value of 0 skips the update. Zero would give a factor of 1, which would restore the
          // snapshot scale.
          if (this.uvSliderDropDown.Value != 0)
          {
            this.UpdateUVScale(tool.loftOptions, InteractionWindow.ActiveWindow);
          }
        }
      }

      private void UvSliderDropDown_ValueChanged(object sender, EventArgs e)
      {
        LoftTool tool = ((IHostWindow)InteractionWindow.ActiveWindow).ActiveTool as LoftTool;
        if (tool != null)
        {
          if (this.uvSliderDropDown.Value != 0)
          {
            this.UpdateUVScale(tool.loftOptions, InteractionWindow.ActiveWindow);
          }
        }
      }

      private void blendDepthStartDropDown_ValueBeforeChange(object sender, EventArgs e)
      {
        LoftTool tool = ((IHostWindow)InteractionWindow.ActiveWindow).ActiveTool as LoftTool;

      }

      private void blendDepthStartDropDown_ValueChanging(object sender, EventArgs e)
      {
        LoftTool tool = ((IHostWindow)InteractionWindow.ActiveWindow).ActiveTool as LoftTool;
        if (tool != null)
        {
          if (this.blendDepthStartDropDown.Value != 0)
          {
            // The integer slider value is divided by 50.0, so 25 gives 0.5 and -50 gives -1.0.
            tool.start_mag = this.blendDepthStartDropDown.Value / 50.0;
            // Both magnitudes are passed, so the end magnitude keeps its last value while only the
            // start magnitude moves.
            tool.InitFromSelection(tool.start_mag, tool.end_mag);
          }
        }
      }

      private void blendDepthStartDropDown_ValueChanged(object sender, EventArgs e)
      {
        LoftTool tool = ((IHostWindow)InteractionWindow.ActiveWindow).ActiveTool as LoftTool;
        if (tool != null)
        {

          int start_mag = this.blendDepthStartDropDown.Value;

        }
      }

      private void blendDepthEndDropDown_ValueBeforeChange(object sender, EventArgs e)
      {
        LoftTool tool = ((IHostWindow)InteractionWindow.ActiveWindow).ActiveTool as LoftTool;

      }

      private void blendDepthEndDropDown_ValueChanging(object sender, EventArgs e)
      {
        LoftTool tool = ((IHostWindow)InteractionWindow.ActiveWindow).ActiveTool as LoftTool;
        if (tool != null)
        {
          if (this.blendDepthEndDropDown.Value != 0)
          {
            // This mirrors the start slider: 100 gives an end magnitude of 2.0, and the current
            // start magnitude is passed unchanged.
            tool.end_mag = this.blendDepthEndDropDown.Value / 50.0;
            tool.InitFromSelection(tool.start_mag, tool.end_mag);
          }
        }
      }

      private void blendDepthEndDropDown_ValueChanged(object sender, EventArgs e)
      {
        LoftTool tool = ((IHostWindow)InteractionWindow.ActiveWindow).ActiveTool as LoftTool;
        if (tool != null)
        {

          int start_mag = this.blendDepthStartDropDown.Value;

        }
      }
      /// <summary>
      /// A positive value v gives a factor of 1/(1+v/200), which shrinks the scale. A negative
      /// value gives 1+|v|/200, which grows it. For example, v=200 gives 0.5 and v=-200 gives 2, so
      /// equal and opposite positions give reciprocal factors. Dividing by 200.0 keeps the math in
      /// double, with no integer truncation.
      /// </summary>
      private void UpdateUVScale(UILoftOptions options, IInteractionWindow window)
      {
        double factor = 0.0;
        if (this.uvSliderDropDown.Value > 0)
        {
          factor = 1.0 / (1 + (this.uvSliderDropDown.Value) / 200.0);
        }
        else
        {
          factor = 1.0 - (this.uvSliderDropDown.Value) / 200.0;
        }

        // The result is narrowed to float for UILoftOptions. Only graphics are refreshed
        // afterwards, not the model.
        options.UVscale = (float)(this.uvScale * factor);
        window.UpdateScenes(UpdateSceneType.Graphics, false, false);
      }

      protected override string HeaderText
      {
        get
        {
          return Resources.GeneralOptionsGroup;
        }
      }

      protected override System.Drawing.Image HeaderImage
      {
        get
        {
          return ImageResources.ToolOptionsHeader16;
        }
      }
    }

    internal sealed partial class BlockMeshOptionsGroup : DynamicToolOptionsPanelGroupBuilder
    {
      /// <summary>
      /// This group adds no sub-items. It contributes only its header text and image.
      /// </summary>
      public BlockMeshOptionsGroup(IDynamicToolOptionsPanel panel)
        : base(panel)
      {
      }

      protected override string HeaderText
      {
        get
        {
          return Resources.AmiBlockOptions;
        }
      }

      protected override System.Drawing.Image HeaderImage
      {
        get
        {
          return ImageResources.AmiBlock16;
        }
      }
    }
  }
}

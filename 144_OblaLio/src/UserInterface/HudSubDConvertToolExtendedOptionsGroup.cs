/*
 * Builds the extended options panel for the SubD convert tool and stores every control it creates
 * on the handler, which then reads the inputs while this class only lays them out.
 * AddInputControls fills one group in order: the conversion-type combo, a keep-originals checkbox,
 * a mesh-to-SubD container and a SubD-to-mesh container. The SubD-to-mesh inputs start from the
 * user's mesh settings. UpdateVisibility shows at most one of the two direction containers, based
 * on the handler's state, and needs AddInputControls to have run first because the containers are
 * assigned there.
 */
namespace OblaLio.UserInterface
{
  using System;
  using Properties;

  internal sealed class HudSubDConvertToolExtendedOptionsGroup : DynamicToolOptionsPanelGroupBuilder
  {
    /// <summary>
    /// Receives every control built here, and its State drives UpdateVisibility.
    /// </summary>
    private readonly SubDConvertHandler _handler;
    /// <summary>
    /// Both containers are assigned only in AddInputControls and stay null until then.
    /// </summary>
    private IOptionGroup _subDToMeshContainer;
    private IOptionGroup _meshToSubDContainer;

    public HudSubDConvertToolExtendedOptionsGroup(
      IDynamicToolOptionsPanel extendedOptionsPanel,
      SubDConvertHandler handler)
      : base(extendedOptionsPanel, null, null, null, null)
    {
      _handler = handler;
    }

    protected override string HeaderText => string.Empty;

    /// <summary>
    /// Each indexed control takes the current index and then advances it, so the six indexed
    /// controls move it by six (0 in, 6 out), while the checkbox takes no index. Controls in a
    /// hidden container still use up their indices.
    /// </summary>
    public void AddInputControls(IDynamicToolOptionsPanel extendedOptionsPanel, ref int index)
    {
      IDynamicToolOptionsPanelGroup group = extendedOptionsPanel.CreateGroup(true);

      IOptionGroup conversionTypeContainer = group.CreateItemContainer(OptionGroupOrientation.Vertical);
      _handler.ConversionType = group.CreateComboInput(
        conversionTypeContainer.SubItems,
        () => Resources.SubDConvertType,
        SubDConvertHandler.ConversionTypes,
        _handler,
        index++);
      foreach (string position in SubDConvertHandler.ConversionTypes)
        _handler.ConversionType.SetItems(SubDConvertHandler.ConversionTypes, position);
      // Starts the combo on the first entry of ConversionTypes.
      _handler.ConversionType.SelectedIndex = 0;
      _handler.ConversionType.OverlayHelpId = "SubDConvertConversionType";
      group.SubItems.Add(conversionTypeContainer);

      group.SubItems.Add(group.CreateCheckBox("SubDConvertKeepOriginalBodies"));

      _meshToSubDContainer = group.CreateItemContainer(OptionGroupOrientation.Vertical);
      _handler.MeshToSubDConversionFitTol = CreateTextInputWithDefault(
              _meshToSubDContainer.SubItems,
              OptionValueType.Positive,
              () => Resources.MeshToSubDFitTolerance,
              _handler,
              index++);
      // Besides being positive-only, the fit tolerance is held at 0.00001 or more.
      _handler.MeshToSubDConversionFitTol.MinimumValue = 0.00001;
      _handler.MeshToSubDConversionFitTol.OverlayHelpId = "SubDConvertMeshToSubDConversionFitTolerance";
      group.SubItems.Add(_meshToSubDContainer);

      _subDToMeshContainer = group.CreateItemContainer(OptionGroupOrientation.Vertical);
      MeshSettings userSettings = UserSettings.Default.MeshSettings;
      _handler.SubDToMeshMaxDeviation = group.CreateTextInput(
        _subDToMeshContainer.SubItems,
        OptionValueType.Positive,
        () => Resources.SubDConvertMaxDeviation,
        _handler,
        index++);
      // The defaults are the mesh setting values at the moment the controls are built.
      _handler.SubDToMeshMaxDeviation.SetValue(userSettings.Deviation);
      _handler.SubDToMeshMaxDeviation.OverlayHelpId = "SubDConvertSubDToMeshMaxDeviation";

      //Controls for setting refinement
      _handler.SubDToMeshMaxAngle = group.CreateTextInput(
        _subDToMeshContainer.SubItems,
        OptionValueType.PositiveAngle,
        () => Resources.SubDConvertMaxAngle,
        _handler,
        index++);
      // The setting's angle and the 1 and 90 limits all pass through ToRadians, so the value and
      // its bounds share one unit on the input.
      _handler.SubDToMeshMaxAngle.SetValue(Numeric.Angle.ToRadians(userSettings.Angle));
      _handler.SubDToMeshMaxAngle.MinimumValue = Numeric.Angle.ToRadians(1.0);
      _handler.SubDToMeshMaxAngle.MaximumValue = Numeric.Angle.ToRadians(90.0);
      _handler.SubDToMeshMaxAngle.OverlayHelpId = "SubDConvertSubDToMeshMaxAngle";

      _handler.SubDToMeshAspectRatio = group.CreateSelfContainedCheckBoxTextInput(
        _subDToMeshContainer.SubItems,
        OptionValueType.Double,
        _handler,
        index++,
        "SubDConvertMeshAspectRatio");
      // The stored value passes through Math.Abs, so a setting of -4 shows as 4, and the aspect
      // ratio is then limited to 1 through 10.
      _handler.SubDToMeshAspectRatio.SetValue(Math.Abs(userSettings.AspectRatio));
      _handler.SubDToMeshAspectRatio.MinimumValue = 1;
      _handler.SubDToMeshAspectRatio.MaximumValue = 10;
      _handler.SubDToMeshAspectRatio.OverlayHelpId = "SubDConvertSubDToMeshAspectRatio";

      _handler.SubDToMeshMaxEdgeLength = group.CreateSelfContainedCheckBoxTextInput(
        _subDToMeshContainer.SubItems,
        OptionValueType.Length,
        _handler,
        index++,
        "SubDConvertMeshMaxEdgeLength");
      // As with the aspect ratio, a negative stored edge length is shown by its magnitude.
      _handler.SubDToMeshMaxEdgeLength.SetValue(Math.Abs(userSettings.MaxEdgeLength));
      _handler.SubDToMeshMaxEdgeLength.OverlayHelpId = "SubDConvertSubDToMeshMaxEdgeLength";
      group.SubItems.Add(_subDToMeshContainer);

      // Applies the current state at once, so only the matching direction container shows on first
      // display.
      UpdateVisibility();
    }

    /// <summary>
    /// Both containers are hidden when State is neither MeshToSubD nor SubDToMesh.
    /// </summary>
    public void UpdateVisibility()
    {
      _meshToSubDContainer.Visible = (_handler.State == SubDConvertHandler.ConvertState.MeshToSubD);
      _subDToMeshContainer.Visible = (_handler.State == SubDConvertHandler.ConvertState.SubDToMesh);
    }
  }
}

/*
 * Builds the options group for creating SubD primitives and hands each text input to the handler,
 * which keeps it as a property. The constructor adds a position section first, then one section
 * each for the cube, pyramid and torus. Each section is a label above an indented column of
 * inputs, and every shape dimension gets a minimum value. UpdateVisibility reads the handler's
 * selected primitive type and shows only the matching shape section. The position section is never
 * hidden, and since nothing in this class calls UpdateVisibility, the shape sections follow the
 * selection only when a caller invokes it.
 */
namespace OblaLio.UserInterface
{
  using System.Drawing;
  using Properties;

  internal sealed class SubDCreateOptionsGroup : DynamicToolOptionsPanelGroupBuilder
  {
    /// <summary>
    /// Receives every input built here, and its SelectedPrimitiveType drives UpdateVisibility.
    /// </summary>
    private readonly SubDCreateHandler _handler;
    /// <summary>
    /// Kept as a field but never toggled in UpdateVisibility, so the position inputs stay visible
    /// for every primitive type.
    /// </summary>
    private readonly IOptionGroup _positionContainer;
    // Cube
    private readonly IOptionGroup _cubeShapeContainer;
    // Pyramid
    private readonly IOptionGroup _pyramidShapeContainer;
    // Torus
    private readonly IOptionGroup _torusShapeContainer;

    /// <summary>
    /// All three shape containers are added visible and the constructor does not call
    /// UpdateVisibility, so until that call every shape's inputs show at once.
    /// </summary>
    public SubDCreateOptionsGroup(IDynamicToolOptionsPanel panel, SubDCreateHandler handler)
      : base(panel)
    {
      _handler = handler;
      // The same inputs, labels and indices as the heads-up group, position X to Z at 0 to 2, the
      // cube lengths 3 to 5, the pyramid lengths 6 to 8 and the torus radii 9 and 10.
      var groupIndex = 0;

      // Position X, Y and Z use OptionValueType.Length with no minimum, while every shape
      // dimension below uses PositiveLength with an explicit floor.
      _positionContainer = CreateItemContainer(OptionGroupOrientation.Vertical);
      var subPositionLabel = CreateLabel(() => Resources.SubDCreateToolOptionsPositionLabel);
      var subPositionContainer = CreateItemContainer(OptionGroupOrientation.Vertical);
      _handler.SubDCreatePositionX = CreateTextInputWithDefault(subPositionContainer.SubItems, OptionValueType.Length, () => Resources.SubDCreateToolOptionsPositionXLabel, _handler, groupIndex++, 0, true, true);
      _handler.SubDCreatePositionY = CreateTextInputWithDefault(subPositionContainer.SubItems, OptionValueType.Length, () => Resources.SubDCreateToolOptionsPositionYLabel, _handler, groupIndex++, 0, true, true);
      _handler.SubDCreatePositionZ = CreateTextInputWithDefault(subPositionContainer.SubItems, OptionValueType.Length, () => Resources.SubDCreateToolOptionsPositionZLabel, _handler, groupIndex++, 0, true, true);
      _positionContainer.SubItems.Add(subPositionLabel);
      // The label sits directly in the section and the inputs go inside a container wrapped by
      // CreateIndentedContainer, placed below it. Adding each section to SubItems after it is
      // filled keeps the sections in build order.
      _positionContainer.SubItems.Add(CreateIndentedContainer(subPositionContainer));
      SubItems.Add(_positionContainer);

      _cubeShapeContainer = CreateItemContainer(OptionGroupOrientation.Vertical);
      var cubeDimensionsLabel = CreateLabel(() => Resources.SubDCreateToolOptionsCubeLabel);
      var cubeDimensionsContainer = CreateItemContainer(OptionGroupOrientation.Vertical);
      _handler.SubDCreateCubeXLength = CreateTextInputWithDefault(cubeDimensionsContainer.SubItems, OptionValueType.PositiveLength, () => Resources.SubDCreateToolOptionsXLengthLabel, _handler, groupIndex++, 0, true, true);
      // Each cube side is held at 0.002 or more, and the pyramid sides use the same floor.
      _handler.SubDCreateCubeXLength.MinimumValue = 0.002;
      _handler.SubDCreateCubeYLength = CreateTextInputWithDefault(cubeDimensionsContainer.SubItems, OptionValueType.PositiveLength, () => Resources.SubDCreateToolOptionsYLengthLabel, _handler, groupIndex++, 0, true, true);
      _handler.SubDCreateCubeYLength.MinimumValue = 0.002;
      _handler.SubDCreateCubeZLength = CreateTextInputWithDefault(cubeDimensionsContainer.SubItems, OptionValueType.PositiveLength, () => Resources.SubDCreateToolOptionsZLengthLabel, _handler, groupIndex++, 0, true, true);
      _handler.SubDCreateCubeZLength.MinimumValue = 0.002;
      _cubeShapeContainer.SubItems.Add(cubeDimensionsLabel);
      _cubeShapeContainer.SubItems.Add(CreateIndentedContainer(cubeDimensionsContainer));
      SubItems.Add(_cubeShapeContainer);

      _pyramidShapeContainer = CreateItemContainer(OptionGroupOrientation.Vertical);
      var pyramidDimensionsLabel = CreateLabel(() => Resources.SubDCreateToolOptionsPyramidLabel);
      var pyramidDimensionsContainer = CreateItemContainer(OptionGroupOrientation.Vertical);
      // Reuses the cube's X, Y and Z label resources, so the two shapes show identical input
      // labels and differ only in their section label.
      _handler.SubDCreatePyramidXLength = CreateTextInputWithDefault(pyramidDimensionsContainer.SubItems, OptionValueType.PositiveLength, () => Resources.SubDCreateToolOptionsXLengthLabel, _handler, groupIndex++, 0, true, true);
      _handler.SubDCreatePyramidXLength.MinimumValue = 0.002;
      _handler.SubDCreatePyramidYLength = CreateTextInputWithDefault(pyramidDimensionsContainer.SubItems, OptionValueType.PositiveLength, () => Resources.SubDCreateToolOptionsYLengthLabel, _handler, groupIndex++, 0, true, true);
      _handler.SubDCreatePyramidYLength.MinimumValue = 0.002;
      _handler.SubDCreatePyramidZLength = CreateTextInputWithDefault(pyramidDimensionsContainer.SubItems, OptionValueType.PositiveLength, () => Resources.SubDCreateToolOptionsZLengthLabel, _handler, groupIndex++, 0, true, true);
      _handler.SubDCreatePyramidZLength.MinimumValue = 0.002;
      _pyramidShapeContainer.SubItems.Add(pyramidDimensionsLabel);
      _pyramidShapeContainer.SubItems.Add(CreateIndentedContainer(pyramidDimensionsContainer));
      SubItems.Add(_pyramidShapeContainer);

      _torusShapeContainer = CreateItemContainer(OptionGroupOrientation.Vertical);
      var torusDimensionsLabel = CreateLabel(() => Resources.SubDCreateToolOptionsTorusLabel);
      var torusDimensionsContainer = CreateItemContainer(OptionGroupOrientation.Vertical);
      _handler.SubDCreateTorusMajorRadius = CreateTextInputWithDefault(torusDimensionsContainer.SubItems, OptionValueType.PositiveLength, () => Resources.SubDCreateToolOptionsMajorRadiusLabel, _handler, groupIndex++, 0, true, true);
      // The torus floors differ: 0.001 for the major radius and half that, 0.0005, for the minor
      // radius.
      _handler.SubDCreateTorusMajorRadius.MinimumValue = 0.001;
      _handler.SubDCreateTorusMinorRadius = CreateTextInputWithDefault(torusDimensionsContainer.SubItems, OptionValueType.PositiveLength, () => Resources.SubDCreateToolOptionsMinorRadiusLabel, _handler, groupIndex++, 0, true, true);
      _handler.SubDCreateTorusMinorRadius.MinimumValue = 0.0005;
      _torusShapeContainer.SubItems.Add(torusDimensionsLabel);
      _torusShapeContainer.SubItems.Add(CreateIndentedContainer(torusDimensionsContainer));
      SubItems.Add(_torusShapeContainer);
    }

    protected override string HeaderText
    {
      get
      {
        return Resources.SubDCreateOptionsGroupHeaderText;
      }
    }

    protected override Image HeaderImage
    {
      get
      {
        return null;
      }
    }

    /// <summary>
    /// For Cube, Pyramid or Torus exactly one shape container ends up visible. For any other
    /// SelectedPrimitiveType no branch matches, and all three keep whatever visibility they had
    /// before.
    /// </summary>
    public void UpdateVisibility()
    {
      if (_handler.SelectedPrimitiveType == SubDPrimitiveType.Cube)
      {
        _cubeShapeContainer.Visible = true;
        _pyramidShapeContainer.Visible = false;
        _torusShapeContainer.Visible = false;
      }
      else if (_handler.SelectedPrimitiveType == SubDPrimitiveType.Pyramid)
      {
        _cubeShapeContainer.Visible = false;
        _pyramidShapeContainer.Visible = true;
        _torusShapeContainer.Visible = false;
      }
      else if (_handler.SelectedPrimitiveType == SubDPrimitiveType.Torus)
      {
        _cubeShapeContainer.Visible = false;
        _pyramidShapeContainer.Visible = false;
        _torusShapeContainer.Visible = true;
      }
    }
  }
}

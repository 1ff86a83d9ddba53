namespace OblaLio.UserInterface
{
  using System.Drawing;
  using Properties;

  /// <summary>
  /// Builds the options for creating subdivision primitives, with one shape container per primitive
  /// type.
  /// </summary>
  internal sealed class SubDCreateOptionsGroup : DynamicToolOptionsPanelGroupBuilder
  {
    private readonly SubDCreateHandler _handler;
    private readonly IOptionGroup _positionContainer;
    // Cube
    private readonly IOptionGroup _cubeShapeContainer;
    // Pyramid
    private readonly IOptionGroup _pyramidShapeContainer;
    // Torus
    private readonly IOptionGroup _torusShapeContainer;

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
    /// Shows only the container for the selected primitive. Any other type leaves all three
    /// containers exactly as they were, so each new primitive type needs its own branch here.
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

namespace OblaLio.UserInterface
{
  using Geometry;

  /// <summary>
  /// Click handler of the style painter tool: a click is passed to the tool, which picks the source
  /// or paints the target.
  /// </summary>
  internal class StylePainterToolHandler : AbstractClickInteractionHandler
  {
    private readonly IStylePainterTool tool;

    public StylePainterToolHandler(IInteractionWindow interactionWindow, IStylePainterTool tool)
      : base(interactionWindow)
    {
      this.tool = tool;
    }

    public override void StartClick(ILine cursorRay)
    {
      if (tool != null)
      {
        tool.Click();
      }
    }
  }
}

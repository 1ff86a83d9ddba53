/*
 * Forwards each click start to an optional interference tool and reports the base mouse operation
 * with drags suppressed.
 */
namespace OblaLio.UserInterface
{
  using Geometry;

  internal class InterferenceToolHandler : AbstractClickInteractionHandler
  {
    private readonly IInterferenceTool tool;

    public InterferenceToolHandler(IInteractionWindow interactionWindow, IInterferenceTool tool)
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

    public override MouseOperation MouseOperation
    {
      get
      {
        // A drag becomes None so this handler never claims drags, and every other operation passes
        // through unchanged.
        return base.MouseOperation != MouseOperation.Drag ? base.MouseOperation : MouseOperation.None;
      }
    }
  }
}

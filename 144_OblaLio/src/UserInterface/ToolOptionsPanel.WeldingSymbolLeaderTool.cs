/*
 * Window tool that creates a handler for the given leader and turns it on or off through
 * EnableHandler when IsEnabled changes, ignoring repeated values.
 */
using OblaLio.Annotations;
using OblaLio.Geometry;
using OblaLio.UserInterface;

namespace OblaLio.UserInterface
{
  internal class WeldingSymbolLeaderTool : WindowTool
  {
    private readonly WeldingSymbolLeaderToolHandler handler;

    public WeldingSymbolLeaderTool(IInteractionWindow window, ILeader leader) : base(window)
    {
      this.handler = new WeldingSymbolLeaderToolHandler(window, leader);
    }

    public override bool IsEnabled
    {
      get => base.IsEnabled;
      set
      {
        if (value == this.IsEnabled)
          return;
        base.IsEnabled = value;
        this.EnableHandler(handler, value);

      }
    }
  }
}

using System.Collections.Generic;

namespace OblaLio.UserInterface
{
  public partial class GraphicsSceneContext
  {
    /// <summary>
    /// Builds (or brings up to date) the display of each of the bodies now, rather than at the next display update,
    /// so that what a display gives its body (the part ids of its components) is there at once.
    /// </summary>
    public static void ForceUpdate(ICollection<INominalBody> bodies)
    {
      foreach (INominalBody body in bodies)
      {
        IBodyDisplay display = GetBodyDisplay(body);
        if (display != null)
          display.Validate();
      }
    }
  }
}

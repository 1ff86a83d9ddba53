using System.Collections.Generic;

namespace OblaLio.UserInterface
{
  public partial class GraphicsSceneContext
  {
    /// <summary>
    /// Whether any face of the body is hidden in the window (see HiddenFacesInternal).
    /// </summary>
    public static bool HasHiddenFaces(IDesignBody body, IHostWindow window)
    {
      Dictionary<INominalBody, HashSet<INominalFace>> hiddenFaces;
      INominalBody nominalBody = body as INominalBody;
      return window != null && nominalBody != null
        && HiddenFacesInternal.TryGetValue(window, out hiddenFaces) && hiddenFaces.ContainsKey(nominalBody);
    }
  }
}

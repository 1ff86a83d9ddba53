/*
 * Declares a tool that renders into a scene and view at a given pixel size, returning a bool, and
 * reports whether an evaluation is rendered.
 */
using OblaLio.Modeler;

namespace OblaLio.UserInterface
{
  public interface IRenderAnalysisTool
  {
    bool Render( GraphicsScene scene, IAbstractView view, double pixelSize, bool highLight );
    bool IsRendered( IEvaluation eval );
  }
}

/*
 * Declares one rendering: its visibility, model and view transforms, sketch, and a bounding box
 * computed for a given transform.
 */
using OblaLio.Sketch;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.UserInterface
{
  public interface IRendering
  {
    Visibility Visibility { get; }
    Matrix ModelTransform { get; }
    Matrix ViewTransform { get; }
    ISketch Sketch { get; }
    Box GetBoundingBox( Matrix trans );
  }
}

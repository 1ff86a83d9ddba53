/*
 * Describes a flag note around text. It has a type, a colour, a minimum width, margins, and
 * polylines and curves for drawing. Update takes the text, and Clone returns a separate note.
 */
namespace OblaLio.Annotations
{
  using System.Collections.Generic;
  using System.Drawing;
  using OblaLio.Geometry;

  public interface IFlagnote
  {
    FlagnoteType Type { get; }

    Color Color { get; set; }

    int MinimumWidthInChars { get; set; }

    MinimumFlagnoteWidth MinimumFlagnoteWidth { get; set; }

    ICollection<Point3D[]> Polylines { get; }

    ICollection<IHasCurve> Curves { get; }

    bool Update(IText text);

    IFlagnote Clone();

    double BottomMargin { get; }

    double TopMargin { get; }

    double LeftMargin { get; }

    double RightMargin { get; }

    /// <summary>
    /// Takes both the text and a model transform, so the curves it returns depend on both inputs.
    /// </summary>
    ICollection<ITrimmedCurve> TrimmedCurves(IText text, Matrix transformToModel);
  }
}

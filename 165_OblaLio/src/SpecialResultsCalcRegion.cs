/*
 * Describes a result-calculation region that is either a sphere, given by a frame and radius, or a
 * box. Each constructor fills all four fields and derives the missing form from the given one, so
 * every getter returns a value whichever shape was chosen.
 */
using OblaLio.Geometry;

namespace OblaLio
{
  public class SpecialResultsCalcRegion
  {
    public enum Shape
    {
      Sphere,
      Box
    }

    private Shape regionShape;

    private IFrame frame;

    private double radius;

    private Box regionBox;

    public SpecialResultsCalcRegion(IFrame frame, double radius)
    {
      this.radius = radius;
      this.frame = frame;
      this.regionBox = new Box(
          frame.Origin,
          frame.Origin + Frame.World.DirZ.UnitVector,
          frame.Origin - Frame.World.DirZ.UnitVector);

      this.regionShape = Shape.Sphere;
    }

    public SpecialResultsCalcRegion(Box box)
    {
      this.regionBox = box;
      this.frame = new Frame(
          box.Center,
          Frame.World.DirX,
          Frame.World.DirY);

      // The radius is half the box diameter: a diameter of 10 gives 5.
      this.radius = box.Diameter/2;

      this.regionShape = Shape.Box;
    }

    public Shape RegionShape
    {
      get { return regionShape; }
    }

    public IFrame RegionFrame
    {
      get { return frame; }
    }

    public double Radius
    {
      get { return this.radius; }
    }

    public Box RegionBox
    {
      get { return this.regionBox; }
    }
  }
}

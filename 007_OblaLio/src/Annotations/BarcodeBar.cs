using System;

namespace OblaLio.Annotations
{
  /// <summary>
  /// Represents a single bar of a barcode: a rectangle given by its corner (X, Y), width and height.
  /// </summary>
  [Serializable]
  public class BarcodeBar
  {
    private readonly double x;
    private readonly double y;
    private readonly double width;
    private readonly double height;

    public BarcodeBar(double x, double y, double width, double height)
    {
      this.x = x;
      this.y = y;
      this.width = width;
      this.height = height;
    }

    public double X
    {
      get { return this.x; }
    }

    public double Y
    {
      get { return this.y; }
    }

    public double Width
    {
      get { return this.width; }
    }

    public double Height
    {
      get { return this.height; }
    }
  }
}

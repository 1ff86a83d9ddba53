/*
 * Carries touch coordinates as doubles, while the base mouse arguments receive them truncated to
 * int; X and Y hide the base integer properties.
 */
using System;
using System.Windows.Forms;

namespace BrasaLia
{
  public class TouchEventArgs : MouseEventArgs
  {
    public TouchEventArgs(MouseButtons button, Int32 clicks, double x, double y, Int32 delta) :
      base(button, clicks, (int)x, (int)y, delta)
    {
      this.x = x;
      this.y = y;
    }

    public double X { get { return x; } }
    public double Y { get { return y; } }

    private double x;
    private double y;
  }
}

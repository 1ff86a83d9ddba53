/*
 * Holds a fixed pair of low and high double values, set by the public constructor and exposed
 * read-only.
 */
using System;

namespace OblaLio
{
  [Serializable]
  public class AxisCushion
  {
    private readonly double low;
    private readonly double high;

    private AxisCushion()
    {
    }

    public AxisCushion(
      double low,
      double high)
    {
      this.low = low;
      this.high = high;
    }

    public double Low => this.low;

    public double High => this.high;
  }
}

/*
 * Declares a disposable point of interest with a read-only 3D point, plus an offset, text, user
 * and expanded state that callers can change.
 */
using System;

using OblaLio.Geometry;

namespace OblaLio.UserInterface
{
  public interface IPointOfInterest : IDisposable
  {
    System.Drawing.Point Offset { get; set; }
    string Text { get; set; }
    string User { get; set; }
    bool Expanded { get; set; }
    Point3D Point { get; }
  }
}

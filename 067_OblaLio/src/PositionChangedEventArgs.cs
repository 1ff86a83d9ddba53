/*
 * Event data saying whether a position change came from an undo or from a redo.
 */
using System;

namespace OblaLio
{
  public class PositionChangedEventArgs : EventArgs
  {
    public DirectionType Direction { get; set; }

    public PositionChangedEventArgs ( DirectionType direction )
    {
      Direction = direction;
    }

    public enum DirectionType
    {
      Undo,
      Redo
    }
  }
}

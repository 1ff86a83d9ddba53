/*
 * Event data giving the direction of an undo manager roll: undo, redo or indeterminate.
 */
using System;

namespace OblaLio
{
  public class UndoManagerRollEventArgs : EventArgs
  {
    public RollDirection Direction { get; }

    public UndoManagerRollEventArgs ( RollDirection direction )
    {
      this.Direction = direction;
    }

    public enum RollDirection
    {
      Undo,
      Redo,
      Indeterminate
    }
  }
}

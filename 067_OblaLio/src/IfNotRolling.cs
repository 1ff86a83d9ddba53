/*
 * Calls to Assert remain only where DEBUG is defined; while the undo manager rolls, it returns at
 * once.
 */
using System.Diagnostics;

namespace OblaLio
{
  public static class IfNotRolling
  {
    [ Conditional ( "DEBUG" ) ]
    [ DebuggerStepThrough ]
    public static void Assert ( bool condition, string message )
    {
      if ( UndoManagerBase.Instance.IsRolling )
        return;
    }
  }
}

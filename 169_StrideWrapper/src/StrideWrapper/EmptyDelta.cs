/*
 * An undo-stream step that records no change. Rolling forward, rolling backward and severing all
 * do nothing, and disposing only forwards to the base class's cleanup.
 */
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace StrideWrapper
{
  internal class EmptyDelta : StrideDelta
  {
    public override void RollBackward()
    {
    }

    public override void RollForward()
    {
    }

    public override void Sever()
    {
    }

    public EmptyDelta(StrideUndoStream stream)
      : base(stream)
    {
    }

    [HandleProcessCorruptedStateExceptions]
    protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
    {
      if (A_0)
      {
        try
        {
        }
        finally
        {
          base.Dispose(true);
        }
      }
      else
      {
        base.Dispose(false);
      }
    }
  }
}

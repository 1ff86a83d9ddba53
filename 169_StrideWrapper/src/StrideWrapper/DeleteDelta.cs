using Stride;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace StrideWrapper
{
  internal partial class DeleteDelta : StrideDelta
  {
    public ValueType m_item;
    public bool m_severed;

    public override void Sever()
    {
      // Only sets the flag here; how it is used is up to other code.
      m_severed = true;
    }

    public DeleteDelta(StrideUndoStream stream, ValueType item)
      : base(stream)
    {
      bool isComplete = false;
      try
      {
        m_item = item;
        m_severed = false;
        isComplete = true;
      }
      finally
      {
        // Releases the base if construction does not reach the end.
        if (!isComplete)
          base.Dispose(true);
      }
    }

    [HandleProcessCorruptedStateExceptions]
    protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
    {
      if (A_0)
      {
        try
        {
          // FreeItem runs before the base dispose, and the finally block makes sure the base is
          // disposed even when FreeItem throws.
          FreeItem();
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

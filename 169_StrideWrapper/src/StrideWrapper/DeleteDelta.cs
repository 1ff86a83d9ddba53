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

    /// <summary>
    /// Takes the item out again in the Stride kernel.
    /// </summary>
    public override void RollForward()
    {
      throw new NotSupportedException("The Stride kernel is not available to remove an item.");
    }

    /// <summary>
    /// Brings the deleted item back in the Stride kernel.
    /// </summary>
    public override void RollBackward()
    {
      throw new NotSupportedException("The Stride kernel is not available to restore an item.");
    }

    /// <summary>
    /// Frees the deleted item in the Stride kernel once the delete can no longer be undone; a
    /// severed delta (dropped before it was redone) leaves the item alive.
    /// </summary>
    void FreeItem()
    {
      if (!m_severed)
        throw new NotSupportedException("The Stride kernel is not available to free an item.");
    }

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

/*
 * An undo-stream entry for an item created in the Stride kernel. Rolling it in either direction
 * throws NotSupportedException, so replaying this step fails. Severing it and disposing it free
 * nothing beyond what the base class holds.
 */
using Stride;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace StrideWrapper
{
  internal class CreateDelta : StrideDelta
  {
    public ValueType m_item;

    /// <summary>
    /// Brings the created item back in the Stride kernel.
    /// </summary>
    public override void RollForward()
    {
      throw new NotSupportedException("The Stride kernel is not available to restore an item.");
    }

    /// <summary>
    /// Takes the created item out again in the Stride kernel.
    /// </summary>
    public override void RollBackward()
    {
      throw new NotSupportedException("The Stride kernel is not available to remove an item.");
    }

    public override void Sever()
    {
    }

    public CreateDelta(StrideUndoStream stream, ValueType item)
      : base(stream)
    {
      // A throwing constructor leaves no object for the caller to dispose, so the finally block
      // releases the base state itself if the body did not finish.
      bool isComplete = false;
      try
      {
        m_item = item;
        isComplete = true;
      }
      finally
      {
        if (!isComplete)
          base.Dispose(true);
      }
    }

    /// <summary>
    /// A_0 is true when called through Dispose and false from the finalizer. There is no item to
    /// free here, so both paths only forward to the base.
    /// </summary>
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

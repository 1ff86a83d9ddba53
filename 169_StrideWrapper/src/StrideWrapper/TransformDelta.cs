/*
 * An undo-stream entry holding an item and the matrix that was applied to it in the Stride kernel.
 * Replaying the transform or its inverse throws NotSupportedException. Severing does nothing, and
 * disposal only runs the base class's cleanup.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace StrideWrapper
{
  internal class TransformDelta : StrideDelta
  {
    public ValueType m_item;
    /// <summary>
    /// This matrix is stored as given. RollBackward is documented to use its inverse, but no
    /// inverse is computed here.
    /// </summary>
    public OblaLio.Geometry.Matrix m_trans;

    /// <summary>
    /// Applies the transform to the item again in the Stride kernel.
    /// </summary>
    public override void RollForward()
    {
      throw new System.NotSupportedException("The Stride kernel is not available to transform an item.");
    }

    /// <summary>
    /// Applies the inverse transform to the item in the Stride kernel.
    /// </summary>
    public override void RollBackward()
    {
      throw new System.NotSupportedException("The Stride kernel is not available to transform an item.");
    }

    public override void Sever()
    {
    }

    public TransformDelta(StrideUndoStream stream, ValueType item, OblaLio.Geometry.Matrix trans)
      : base(stream)
    {
      // If either assignment does not finish, the finally block disposes the base state, because a
      // constructor that throws hands no object back to dispose later.
      bool constructed = false;
      try
      {
        m_item = item;
        m_trans = trans;
        constructed = true;
      }
      finally
      {
        if (!constructed)
          base.Dispose(true);
      }
    }

    /// <summary>
    /// When A_0 is true the call came through Dispose, and when false it came from the finalizer.
    /// Neither the item nor the matrix is released here.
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

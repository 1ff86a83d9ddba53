/*
 * Declares a serializable exception that has no message of its own; it is built empty or restored
 * from serialization data.
 */
using System;

namespace b
{
  [Serializable]
  class OpenMPWithMultipleAppdomainsException : System.Exception
  {
    protected OpenMPWithMultipleAppdomainsException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        : base(info, context)
    {
    }

    public OpenMPWithMultipleAppdomainsException()
    {
    }
  }
}

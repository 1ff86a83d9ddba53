using System;

namespace OblaLio.Api.V23
{
  /// <summary>
  /// Indicates an internal error in OblaLio that should be bubbled directly up to the user.
  /// </summary>
  [Serializable]
  public class InternalErrorException : System.ApplicationException
  {
    public InternalErrorException()
    {
    }

    /// <summary>
    /// This constructor lets the exception be deserialized when it crosses a remoting boundary to a
    /// client in another process.
    /// </summary>
    protected InternalErrorException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
  }
}

using System;

namespace OblaLio.Api.V19
{
  /// <summary>
  /// Indicates an internal error in OblaLio that should be bubbled directly up to the user. 
  /// </summary>
  [Serializable]
  public class InternalErrorException : System.ApplicationException
  {
    /// <include file='TrainDoc.xml' path='doc/class[@name="InternalErrorException"]/constructor[@name="Ctor1"]/*' />
    public InternalErrorException()
    {
    }

    /// <include file='TrainDoc.xml' path='doc/class[@name="InternalErrorException"]/constructor[@name="Ctor2"]/*' />
    public InternalErrorException(string message) : base(message)
    {
    }

    /// <include file='TrainDoc.xml' path='doc/class[@name="InternalErrorException"]/constructor[@name="Ctor3"]/*' />
    public InternalErrorException(string message, Exception innerException) : base(message, innerException)
    {
    }

    /// <summary>
    /// This constructor lets the exception be deserialized when it crosses a remoting boundary to a
    /// client in another process.
    /// </summary>
    protected InternalErrorException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
  }
}

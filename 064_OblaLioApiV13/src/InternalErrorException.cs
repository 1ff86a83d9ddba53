using System;
using System.Runtime.Serialization;

namespace OblaLio.Api.V13
{
  /// <summary>
  /// Provides a wrapper exception class. Should be used where an underlying (internal) exception cannot be exposed.
  /// </summary>
  [Serializable]
  public class InternalErrorException : ApplicationException
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="InternalErrorException"/> class.
    /// </summary>
    public InternalErrorException()
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="InternalErrorException"/> class with a specified error message.
    /// </summary>
    /// <param name="message">The error message that explains the reason for the exception.</param>
    public InternalErrorException(string message)
      : base(message)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="InternalErrorException"/> class with a specified error 
    /// message and a reference to the inner exception that is the cause of this exception.
    /// </summary>
    /// <param name="message">The error message that explains the reason for the exception.</param>
    /// <param name="innerException">The exception that is the cause of the current exception, or a null reference (<b>Nothing</b> in Visual Basic) if no inner exception is specified.</param>
    public InternalErrorException(string message, Exception innerException)
      : base(message, innerException)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="InternalErrorException"/> class with serialized data. 
    /// </summary>
    /// <param name="info">The <see cref="System.Runtime.Serialization.SerializationInfo"/> that holds the serialized
    /// object data about the exception being thrown.</param>
    /// <param name="context">The <see cref="System.Runtime.Serialization.StreamingContext"/> that contains contextual 
    /// information about the source or destination.</param>
    protected InternalErrorException(SerializationInfo info, StreamingContext context)
      : base(info, context)
    {
    }
  }
}

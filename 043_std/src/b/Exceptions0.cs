using System;

namespace b
{
  [Serializable]
  class ModuleLoadException : System.Exception
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="T:System.Exception"/> class using the provided serialization info.
    /// </summary>
    /// <param name="info">Serialization info</param>
    /// <param name="context">Streaming context</param>
    protected ModuleLoadException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) {}
    /// <summary>Initializes a new instance of the <see cref="T:System.Exception" /> class with a specified error message and a reference to the inner exception that is the cause of this exception.</summary>
    /// <param name="message">Message</param>
    /// <param name="innerException">The exception that is the cause of the current exception </param>
    public ModuleLoadException(string message, System.Exception innerException) : base(message, innerException) {}
    /// <summary>Initializes a new instance of the <see cref="T:System.Exception" /> class with a specified error message.</summary>
    /// <param name="message">The message that describes the error.</param>
    public ModuleLoadException(string message) : base(message) {}

    /// <summary>
    /// Text for a failure that happened while a module load failure was already being handled.
    /// </summary>
    public const string Nested = "A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n" ;
  }

  /// <summary>
  /// Holds both the primary load failure, as InnerException, and a second failure raised while
  /// handling it.
  /// </summary>
  [Serializable]
  class ModuleLoadExceptionHandlerException : ModuleLoadException
  {
    const string formatString = "\n{0}: {1}\n--- Start of primary exception ---\n{2}\n--- End of primary exception ---\n\n--- Start of nested exception ---\n{3}\n--- End of nested exception ---\n";

    protected ModuleLoadExceptionHandlerException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        : base(info, context)
    {
      // The nested exception is stored under its own key and has to be read back here, since the
      // base does not know about it.
      this.NestedException = (System.Exception)info.GetValue("NestedException", typeof(System.Exception));
    }

    public ModuleLoadExceptionHandlerException(string message, System.Exception innerException, System.Exception nestedException)
        : base(message, innerException)
    {
      this.NestedException = nestedException;
    }

    public System.Exception NestedException { get; set; }

    public override string ToString()
    {
      string innerExceptionString = this.InnerException == null ? string.Empty : this.InnerException.ToString();
      string nestedExceptionString = this.NestedException == null ? string.Empty : this.NestedException.ToString();

      // Null messages and null inner or nested exceptions print as empty strings, so formatting
      // never throws on missing parts.
      return string.Format(formatString, this.GetType(), this.Message == null ? string.Empty : this.Message, innerExceptionString ?? string.Empty, nestedExceptionString ?? string.Empty);
    }

    [System.Security.SecurityCritical]
    public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
    {
      base.GetObjectData(info, context);
      // The key must match the name read in the serialization constructor.
      info.AddValue("NestedException", this.NestedException, typeof(System.Exception));
    }
  }
}

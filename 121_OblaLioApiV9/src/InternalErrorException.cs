using System;

namespace OblaLio.Api.V9
{
	/// <summary>
	/// Serializable, so it can cross remoting boundaries; the protected constructor supports
	/// deserialization.
	/// </summary>
	[Serializable]
	public class InternalErrorException : System.ApplicationException
	{
		/// <summary>
		/// Constructor with no argument.
		/// </summary>
		public InternalErrorException() { }

		/// <summary>
		/// Constructor with error message.
		/// </summary>
		/// <param name="message">A string message about the exception.</param>
		public InternalErrorException(string message)
	   : base(message)
		{
		}

		/// <summary>
		/// Constructor with inner exception in it.
		/// </summary>
		/// <param name="message">A statement message about exception</param>
		/// <param name="innerException">exception thrown internally</param>
		public InternalErrorException(string message, Exception innerException)
		: base(message, innerException) { }

		/// <summary>
		/// Constructor used for deserialization.
		/// </summary>
		/// <param name="info">serialization data</param>
		/// <param name="context">serialization context</param>
		protected InternalErrorException(System.Runtime.Serialization.SerializationInfo info,
		   System.Runtime.Serialization.StreamingContext context)
		 : base(info, context) { }
	}
}

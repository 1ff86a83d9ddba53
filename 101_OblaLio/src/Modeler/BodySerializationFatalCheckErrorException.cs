namespace OblaLio.Modeler
{
	/// <summary>
	/// An exception thrown when a body has failed a fatal validity problem
	/// </summary>
	public class BodySerializationFatalCheckErrorException : ModelerException
	{
		/// <summary>
		/// The caller's description, placed after a fixed error code prefix.
		/// </summary>
		private readonly string message;

		/// <summary>
		/// Constructs a new instance of BodySerializationFatalCheckErrorException
		/// </summary>
		/// <param name="msg">A text description of the fatal check error</param>
		public BodySerializationFatalCheckErrorException(string msg)
			: base(typeof(BodySerialization), (int)BodySerialization.Failed)
		{
			// Stored as given; a null msg yields only the prefix.
			message = msg;
		}

		/// <summary>
		/// Message associated with this exception.
		/// For internal use.
		/// </summary>
		public override string Message
		{
			get
			{
				// The code prefix stays constant so the failure kind can be recognised regardless
				// of the text.
				return "SCDOC_LOAD_FATAL_CHECK_ERROR: " + message;
			}
		}
	}
}

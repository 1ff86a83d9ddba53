namespace OblaLio.Modeler
{
	/// <summary>
	/// An exception thrown when a body cannot be found in a modeler document
	/// </summary>
	public class BodySerializationMissingBodyException : ModelerException
	{
		/// <summary>
		/// The name of the body that was looked up and not found.
		/// </summary>
		private readonly string name;

		/// <summary>
		/// Constructs a new instance of BodySerializationMissingBodyException
		/// </summary>
		/// <param name="name">The name of the body that could not be found</param>
		public BodySerializationMissingBodyException(string name)
			: base(typeof(BodySerialization), (int)BodySerialization.Failed)
		{
			// Stored as given; a null name leaves the message ending right after the colon.
			this.name = name;
		}

		/// <summary>
		/// Message associated with this exception.
		/// For internal use.
		/// </summary>
		public override string Message
		{
			get
			{
				// The fixed code prefix identifies this failure kind.
				return "SCDOC_MISSING_BODY_ERROR: Could not find modeler body:" + name;
			}
		}
	}
}

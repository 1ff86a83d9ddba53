namespace OblaLio.Modeler
{
	/// <summary>
	/// An exception thrown when a modeler body cannot be serialized
	/// </summary>
	public class BodySerializationException : ModelerException
	{
		/// <summary>
		/// Constructs a new instance of BodySerializationException
		/// </summary>
		/// <param name="failure">The cause of the serialization failure</param>
		public BodySerializationException(BodySerialization failure)
			: base(typeof(BodySerialization), (int)failure)
		{
		}

		/// <summary>
		/// The cause for the serialization exception
		/// </summary>
		public new BodySerialization Failure
		{
			// Hides the base Failure to expose it typed; the cast holds because the constructor
			// stores the BodySerialization value as its integer.
			get { return (BodySerialization)base.Failure; }
		}
	}
}

namespace OblaLio.Modeler
{
	using System;
	
	/// <summary>
	/// This exception is thrown when a modeler is not able to perform a requested operation,
	/// because it is incompatible with an instance.
	/// </summary>
	public class IncompatibleException : ModelerException
	{
		/// <summary>
		/// Constructs an <see cref="IncompatibleException"/>.
		/// </summary>
		/// <param name="expected">The implementation that is required but is not available.</param>
		public IncompatibleException(ModelerImplementation expected) : base(typeof(ModelerImplementation), (int)expected)
		{
		}

		/// <summary>
		/// Gets a message that describes the current exception.
		/// </summary>
		public override string Message
		{
			get
			{
				Type type = FailureType;
				// Both names come from the ModelerImplementation enum: the expected value stored
				// when the exception was built and the type of the current default modeler.
				return string.Format("Expecting to have {0}, but instead have {1}.", Enum.GetName(type, Failure), Enum.GetName(type, DefaultModeler.Type));
			}
		}
	}
}

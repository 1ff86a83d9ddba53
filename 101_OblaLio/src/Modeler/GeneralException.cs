namespace OblaLio.Modeler
{
	/// <summary>
	/// Represents exceptions thrown by most geometry functions.
	/// </summary>
	/// <category>Exceptions</category>
	public class GeneralException : ModelerException
	{
		// ********************
		// methods
		// ********************

		/// <summary>
		/// Creates an <see cref="GeneralException"/> with the specified <paramref name="failure"/>.
		/// </summary>
		/// <param name="failure">The failure that caused the exception.</param>
		public GeneralException(GeneralFailure failure)
			: base(typeof(GeneralFailure), (int)failure)
		{
		}

        /// <summary>
        /// Casts the stored failure code back to GeneralFailure, the enum type given to the base
        /// constructor.
        /// </summary>
        public GeneralFailure Failure
        {
            get
            {
                return (GeneralFailure)base.Failure;
            }
        }
	}
}

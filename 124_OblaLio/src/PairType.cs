namespace OblaLio
{
	/// <summary>
	/// The pair type describes what mechanical constraint should be created to connect two contact regions.
	/// </summary>
	public enum PairType
	{
		/// <summary>
		/// Invalid. Defined to avoid issues with potentially-uninitialized values.
		/// </summary>
		Unknown,
		/// <summary>
		/// Automatically create Joints or Contacts
		/// </summary>
		Auto,
		/// <summary>
		/// Create a Contact.
		/// </summary>
		Contact,
		/// <summary>
		/// Create a Joint (e.g. a Nominal Weld).
		/// </summary>
		Joint
	};
}

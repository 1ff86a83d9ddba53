namespace OblaLio
{
	/// <summary>
	/// Represents the type of relationship between two definitions.
	/// </summary>
	public enum DependencyNature
	{
		/// <summary>
		/// The definition is a direct reference to an object in another definition.
		/// </summary>
		Direct,

		/// <summary>
		/// The definition is dependent on another definition, but not through 
		/// a direct reference.
		/// </summary>
		Indirect
	}

}

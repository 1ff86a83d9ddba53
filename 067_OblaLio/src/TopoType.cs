namespace OblaLio
{
	/// <summary>
	/// Possible types of topology.
	/// </summary>
	public enum TopoType
	{
		/// <summary>
		/// This generally indicates a body--either free floating or a child of a component.
		/// </summary>
		Body,
		/// <summary>
		/// An edge of a body.
		/// </summary>
		Edge,
		/// <summary>
		/// A face of a body.
		/// </summary>
		Face
	}
}

namespace OblaLio.Modeler
{
	/// <summary>
	/// An exception thrown when topological attributes cannot be found on a modeler body
	/// </summary>
	public class BodySerializationMissingTopologyException : ModelerException
	{
		/// <summary>
		/// Counts are kept separately so the message reports them as "faces/edges".
		/// </summary>
		private readonly string bodyName;
		private readonly int numMissingFaces;
		private readonly int numMissingEdges;

		/// <summary>
		/// Constructs a new instance of BodySerializationMissingTopologyException
		/// </summary>
		/// <param name="name">The name of the invalid body</param>
		/// <param name="nFaces">The number of face attributes missing</param>
		/// <param name="nEdges">The number of edge attributes missing</param>
		public BodySerializationMissingTopologyException(string name, int nFaces, int nEdges)
			: base(typeof(BodySerialization), (int)BodySerialization.Failed)
		{
			// Stored unchecked; a null name produces an empty name in the message.
			bodyName = name;
			numMissingFaces = nFaces;
			numMissingEdges = nEdges;
		}

		/// <summary>
		/// Message associated with this exception.
		/// For internal use.
		/// </summary>
		public override string Message
		{
			get
			{
				// Reads as the body name then missing face and edge counts, e.g. "Body1 3/1" for
				// three faces and one edge not found.
				return "SCDOC_MISSING_TOPOLOGY_ERROR: Could not find modeler faces/edges for body:" + bodyName + @" " + numMissingFaces + @"/" + numMissingEdges;
			}
		}
	}
}

using OblaLio.Geometry;

namespace OblaLio.Modeler
{
	/// <summary>
	/// An exception thrown when duplicate geometry id's are found on faces or edges
	/// </summary>
	public class BodySerializationDuplicateTopologyIdException : ModelerException
	{
		/// <summary>
		/// Counts are stored separately so the message can report faces and edges as "faces/edges".
		/// </summary>
		private readonly string bodyName;
		private readonly int numDuplicateFaces;
		private readonly int numDuplicateEdges;

		/// <summary>
		/// Constructs a new instance of BodySerializationDuplicateTopologyIdException
		/// </summary>
		/// <param name="name">The name of the duplicate body</param>
		/// <param name="nFaces">The number of duplicate face id's encountered</param>
		/// <param name="nEdges">The number of duplicate edge id's encountered</param>
		public BodySerializationDuplicateTopologyIdException(string name, int nFaces, int nEdges)
			: base(typeof(BodySerialization), (int)BodySerialization.Failed)
		{
			// No validation: a null name or negative counts are stored as given.
			bodyName = name;
			numDuplicateFaces = nFaces;
			numDuplicateEdges = nEdges;
		}

		/// <summary>
		/// Message associated with this exception.
		/// For internal use.
		/// </summary>
		public override string Message
		{
			get
			{
				// Reads as the body name followed by duplicate face and edge counts, e.g. "Body1
				// 2/0" for two duplicate faces and no duplicate edges.
				return "SCDOC_DUPLICATE_TOPOLOGY_ID_ERROR: Found duplicate face/edge ID attributes on modeler body:" + bodyName + @" " + numDuplicateFaces + @"/" + numDuplicateEdges;
			}
		}
	}
}

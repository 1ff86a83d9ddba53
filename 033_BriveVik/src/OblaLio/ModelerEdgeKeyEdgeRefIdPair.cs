/*
 * A value type that pairs an int modeler edge key with a uint edge reference id, both held in
 * public writable fields.
 */
namespace OblaLio
{
	public struct ModelerEdgeKeyEdgeRefIdPair
	{
		public int  ModelerEdgeKey;
		public uint EdgeRefId;

		public ModelerEdgeKeyEdgeRefIdPair(int modelerEdgeKey, uint edgeRefId)
		{
			this.ModelerEdgeKey = modelerEdgeKey;
			this.EdgeRefId      = edgeRefId;
		}
	}
}

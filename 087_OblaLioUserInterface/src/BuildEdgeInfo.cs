using System.Collections.Generic;
using DxWrapper;

namespace OblaLio.UserInterface
{
	/// <summary>
	/// The state of a build of shared-edge graphics (GraphicsScene.UpdateSharedEdgesGraphics): the vertex-buffer pages
	/// made so far, the vertex and index counts of the page being filled in the shared staging buffers, what one edge
	/// segment adds to each, and the page sizes, which keep that much headroom.
	/// </summary>
	internal struct BuildEdgeInfo
	{
		public List<VertexBuffer> vBlist;
		public int vc;
		public int ic;
		public int vrun;
		public int irun;
		public int vbSize;
		public int ibSize;
	}
}

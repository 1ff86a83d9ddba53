using DxWrapper;

namespace OblaLio.UserInterface
{
	/// <summary>
	/// Cached graphics of one physics condition: its spheres and arrows, the face and edge items
	/// of its locations (active ones, and ghost ones of the contacts tied to it, with the counts
	/// that split side one from side two) and the vertex buffer of their lines.
	/// </summary>
	internal class PcGraphics : PcGraphicsBase
	{
		internal PcArrow[] arrows;

		internal PhysicsGxItem[] activGx;

		internal PhysicsGxItem[] ghostGx;

		internal int activOne;

		internal int activAll;

		internal int ghostOne;

		internal int ghostAll;

		internal VertexBuffer lines;

		/// <summary>
		/// The runs of the contact faces and edges in the physics root item's contact buffers: a
		/// for the parts drawn over other geometry, v for the parts hidden behind it.
		/// </summary>
		internal RenderingRun aContactFaces;

		internal RenderingRun vContactFaces;

		internal RenderingRun aContactEdges;

		internal RenderingRun vContactEdges;

		/// <summary>The faces of the condition that glow when it is drawn; built once, then kept.</summary>
		internal SelectedFacePartItem[] faces;
	}
}

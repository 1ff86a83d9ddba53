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
	}
}

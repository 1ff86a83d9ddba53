/*
 * Event data that carries only a part id, held in a public uint field.
 */
namespace OblaLio
{
	using System;

	public class MeshGraphicsEventArgs : EventArgs
	{
		public uint PartId;
	}
}

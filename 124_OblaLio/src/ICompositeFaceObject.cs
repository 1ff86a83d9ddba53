using System.Collections.Generic;

namespace OblaLio
{
	/// <summary>
	/// An evaluation made up of nominal faces, such as a hole or a boundary condition; selecting
	/// it stands for selecting its faces.
	/// </summary>
	public interface ICompositeFaceObject : IEvaluation
	{
		ICollection<INominalFace> Faces { get; }
	}
}

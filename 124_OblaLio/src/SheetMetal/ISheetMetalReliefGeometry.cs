using System.Collections.Generic;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio.SheetMetal
{
	// WARNING: This is NOT an API interface
	// This may change at any time, without notice
	// This is NOT an SCModeling object
	public interface ISheetMetalReliefGeometry
	{
		/// <summary>
		/// Relief faces are returned as nominal faces, so they are matched by identity rather than
		/// by shape.
		/// </summary>
		ICollection<INominalFace> GetReliefFaces();
		ReliefLocation Location { get; }
		bool IsCorner { get; }
		/// <summary>
		/// Returns whether the relief was punched at the given point.
		/// </summary>
		bool Punch(SheetMetalBendReliefPoint reliefPoint);
	}
}

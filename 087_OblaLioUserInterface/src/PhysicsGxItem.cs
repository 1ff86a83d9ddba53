using System.Collections.Generic;
using DxWrapper;
using Matrix = OblaLio.Geometry.Matrix;

namespace OblaLio.UserInterface
{
	/// <summary>
	/// The graphics of one part that a physics condition touches: the face and edge runs of the
	/// part's mesh buffers, the datum plane displays and the runs of curve lines in the
	/// condition's line buffer, each split into visible (v) and hidden (h) ones. state says which
	/// of them are there; trans is the part's transform when it is not the identity.
	/// </summary>
	internal class PhysicsGxItem
	{
		internal PhysGxState state;

		internal Matrix trans;

		internal PartDisplay partDisplay;

		internal List<MeshRenderingRun> vFaces;

		internal List<MeshRenderingRun> hFaces;

		internal List<RenderingRun> vEdges;

		internal List<RenderingRun> hEdges;

		internal List<DatumPlaneDisplay> vDisplays;

		internal List<DatumPlaneDisplay> hDisplays;

		internal int vCurvesSet;

		internal int vCurvesCnt;

		internal int hCurvesSet;

		internal int hCurvesCnt;
	}
}

/*
 * Declares a slot relationship on a nominal body. It is a composite face relationship with an
 * axis, origin and direction, and it can report its faces, path and sweep trajectory with
 * distance. The stored settings come from its ISlotRelationshipDef.
 */
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Modeler;

namespace OblaLio
{
	public interface ISlotRelationship : ICompositeFaceRelationship, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, ICompositeRelationship, OblaLio.Geometry.IHasAxis, OblaLio.Geometry.IHasOrigin, OblaLio.Geometry.IHasDirection, IHasIndirectParentBody, OblaLio.Geometry.ITransformable, IHasMoniker<ISlotRelationship>
	{
		new IMoniker<ISlotRelationship> Moniker { get; }

		IMoniker<ISlotRelationship> GetTargetMoniker(IEvalContext sourceContext);

		ISlotRelationshipDef Definition { get; }

		INominalBody Parent { get; set; }

		bool GetEndFaces(out INominalFace end1, out INominalFace end2);

		ICollection<INominalFace> GetAllFaces();

		/// <summary>
		/// Fills four faces in one call: both sides and the same two ends that GetEndFaces returns.
		/// </summary>
		bool GetSlotFaces(out INominalFace side1, out INominalFace side2, out INominalFace end1, out INominalFace end2);

		ITrimmedCurve GetPath();

		bool GetSweepInformaiton(out CompositeCurve sweepTrajectory, out double sweepDistance);
	}
}

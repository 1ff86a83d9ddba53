/*
 * Stored side of a slot relationship: end faces kept as monikers, a sweep trajectory and a
 * distance. GetEvaluation yields the ISlotRelationship for a context.
 */
using System;
using System.Collections.Generic;
using OblaLio.Modeler;

namespace OblaLio
{
	public interface ISlotRelationshipDef : ICompositeFaceRelationshipDef, IDefinitionWithUpdate, IDefinition, ICloneable, OblaLio.Collections.ILinkedListNode<IDefinitionWithUpdate>, ICompositeRelationshipDef
	{
		ISlotRelationship GetEvaluation(IEvalContext context);

		ICollection<IMoniker<INominalFace>> EndFaces { get; }

		CompositeCurve SweepTrajectory { get; }

		double SweepDistance { get; }
	}
}

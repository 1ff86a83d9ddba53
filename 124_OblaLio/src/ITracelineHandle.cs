/*
 * An evaluation with a validity flag for a handle on a traceline. It has a handle type, an
 * optional position, and CreateOccurrence, which takes an IInstance.
 */
using System;
using OblaLio.Geometry;
using OblaLio.Xml.Serialization;

namespace OblaLio
{
	public interface ITracelineHandle : IValidEvaluation, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>
	{
		ITraceline Parent { get; set; }

		IOccurrence CreateOccurrence(IInstance instance);

		TracelineHandleType Type { get; }

		Point3D? Position { get; }
	}
}

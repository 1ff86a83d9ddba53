/*
 * Stores a snippet's reference face as a moniker and its point; GetEvaluation produces the
 * ISnippet.
 */
using System;
using OblaLio.Geometry;

namespace OblaLio
{
	public interface ISnippetDef : IDefinition, ICloneable
	{
		ISnippet GetEvaluation(IEvalContext context);

		IMoniker<INominalFace> ReferenceFace { get; set; }

		Point3D Point { get; set; }
	}
}

using System;
using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio
{
	/// <summary>
	/// Stored side of <see cref="IPatternMember"/>.
	/// </summary>
	public interface IPatternMemberDef : IDefinition, ICloneable
	{
		IPatternMember GetEvaluation(IEvalContext context);

		Matrix Transform { get; set; }

		IList<IMoniker<INominalFace>> Faces { get; }

		bool IsPatternOfBody(INominalBodyDef nomBodyDef);
	}
}

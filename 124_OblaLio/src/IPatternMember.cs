using System.Collections.Generic;
using OblaLio.Geometry;

namespace OblaLio
{
	/// <summary>
	/// A member of a face pattern: the faces of one copy of the patterned geometry.
	/// </summary>
	public interface IPatternMember : IPatternMemberBase, IEvaluation, IDeleteStateProvider, IHasMoniker<IEvaluation>, IHasMoniker<IPatternMember>, IBounded, IHasIndirectParentBody
	{
		new IMoniker<IPatternMember> Moniker { get; }

		new IMoniker<IPatternMember> GetTargetMoniker(IEvalContext sourceContext);

		new IPatternMemberDef Definition { get; }

		new IPattern Parent { get; set; }

		/// <summary>
		/// The member's faces, in the order the definition holds them; an entry is null where a
		/// face is not stored.
		/// </summary>
		IList<INominalFace> Faces { get; }

		bool IsPatternOfBody(INominalBody nomBody);
	}
}

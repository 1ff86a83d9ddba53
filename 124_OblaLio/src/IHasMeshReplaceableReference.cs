/*
 * Returns the evaluations that count as replaceable references for a mesh.
 */
using System.Collections.Generic;
using OblaLio.Properties;

namespace OblaLio
{
	public interface IHasMeshReplaceableReference
	{
		ICollection<IEvaluation> GetReplaceableReferences();
	}
}

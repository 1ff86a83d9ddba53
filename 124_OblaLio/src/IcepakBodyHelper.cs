/*
 * Extension methods treat a nominal body as an Icepak body only when it has exactly one
 * IIcepakBodyAspect child, and a null body has none.
 */
using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio
{
	public static class IcepakBodyHelper
	{
		public static bool IsIcepakBody(this INominalBody nomBody)
		{
			if (nomBody == null)
			{
				return false;
			}
			// Zero aspect children and two or more both give false.
			return ((IEvaluation)nomBody).GetChildren<IIcepakBodyAspect>().Count == 1;
		}

		public static bool TryGetIcepakBodyAspect(this INominalBody nomBody, out IIcepakBodyAspect icepakAspect)
		{
			if (nomBody == null)
			{
				return TryGetHelper.Failed<IIcepakBodyAspect>(out icepakAspect);
			}
			return CollectionHelper.TryGetSingleMember<IIcepakBodyAspect>((IEnumerable<IIcepakBodyAspect>)((IEvaluation)nomBody).GetChildren<IIcepakBodyAspect>(), out icepakAspect);
		}
	}
}

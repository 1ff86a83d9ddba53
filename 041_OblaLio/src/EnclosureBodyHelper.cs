/*
 * Finds the enclosure aspect among the children of an evaluated body or mesh. IsEnclosureBody is
 * true only when exactly one IEnclosureBodyAspect child exists. The TryGet overloads fail on null
 * input and otherwise let TryGetSingleMember pick the single child.
 */
using OblaLio.Collections;
using System.Collections.Generic;

namespace OblaLio
{
  public static class EnclosureBodyHelper
  {
    public static bool IsEnclosureBody(IDesignBody nomBody) => nomBody != null && ((IEvaluation) nomBody).GetChildren<IEnclosureBodyAspect>().Count == 1;

    public static bool IsEnclosureBody(IMesh meshBody) => meshBody != null && ((IEvaluation) meshBody).GetChildren<IEnclosureBodyAspect>().Count == 1;

    /// <summary>
    /// A null body fails through TryGetHelper.Failed, which must assign the out value, and no
    /// children are queried.
    /// </summary>
    public static bool TryGetEnclosureAspect(INominalBody nomBody, out IEnclosureBodyAspect enclosureAspect) => nomBody == null ? TryGetHelper.Failed<IEnclosureBodyAspect>(out enclosureAspect) : CollectionHelper.TryGetSingleMember<IEnclosureBodyAspect>((IEnumerable<IEnclosureBodyAspect>) ((IEvaluation) nomBody).GetChildren<IEnclosureBodyAspect>(), out enclosureAspect);

    public static bool TryGetEnclosureAspect(IMesh meshBody, out IEnclosureBodyAspect enclosureAspect) => meshBody == null ? TryGetHelper.Failed<IEnclosureBodyAspect>(out enclosureAspect) : CollectionHelper.TryGetSingleMember<IEnclosureBodyAspect>((IEnumerable<IEnclosureBodyAspect>) ((IEvaluation) meshBody).GetChildren<IEnclosureBodyAspect>(), out enclosureAspect);
  }
}

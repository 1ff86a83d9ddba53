using System.Collections.Generic;

namespace OblaLio.Api.V23
{
  static class InstanceHelper
  {
    /// <summary>
    /// Appends the content to the given child list in place, asserting it is not already present,
    /// and returns that same list.
    /// </summary>
    public static List<IDocObject> GetChildren(IInstance wrapper, List<IDocObject> children)
    {
      IDocObject content = wrapper.Content;
      if (!DocObjectHelper.IsBaseWrapper(content))
        OblaLio.Collections.CollectionHelper.AddAssertUnique(children, content);
      return children;
    }
  }
}

using System;

namespace OblaLio.Api.V23
{
  /// <summary>
  /// The style of a gusset: a flat or round gusset of given sizes, or an unknown one (as V19's).
  /// </summary>
  [Serializable]
  public abstract class GussetStyle
  {
    protected GussetStyle()
    { }
  }
}

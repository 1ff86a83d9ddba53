using System;

namespace OblaLio.Api.V23
{
  /// <summary>
  /// A gusset whose style is neither flat nor round (as V19's).
  /// </summary>
  [Serializable]
  public class UnknownGusset : GussetStyle
  {
    public UnknownGusset() : base()
    { }
  }
}

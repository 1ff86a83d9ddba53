using System;
using System.ComponentModel;

namespace OblaLio.Api.V23
{
  /// <summary>
  /// Creates the service objects of this API version (SingleCall.Create).
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public partial class SingleCall : MarshalByRefObject
  {
    /// <summary>
    /// Creates an instance of a remote type. In the program's main domain, where this version is
    /// built into the program, the instance is created directly; this version has no attach step
    /// for another domain, so there it is refused.
    /// </summary>
    public static TMarshalByRefObject Create<TMarshalByRefObject>()
      where TMarshalByRefObject : MarshalByRefObject, new()
    {
      if (AppDomain.CurrentDomain.IsMainDomain())
        return (TMarshalByRefObject)Activator.CreateInstance(typeof(TMarshalByRefObject));

      throw new InvalidOperationException("The API is not attached to a OblaLio session.");
    }
  }
}

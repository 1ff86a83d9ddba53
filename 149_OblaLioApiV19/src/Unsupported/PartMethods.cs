using System.Runtime.ExceptionServices;

using OblaLio.Api.V19;
using OblaLio.Api.V19.Geometry;
using OblaLio.Api.V19.Modeler;

namespace OblaLio.Api.V19.Unsupported
{
  /// <summary>
  /// Utility class used for unsupported part methods
  /// </summary>
  public class PartMethods
  {
    /// <summary>
    /// The factory is made on first use and kept; the null check has no lock, so two threads can
    /// each create one.
    /// </summary>
    private static UnsupportedPartMethodsStatic factory;

    /// <summary>
    /// Static instance of PartMethods class
    /// </summary>
    private static UnsupportedPartMethodsStatic Static
    {
      get
      {
        return factory ?? (factory = SingleCall.Create<UnsupportedPartMethodsStatic>());
      }
    }

    /// <summary>
    /// Suppress the active configuration
    /// </summary>
    public static void SuppressActiveConfiguration(Part part, bool suppress)
    {
      // The null check happens in the static helper, before any remote call is made.
      Static.SuppressActiveConfiguration (part, suppress);
    }

    /// <summary>
    /// Check the presence of groups
    /// </summary>
    public static bool HasGroups(Part part)
    {
      // Returns false when the part has no stored selection table; see the helper for which
      // selections count.
      return Static.HasGroups (part);
    }
  }
}

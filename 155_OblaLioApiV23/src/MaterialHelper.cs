using System;

namespace OblaLio.Api.V23
{
  /// <summary>
  /// type to help with frequently used material checks
  /// </summary>
  static class MaterialHelper
  {
    /// <summary>
    /// helper method to check if a material belongs to the correct document
    /// </summary>
    /// <param name="subject">The model object the material will be assigned to</param>
    /// <param name="material">The OblaLio.IMaterial to check</param>
    /// <param name="argName">The parameter name where the IMaterial material is stored</param>
    public static void CheckContext(global::OblaLio.IHasMaterial subject, global::OblaLio.IMaterial material, string argName)
    {
      // A null material passes, so it can be used to clear an assignment. Otherwise the material
      // and the subject must share the same context.
      if (material != null && material.Context != subject.Context)
        throw new ArgumentException("The material does not belong to the correct document.", argName);
    }
  }
}

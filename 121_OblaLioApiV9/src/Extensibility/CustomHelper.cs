/*
 * Connects an add-in to custom objects. Each method treats the add-in as ICustomObjectSupport,
 * wraps the internal custom object with CustomObject.Wrap, calls the add-in, and converts any
 * result back to internal types. Transform runs inside Command.Execute and Copy inside
 * Command.Result. The other methods call the add-in directly.
 */
using OblaLio.Api.V9.Internal;

namespace OblaLio.Api.V9.Extensibility
{
  public static class CustomHelper
  {
    /// <summary>
    /// Returns its argument unchanged, so Support(addIn) is only a conversion of the AddIn to
    /// ICustomObjectSupport.
    /// </summary>
    private static ICustomObjectSupport Support(this ICustomObjectSupport support)
    {
      return support;
    }

    public static System.Collections.Generic.ICollection<string> GetCustomTypes(AddIn addIn)
    {
      return Support(addIn).CustomTypes;
    }

    public static bool IsAlive(AddIn addIn, ICustomObjectDef customDef)
    {
      // Evaluates the definition in the context of its own document before the add-in is asked
      // whether it is alive.
      var custom = customDef.GetEvaluation(DocManager.Instance.GetContext(customDef.Document));
      return Support(addIn).IsAlive(CustomObject.Wrap(custom));
    }

    public static void Update(AddIn addIn, OblaLio.ICustomObject custom)
    {
      Support(addIn).Update(CustomObject.Wrap(custom));
    }

    public static bool TryGetTransformFrame(AddIn addIn, OblaLio.ICustomObject custom,
      out OblaLio.Geometry.IFrame internalFrame, out OblaLio.Geometry.Transformations internalTransformations)
    {
      Geometry.Frame frame;
      Geometry.Transformations transformations;
      if (!Support(addIn).TryGetTransformFrame(CustomObject.Wrap(custom), out frame, out transformations))
      {
        // TryGetHelper.Failed assigns both out parameters and supplies the return value.
        return TryGetHelper.Failed<OblaLio.Geometry.IFrame, OblaLio.Geometry.Transformations>(
          out internalFrame, out internalTransformations);
      }
      // The frame and transformations are converted back to internal types only after the add-in
      // reports success.
      internalFrame = Geometry.Frame.Unwrap("frame", frame);
      internalTransformations = Geometry.TransformationsHelper.ToInternal(transformations);
      return true;
    }

    public static void Transform(AddIn addIn, OblaLio.ICustomObject custom, OblaLio.Geometry.Matrix trans)
    {
      Command.Execute(() => Support(addIn).Transform(CustomObject.Wrap(custom), Geometry.Matrix.Wrap(trans)));
    }

    public static OblaLio.ICustomObject Copy(AddIn addIn, OblaLio.ICustomObject custom)
    {
      return Command.Result(() => CustomObject.Unwrap("return", Support(addIn).Copy(CustomObject.Wrap(custom))));
    }
  }
}

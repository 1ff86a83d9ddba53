/*
 * Narrows the identity members to design-curve types and exposes the IDesignCurveParent that holds
 * the curve. It redeclares Shape as a settable ITrimmedCurve, which hides the inherited Shape, and
 * adds a Copy method that returns an IDesignCurve.
 */
using OblaLio.Api.V9.Geometry;

namespace OblaLio.Api.V9
{
  /// <summary>
  /// Describes a design curve.
  /// </summary>
  public interface IDesignCurve : IWireCurve, IHasTrimmedCurve, IHasShape, ITransformable, IHasVisibility, IHasCurveShape
  {
    new Moniker<IDesignCurve> Moniker { get; }
    new DesignCurve Master { get; }
    new IDesignCurve Original { get; }
    new IDesignCurve GetOccurrence(System.Collections.Generic.IList<Instance> pathToMaster);
    new IDesignCurve GetOccurrence(Instance instance);
    new IDesignCurve GetOccurrence(IDocObject companionOcc);

    /// <inheritdoc/>
    IDesignCurveParent Parent { get; }

    /// <inheritdoc/>
    new ITrimmedCurve Shape { get; set; }

    /// <inheritdoc/>
    IDesignCurve Copy();
  }
}

/*
 * Describes a derived point geometry attached to an annotation, identified by an annotation
 * moniker and a connect tag. Its three evaluation methods follow the try pattern. Each returns
 * whether it succeeded for the given context, and callers should read the out value only when the
 * result is true.
 */
namespace OblaLio.Annotations
{
  using System;
  using OblaLio;
  using OblaLio.Geometry;

  public interface IDerivedPointOnAnnotation : IDerivedPointGeometry, IDerivedGeometry, IDerivedObject, IHasDeterminants, ICheckIsValid, ICopyRemappable<IDerivedObject>, IEquatable<IDerivedObject>, ICopyFreezeable<IDerivedObject>, ICopyReversible<IDerivedObject>, ICopyRemappable<IDerivedGeometry>, IEquatable<IDerivedGeometry>, Xml.Serialization.IHasXmlUnknownData, Xml.Serialization.IXmlUnknownDataEventProvider, ICopyFreezeable<IDerivedGeometry>, ICopyReversible<IDerivedGeometry>, IHasExtremes, IHasNormal
  {
    /// <summary>
    /// The outer and inner points are evaluated separately, so one can succeed while the other
    /// fails.
    /// </summary>
    bool TryEvaluateOuterPoint(IEvalContext context, out Point3D point);

    bool TryEvaluateInnerPoint(IEvalContext context, out Point3D point);

    bool TryEvaluateNormal(IEvalContext context, out Direction direction);

    IAnnotationConnectPointTag ConnectTag { get; }

    IMoniker<IAnnotation> AnnotationMoniker { get; }
  }
}

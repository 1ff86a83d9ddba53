/*
 * Defines an annotation's evaluated frame. It can produce copies with a new frame form, refresh
 * itself from an annotation definition, and receive update notifications from its owner. It also
 * answers whether the owner can be rotated or translated, or is positioned relative to a
 * reference.
 */
namespace OblaLio.Annotations
{
  using System;
  using OblaLio;
  using OblaLio.Geometry;

  [OblaLio.Xml.Serialization.XmlFallback(typeof(StubEvaluatedAnnotationFrame))]
  public interface IEvaluatedAnnotationFrame : IEvaluatedFrame<IAnnotation>, IEvaluatedObject<IAnnotation>, IHasEvaluatedDeterminants<IAnnotation>, ICheckIsValid, ICopyRemappable<IEvaluatedObject<IAnnotation>>, IEquatable<IEvaluatedObject<IAnnotation>>, Xml.Serialization.IHasXmlUnknownData, Xml.Serialization.IXmlUnknownDataEventProvider, ICopyRemappable<IEvaluatedFrame<IAnnotation>>, ICopyRemappable<IEvaluatedAnnotationFrame>, ICloneable<IEvaluatedAnnotationFrame>, ICloneable
  {
    /// <summary>
    /// selectionEps defaults to null here; use the four-argument overload to pass updateSchema
    /// explicitly.
    /// </summary>
    IEvaluatedAnnotationFrame CopyAndSetForm(IFrame frame, IAnnotation owner, Nullable<double> selectionEps = null);

    IEvaluatedAnnotationFrame CopyAndSetForm(IFrame frame, IAnnotation owner, Nullable<double> selectionEps, bool updateSchema);

    bool Update(IAnnotationDef def);

    /// <summary>
    /// This typed overload sits beside the IEquatable&lt;IEvaluatedObject&lt;IAnnotation&gt;&gt;
    /// equality inherited above.
    /// </summary>
    bool Equals(IEvaluatedAnnotationFrame other);

    void OnAnnotationUpdated(IAnnotation owner);

    /// <summary>
    /// Kept separate from OnAnnotationUpdated, so an implementation can handle the two
    /// notifications differently.
    /// </summary>
    void OnAnnotationUpdatedOutsideCommand(IAnnotation owner);

    bool UseNominalTextBox { get; }

    bool IsRelativeToReference(IAnnotation owner);

    bool CanBeRotated(IAnnotation owner);

    bool CanBeTranslated(IAnnotation owner);
  }
}

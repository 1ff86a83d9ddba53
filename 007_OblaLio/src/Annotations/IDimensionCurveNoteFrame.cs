/*
 * Defines an evaluated annotation frame tied to a dimension curve, with optional shoulder data and
 * a settable default shoulder position. Most queries take the owning annotation as a parameter
 * instead of reading it from the frame. New frames come from Clone, CreateModifiedCopy and
 * CreateInstance, while SetShiftedOrigin returns nothing.
 */
namespace OblaLio.Annotations
{
  using System;
  using OblaLio;
  using OblaLio.Geometry;

  public interface IDimensionCurveNoteFrame : IEvaluatedAnnotationFrame, IEvaluatedFrame<IAnnotation>, IEvaluatedObject<IAnnotation>, IHasEvaluatedDeterminants<IAnnotation>, ICheckIsValid, ICopyRemappable<IEvaluatedObject<IAnnotation>>, IEquatable<IEvaluatedObject<IAnnotation>>, Xml.Serialization.IHasXmlUnknownData, Xml.Serialization.IXmlUnknownDataEventProvider, ICopyRemappable<IEvaluatedFrame<IAnnotation>>, ICopyRemappable<IEvaluatedAnnotationFrame>, ICloneable<IEvaluatedAnnotationFrame>, ICloneable, ICloneable<IDimensionCurveNoteFrame>, ICopyReversible<IDimensionCurveNoteFrame>
  {
    IDimensionCurveNoteFrame Clone();

    IIntervalOffset GetIntervalOffset(IAnnotation owner);

    bool TryGetPointOnCurve(IAnnotation owner, out Point3D point);

    /// <summary>
    /// Both out values are nullable, so a true result does not by itself guarantee that either
    /// value is set.
    /// </summary>
    bool TryGetInsideAndOutsideParameters(IAnnotation owner, out Nullable<double> insideProportion, out Nullable<double> outsideParameter);

    Nullable<DimensionShoulderData> ShoulderData { get; }

    Nullable<DimensionShoulderPosition> DefaultShoulderPosition { get; set; }

    /// <summary>
    /// Takes the two candidate shoulder points so the check can be made before any change is
    /// applied.
    /// </summary>
    bool CanDragShoulder(IAnnotation owner, Point3D leftShoulderPoint, Point3D rightShoulderPoint);

    /// <summary>
    /// Returns a new frame instead of changing this one, and the nullable parameter admits null
    /// shoulder data.
    /// </summary>
    IDimensionCurveNoteFrame CreateModifiedCopy(Nullable<DimensionShoulderData> shoulderData);

    IDimensionCurveNoteFrame CreateInstance(IAnnotation owner, IEvaluationWithDimensionCurve leaderCurve, IIntervalOffset offset, IDimensionCurveNoteFrame other);

    /// <summary>
    /// Takes the shifted origin together with an angle and separate horizontal and vertical shifts.
    /// </summary>
    void SetShiftedOrigin(IAnnotation owner, Point3D shiftedOrigin, double angle, double horzShift, double vertShift);
  }
}

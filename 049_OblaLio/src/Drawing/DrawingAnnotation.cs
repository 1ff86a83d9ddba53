/*
 * Declares two annotation-frame contracts that share one long base list covering evaluation,
 * copy-remapping, cloning, equality and XML unknown data. One adds a side flag and a starting
 * offset, and the other resolves a drawing view from an owning annotation.
 */
using OblaLio.Annotations;
using OblaLio.Xml.Serialization;
using System;

namespace OblaLio.Drawing
{
    public interface IDrawingViewSectionArrowsFrame : IEvaluatedAnnotationFrame, IEvaluatedFrame<IAnnotation>, IEvaluatedObject<IAnnotation>, IHasEvaluatedDeterminants<IAnnotation>, ICheckIsValid, ICopyRemappable<IEvaluatedObject<IAnnotation>>, IEquatable<IEvaluatedObject<IAnnotation>>, IHasXmlUnknownData, IXmlUnknownDataEventProvider, ICopyRemappable<IEvaluatedFrame<IAnnotation>>, ICopyRemappable<IEvaluatedAnnotationFrame>, ICloneable<IEvaluatedAnnotationFrame>, ICloneable
    {
        /// <summary>
        /// Get-only, like InitialOffset below, so this contract gives callers no way to change
        /// either value.
        /// </summary>
        bool IsLeft { get; }
        double InitialOffset { get; }
    }

    public interface IEvaluatedAnnotationFrameRelativeToView : IEvaluatedAnnotationFrame, IEvaluatedFrame<IAnnotation>, IEvaluatedObject<IAnnotation>, IHasEvaluatedDeterminants<IAnnotation>, ICheckIsValid, ICopyRemappable<IEvaluatedObject<IAnnotation>>, IEquatable<IEvaluatedObject<IAnnotation>>, IHasXmlUnknownData, IXmlUnknownDataEventProvider, ICopyRemappable<IEvaluatedFrame<IAnnotation>>, ICopyRemappable<IEvaluatedAnnotationFrame>, ICloneable<IEvaluatedAnnotationFrame>, ICloneable
    {
        /// <summary>
        /// The owner is passed in on each call, so the view is resolved for whichever annotation
        /// asks.
        /// </summary>
        IDrawingView GetView(IAnnotation owner);
    }
}

/*
 * A frame evaluation with no state of its own that passes each request to the evaluated frame of
 * the owner's parent annotation. Every forwarding method first calls GetParent, which takes the
 * owner's Parent as an IAnnotation and then that parent's EvaluatedFrame. If either one is
 * missing, the method returns null, an empty collection or false. Requests are forwarded with the
 * parent as owner, so results describe the parent's frame. Remapped copies are never produced,
 * Clone returns a new instance, and equality is by reference.
 */
using System;
using System.Collections.Generic;


using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Xml.Serialization;

namespace OblaLio.Annotations
{
    public class ImplicitNoteProxyEvaluatedFrame : IEvaluatedAnnotationFrame
    {
        #region IEvaluatedAnnotationFrame

        /// <inheritdoc/>
        public IEvaluatedAnnotationFrame CopyAndSetForm(IFrame frame, IAnnotation owner, double? selectionEps)
        {
            // Returns null when there is no parent frame. Otherwise it converts the frame given
            // for the note into the parent's frame with GetDeterminantFrameFromDependent and
            // returns the parent frame's copy, not a new proxy.
            if (!GetParent(owner, out var ownerParent, out var ownerParentFrame))
                return null;
            IFrame frameParent = Annotation.GetDeterminantFrameFromDependent(owner, frame, ownerParent);
            return ownerParentFrame.CopyAndSetForm(frameParent, ownerParent, selectionEps);
        }

        /// <inheritdoc/>
        public IEvaluatedAnnotationFrame CopyAndSetForm(IFrame frame, IAnnotation owner, double? selectionEps, bool updateSchema)
        {
            // Same route as the three-argument overload, with updateSchema passed on to the parent
            // frame.
            if (!GetParent(owner, out var ownerParent, out var ownerParentFrame))
                return null;
            IFrame frameParent = Annotation.GetDeterminantFrameFromDependent(owner, frame, ownerParent);
            return ownerParentFrame.CopyAndSetForm(frameParent, ownerParent, selectionEps, updateSchema);
        }

        /// <inheritdoc/>
        public bool UseNominalTextBox => LegacyBehavior.IsLegacy(1.216) ? false : true;

        /// <inheritdoc/>
        public bool Update(IAnnotationDef def) => false;

        /// <inheritdoc/>
        public bool Equals(IEvaluatedAnnotationFrame other) => this == other;

        /// <inheritdoc/>
        public void OnAnnotationUpdated(IAnnotation owner) { }

        /// <inheritdoc/>
        public void OnAnnotationUpdatedOutsideCommand(IAnnotation owner) { }

        /// <inheritdoc/>
        public IFrame EvaluatedObject(IAnnotation parent)
        {
            // Answers with the given annotation's own Frame, not the parent's; a null annotation
            // gives null.
            if (parent == null)
                return null;
            return parent.Frame;
        }

        /// <summary>
        /// The generic interface view uses the three-argument overload, so no updateSchema value is
        /// passed.
        /// </summary>
        IEvaluatedFrame<IAnnotation> IEvaluatedFrame<IAnnotation>.CopyAndSetForm(IFrame frame, IAnnotation parent, double? selectionEps) => this.CopyAndSetForm(frame, parent, selectionEps);

        object IEvaluatedObject<IAnnotation>.EvaluatedObject(IAnnotation owner) => this.EvaluatedObject(owner);

        /// <summary>
        /// Succeeds only when the owner is not null, its Parent is an IAnnotation and that parent
        /// has an EvaluatedFrame. Callers use the out values only after a true result.
        /// </summary>
        private static bool GetParent(IAnnotation owner, out IAnnotation ownerParent, out IEvaluatedAnnotationFrame ownerParentFrame)
        {
            if (owner == null)
                return TryGetHelper.Failed(out ownerParent, out ownerParentFrame);
            ownerParent = owner.Parent as IAnnotation;
            if (ownerParent == null)
                return TryGetHelper.Failed(out ownerParent, out ownerParentFrame);
            ownerParentFrame = ownerParent.EvaluatedFrame;
            // Here the parent is known but has no frame; the method returns false with ownerParent
            // still set.
            if (ownerParentFrame == null)
                return false;
            return true;
        }

        /// <inheritdoc/>
        public ICollection<IEvaluation> Determinants(IAnnotation owner)
        {
            // The note's determinants are those of its parent; with no parent frame the result is
            // the shared empty collection.
            if (!GetParent(owner, out var ownerParent, out var ownerParentFrame))
                return EmptyCollection<IEvaluation>.Default;

            return ownerParentFrame.Determinants(ownerParent);
        }

        /// <inheritdoc/>
        public bool IsDependentOn(IAnnotation owner, IEvaluation possibleDeterminant)
        {
            // The dependency test runs against the parent, so a note depends on whatever its
            // parent depends on.
            if (!GetParent(owner, out var ownerParent, out var ownerParentFrame))
                return false;

            return ownerParentFrame.IsDependentOn(ownerParent, possibleDeterminant);
        }

        #endregion

        #region ICheckIsValid
        /// <inheritdoc/>
        public bool IsValid(IDocument doc) => true;

        #endregion

        #region ICopyRemappable Members

        /// <inheritdoc/>
        [Obsolete("Specifying an object state sender context is deprecated.")]
        public bool TryCreateRemappedCopy(
            IEvalContext myOldContext,
            IEvalContext myNewContext,
            RemapEvaluation remapDelegate,
            out IEvaluatedObject<IAnnotation> copy)
        {
            // Remapped copies are not supported; every TryCreateRemappedCopy overload reports
            // failure.
            return TryGetHelper.Failed(out copy);
        }

        /// <inheritdoc/>
        public bool TryCreateRemappedCopy(
            RemapMoniker remapDelegate,
            out IEvaluatedObject<IAnnotation> copy)
        {
            return TryGetHelper.Failed(out copy);
        }

        /// <inheritdoc/>
        public bool Equals(IEvaluatedObject<IAnnotation> other) => this == other;
        #endregion

        #region IHasXmlUnknownData Members

        /// <summary>
        /// The proxy never holds unknown XML data.
        /// </summary>
        public XmlUnknownData XmlUnknownData => null;

        public bool HasXmlUnknownData => false;

        #endregion

        #region IEvaluatedFrame Members

        public bool TryCreateRemappedCopy(
            IEvalContext myOldContext,
            IEvalContext myNewContext,
            RemapEvaluation remapDelegate,
            out IEvaluatedFrame<IAnnotation> copy)
        {
            return TryGetHelper.Failed(out copy);
        }

        public bool TryCreateRemappedCopy(
            RemapMoniker remapDelegate,
            out IEvaluatedFrame<IAnnotation> copy)
        {
            return TryGetHelper.Failed(out copy);
        }

        #endregion

        #region ICloneable Members

        /// <inheritdoc/>
        public IEvaluatedAnnotationFrame Clone()
        {
            // The class has no fields, so a new instance holds the same (empty) state as this one.
            return new ImplicitNoteProxyEvaluatedFrame();
        }

        /// <inheritdoc/>
        object ICloneable.Clone() => this.Clone();

        #endregion

        #region ICopyRemappable Members 2
        public bool TryCreateRemappedCopy(
            IEvalContext myOldContext,
            IEvalContext myNewContext,
            RemapEvaluation remapDelegate,
            out IEvaluatedAnnotationFrame copy) => TryGetHelper.Failed(out copy);

        public bool TryCreateRemappedCopy(
            RemapMoniker remapDelegate,
            out IEvaluatedAnnotationFrame copy) => TryGetHelper.Failed(out copy);
        #endregion

        #region DependentAnnotationBehavior

        /// <inheritdoc/>
        public bool IsRelativeToReference(IAnnotation owner)
        {
            // Whether the note is relative to a reference is whatever the parent's frame says for
            // the parent; with no parent frame it is false.
            if (!GetParent(owner, out var ownerParent, out var ownerParentFrame))
                return false;
            if (ownerParentFrame == null)
                return false;

            return ownerParentFrame.IsRelativeToReference(ownerParent);
        }

        /// <inheritdoc/>
        public bool CanBeRotated(IAnnotation owner)
        {
            // Rotation permission comes from the parent's frame in the same way; it is false when
            // there is none.
            if (!GetParent(owner, out var ownerParent, out var ownerParentFrame))
                return false;
            if (ownerParentFrame == null)
                return false;

            return ownerParentFrame.CanBeRotated(ownerParent);
        }

        /// <inheritdoc/>
        public bool CanBeTranslated(IAnnotation owner)
        {
            // Translation permission also comes from the parent's frame, and is false when there
            // is none.
            if (!GetParent(owner, out var ownerParent, out var ownerParentFrame))
                return false;
            if (ownerParentFrame == null)
                return false;

            return ownerParentFrame.CanBeTranslated(ownerParent);
        }

        #endregion
    }
}

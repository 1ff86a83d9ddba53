/*
 * An annotation frame that holds one fixed Frame and depends on no other evaluation. Evaluating
 * it, through DoGetEvaluatedObject or DerivedObject, returns that stored frame whatever the
 * context, parent or paper-space flag. Copying, remapping, freezing and setting a new form all
 * yield another FreeFrame, either over the same frame or over the frame supplied. It reports no
 * determinants and is not relative to a reference, and equality compares the stored frames once
 * the base checks pass.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.Annotations
{    
    [Serializable]
    public class FreeFrame : EvaluatedAnnotationFrameBase, IDerivedFrame, IDerivedObject, IHasDeterminants, ICheckIsValid, ICopyRemappable<IDerivedObject>, IEquatable<IDerivedObject>, ICopyFreezeable<IDerivedObject>, ICopyReversible<IDerivedObject>, ICopyRemappable<IDerivedFrame>
    {
        /// <summary>
        /// The only state of its own; every evaluation, copy and remap returns or reuses it.
        /// </summary>
        private Frame frame;

        /// <summary>
        /// A shallow memberwise clone, so the "reversed" copy holds and evaluates to the same
        /// frame.
        /// </summary>
        public IDerivedGeometry GetReversedCopy()
        {
            return (IDerivedGeometry) MemberwiseClone();
        }

        IDerivedObject ICopyReversible<IDerivedObject>.GetReversedCopy()
        {
            return GetReversedCopy();
        }

        /// <summary>
        /// Context and predicate are ignored, since nothing here depends on other evaluations.
        /// </summary>
        IDerivedObject ICopyFreezeable<IDerivedObject>.GetFrozenCopy(IEvalContext context, Predicate<IEvaluation> freezePredicate)
        {
            return (FreeFrame) MemberwiseClone();
        }

        public FreeFrame(Frame frame)
            : this()
        {
            this.frame = frame;
        }

        /// <summary>
        /// Frame.Create turns any IFrame into the stored Frame type.
        /// </summary>
        public FreeFrame(IFrame frame)
            : this()
        {
            this.frame = Frame.Create(frame);
        }

        public FreeFrame(Point3D point)
            : this(new Frame(point, Direction.DirX, Direction.DirY))
        { }

        protected FreeFrame()
        { }

        /// <summary>
        /// Used by Clone; with a null other, frame keeps its default value.
        /// </summary>
        protected FreeFrame(FreeFrame other)
            : base(other)
        {
            if (!ReferenceEquals(other, null))
            {
                frame = other.frame;
            }
        }

        /// <summary>
        /// The owner and selection tolerance are ignored; the new form simply becomes the stored
        /// frame.
        /// </summary>
        protected override EvaluatedAnnotationFrameBase DoCopyAndSetForm(IFrame frame, IAnnotation owner, double? selectionEps)
        {
            return new FreeFrame(frame);
        }

        protected override IFrame DoGetEvaluatedObject(IAnnotation parent)
        {
            return frame;
        }

        /// <summary>
        /// There is nothing to remap, so this and every other TryCreateRemappedCopy overload below
        /// always succeed with a new FreeFrame over the same frame.
        /// </summary>
        public override bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IEvaluatedAnnotationFrame copy)
        {
            copy = new FreeFrame(frame);
            return true;
        }

        public override bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IEvaluatedAnnotationFrame copy)
        {
            copy = new FreeFrame(frame);
            return true;
        }

        /// <summary>
        /// Adds no check of its own beyond the base class, and Update below does the same.
        /// </summary>
        public override bool IsValid(IDocument doc)
        {
            if (!base.IsValid(doc))
            {
                return false;
            }
            return true;
        }

        public override bool Update(IAnnotationDef def)
        {
            if (!base.Update(def))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Always false, matching the empty Determinants and the other IsDependentOn.
        /// </summary>
        public override bool IsDependentOn(IAnnotation owner, IEvaluation possibleDeterminant)
        {
            return false;
        }

        /// <summary>
        /// Base equality must hold first; then the other must also be a FreeFrame whose frame
        /// compares as Comparable, so an object of another type with equal base state is unequal.
        /// </summary>
        public override bool Equals(IEvaluatedAnnotationFrame other)
        {
            if (ReferenceEquals(this, other))
            {
                return true;
            }
            if (!base.Equals(other))
            {
                return false;
            }
            return AreEqual(other as FreeFrame);
        }

        public override bool Equivalent(IDerivedObject other)
        {
            if (!base.Equivalent(other))
            {
                return false;
            }
            return AreEqual(other as FreeFrame);
        }

        /// <summary>
        /// Null, which includes any non-FreeFrame turned into null by the as cast, gives false.
        /// </summary>
        private bool AreEqual(FreeFrame otherFrame)
        {
            if (ReferenceEquals(otherFrame, null))
            {
                return false;
            }
            return FrameBase.CompareFrames(frame, otherFrame.frame) == GeometryComparison.Comparable;
        }

        public IEvaluatedAnnotationFrame Clone()
        {
            return new FreeFrame(this);
        }

        #region IDerivedFrame

        object IDerivedObject.DerivedObject(IEvalContext context, bool forcePaperSpace)
        {
            return DerivedObject(context, forcePaperSpace);
        }

        public ICollection<IEvaluation> Determinants(IEvalContext context)
        {
            return EmptyCollection<IEvaluation>.Default;
        }

        public bool IsDependentOn(IEvaluation eval)
        {
            return false;
        }

        public bool Equals(IDerivedObject other)
        {
            // Anything that is not a FreeFrame is cast to null before it reaches
            // Equals(IEvaluatedAnnotationFrame).
            return Equals((IEvaluatedAnnotationFrame)(other as FreeFrame));
        }

        public IFrame DerivedObject(IEvalContext context, bool forcePaperSpace)
        {
            return frame;
        }

        /// <summary>
        /// Context and tolerance are ignored; the given frame goes through the IFrame constructor.
        /// </summary>
        public IDerivedFrame CopyAndSetForm(IFrame frame, IEvalContext context, double? selectionEps)
        {
            return new FreeFrame(frame);
        }

        public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedObject copy)
        {
            copy = new FreeFrame(frame);
            return true;
        }

        public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedObject copy)
        {
            copy = new FreeFrame(frame);
            return true;
        }

        public bool TryCreateRemappedCopy(IEvalContext myOldContext, IEvalContext myNewContext, RemapEvaluation remapDelegate, out IDerivedFrame copy)
        {
            copy = new FreeFrame(frame);
            return true;
        }

        public bool TryCreateRemappedCopy(RemapMoniker remapDelegate, out IDerivedFrame copy)
        {
            copy = new FreeFrame(frame);
            return true;
        }

        #endregion

        /// <summary>
        /// A free frame is never relative to a reference, and both rotation and translation are
        /// always allowed.
        /// </summary>
        protected override bool IsRelativeToReferenceCore(IAnnotation owner)
        {
            return false;
        }

        protected override bool CanBeRotatedCore(IAnnotation owner)
        {
            return true;
        }

        protected override bool CanBeTranslatedCore(IAnnotation owner)
        {
            return true;
        }
    }
}

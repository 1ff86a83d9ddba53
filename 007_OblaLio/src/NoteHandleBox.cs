/*
 * Wraps an annotation as an implicit evaluation whose identity is that annotation. Equality and
 * hashing follow Parent, occurrences are created for transform instances, and the moniker is built
 * from the annotation's target moniker. GetAnnotationHandleBox returns the box held in a
 * caller-supplied cache and creates and stores one only when the cache's Target is null.
 * GetAnnotationHandleBoxes wraps that box in a one-item list.
 */
using OblaLio.Annotations;
using OblaLio.Collections;
using System.Collections.Generic;

namespace OblaLio
{
    public class NoteHandleBox : ImplicitEvaluation<INoteHandleBox>, INoteHandleBox
    {
        public IAnnotation Parent
        {
            get { return (IAnnotation)base.Parent; }
            // Parent is fixed at construction, and assigning it throws.
            set { throw ImplicitEvaluationBase.ErrorNotSupported; }
        }

        public NoteHandleBox(IAnnotation parent)
            : base(parent)
        {
        }

        #region Evaluation

        public override sealed IOccurrence CreateOccurrence(IInstance instance)
        {
            // Any instance that is not an ITransformInstance makes the cast throw.
            return new NoteHandleBoxOcc((ITransformInstance)instance, this);
        }

        public override bool Equals(object obj)
        {
            // Two boxes built separately for the same annotation are equal, and GetHashCode
            // matches this by hashing Parent.
            if (obj is NoteHandleBox) return (((NoteHandleBox)obj).Parent == this.Parent);
            else return false;
        }

        public override int GetHashCode()
        {
            return Parent.GetHashCode();
        }

        #endregion

        #region Monikers

        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
        {
            return new NoteHandleBoxMoniker<TEvaluation>(this.Parent.GetTargetMoniker(sourceContext));
        }

        #endregion

        public static INoteHandleBox GetAnnotationHandleBox(IAnnotation annotation, WeakReference<INoteHandleBox> cache)
        {
            INoteHandleBox result = cache.Target;
            if (result == null)
            {
                result = new NoteHandleBox(annotation);
                cache.Target = result;
            }
            return result;
        }

        public static IList<T> GetAnnotationHandleBoxes<T>(IAnnotation annotation, WeakReference<INoteHandleBox> cache)
            where T : class
        {
            INoteHandleBox anno = NoteHandleBox.GetAnnotationHandleBox(annotation, cache);
            // The cast to T throws InvalidCastException when the box does not implement T.
            if (anno != null) return ListHelper.Create<T>((T)anno);
            return EmptyList<T>.Default;
        }

        public void RecordUpdateState(IUpdateState state)
		{
			base.RecordUpdateState(state);
			// A missing or deleted parent adds nothing; otherwise the annotation's update state is
			// added after the box's own.
			if (Parent != null && !Parent.IsDeleted)
				state.AddState(Parent.UpdateState);
		}
    }
}

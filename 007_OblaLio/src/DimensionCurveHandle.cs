/*
 * Represents the curve handle of a dimension presentation as an evaluation that exists only
 * through that parent presentation. Its identity, validity, deleted state and moniker all come
 * from the parent, and it creates an occurrence only when the parent is an
 * ISSDimensionPresentation.
 */
using System;


namespace OblaLio
{
    public class DimensionCurveHandle : ImplicitEvaluation<IDimensionCurveHandle>, IDimensionCurveHandle
    {
        public DimensionCurveHandle(IDimensionPresentation parent) : base(parent)
        {
        }
        public new IDimensionPresentation Parent
        {
            get
            {
                return (IDimensionPresentation)base.Parent;
            }
            set
            {
                // The constructor fixes the parent, and any attempt to reassign it is rejected.
                throw ImplicitEvaluationBase.ErrorNotSupported;
            }
        }

        public sealed override IOccurrence CreateOccurrence(IInstance instance)
        {
            if (Parent is ISSDimensionPresentation)
            {
                // The instance must be an ITransformInstance here, and any other kind causes
                // InvalidCastException; other presentation kinds get no occurrence.
                return new DimensionCurveHandleOcc((ITransformInstance)instance, this);
            }
            return null;
        }
        public override bool Equals(object obj)
        {
            bool result;
            if (obj is DimensionCurveHandle)
            {
                DimensionCurveHandle other = (DimensionCurveHandle)obj;
                // Interface == is a reference comparison, so two handles are equal exactly when
                // they share the same parent object, which matches GetHashCode below.
                result = (other.Parent == this.Parent);
            }
            else
            {
                result = false;
            }
            return result;
        }
        public override int GetHashCode()
        {
            return this.Parent.GetHashCode();
        }
        protected override IMoniker<TEvaluation> GetMoniker<TEvaluation>(IEvalContext sourceContext)
        {
            return new DimensionCurveHandleMoniker<TEvaluation>(this.Parent.GetTargetMoniker(sourceContext));
        }

        #region IDeleteStateProvider Members

        public void RecordUpdateState(IUpdateState state)
        {
            base.RecordUpdateState(state);
            IDimensionPresentation parent = Parent;
            if (parent != null && (!parent.IsDeleted))
            {
                // Folds the parent's state into this handle's record; a missing or deleted parent
                // contributes nothing.
                state.AddState(parent.UpdateState);
            }
        }

        #endregion

        #region IDimensionCurveHandle Members

        public bool IsValid
        {
            get { return Parent.IsValid; }
        }

        public bool IsDeleted
        {
            get
            {
                var parent = Parent;
                return parent == null || parent.IsDeleted;
            }
        }

        #endregion

        protected override StringFormat StringFormat
        {
            get
            {
                try
                {
                    StringFormat sFormat = base.StringFormat;
                    if (Parent != null)
                    {
                        sFormat.AddProperty("Parent", Parent);
                    }
                    return sFormat;
                }
                catch (Exception)
                {
                    // If building the richer format fails, the plain base format is returned and
                    // the exception does not propagate.
                    return base.StringFormat;
                }
            }
        }
    }
}

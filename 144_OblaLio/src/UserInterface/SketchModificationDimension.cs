/*
 * Serves as the abstract base for dimensions that change a sketch evaluation when a value is
 * entered. The constructor hooks the subclass's MoveCurve to SetValue and OnSessionUpdated to
 * session updates, and Dispose unhooks MoveCurve. On each session update the dimension disposes
 * itself if the root UI object is disposed, or removes itself if the evaluation is deleted or has
 * no context. Otherwise it drops a deleted start anchor and lets the subclass refresh through
 * UpdateDimensionFromEval. As a snap provider it yields no snaps and needs no curve.
 */
namespace OblaLio.UserInterface
{
	#region Using directives

	using System;
    using System.Collections.Generic;
    using OblaLio.Geometry;
    using OblaLio.Numeric;
    using OblaLio.Sketch;
    using Snap;
    using Commands;

	#endregion

	internal abstract class SketchModificationDimension : UIDimension, ISnapProvider
	{
        private readonly IEvaluation eval;

		protected SketchModificationDimension(UIObject parent, IEvaluation eval, IUIDimensionGeometry dimensionGeometry, ValueInfo specialValueInfo, bool isCallout)
            :base(parent, dimensionGeometry, specialValueInfo, true)
		{
            this.eval = eval;
            // The base constructor always receives true, and the callout flag is set separately
            // from the argument.
            this.IsCalloutDimension = isCallout;
			Session.Current.HandleUpdated(this, OnSessionUpdated);
			this.SetValue += this.MoveCurve;
		}

        protected abstract void MoveCurve(object sender, ValueChangedEventArgs<double> e);
        public abstract ISketchCurve Curve { get; }
        public override bool AllowReanchoring
        {
            get { return true; }
        }

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.SetValue -= this.MoveCurve;
			}
			base.Dispose(disposing);
		}
        
        protected void OnSessionUpdated(object sender, EventArgs e)
        {
            // The checks run in this order so that nothing touches a disposed root UI object, a
            // deleted evaluation or a missing context before UpdateDimensionFromEval.
            if(this.RootUIObject.IsDisposed)
            {
                this.Dispose();
                return;
            }
			if (this.eval.IsDeleted || this.CurrentContext == null)
			{
                this.RootUIObject.Remove(this);
                return;
			}
            if(StartAnchorSelection != null && StartAnchorSelection.IsDeleted)
            {
                StartAnchorSelection = null;
            }
            this.UpdateDimensionFromEval();
        }
        

        protected abstract void UpdateDimensionFromEval();

        #region ISnapProvider Members

        public virtual IEnumerable<SnapInstance> Snap(Point3D cursorPoint, SnapInfo snapInfo)
        {
            // Yields an empty sequence; subclasses may override to supply snaps.
            yield break;
        }

        protected abstract ITrimmedCurve GetSnapCurve(Point3D point, SnapInfo info, double desiredValue);

        public bool NeedsCurve
        {
            get { return false; }
        }

        public SnapCategory Category
        {
            get { return SnapCategory.SnapCurve; }
        }

        public void Reset()
        {
        }

        #endregion ISnapProvider Members
        
        #region Overrides of UIObject

        public override IInteractionContext CurrentContext
        {
            get 
            { 
                //here we need always the NativeContext to provide selectable objects, if inside a sketch-edit or in a primary-nativecontext
                return NativeContextHelper.GetNativeContext(((IHasRootContext)this.Window).RootContext, this.eval); 
            }
        }

        #endregion
	}
}

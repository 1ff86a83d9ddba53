using System.Collections.Generic;
using OblaLio.Api.V9.Geometry;
using OblaLio.Collections;

namespace OblaLio.Api.V9.Unsupported
{
    /// <summary>
    /// A freehand pen stroke in its parent.
    /// </summary>
    public class PenStroke : DocObject, IPenStroke, IHasLayer
    {
        internal PenStroke(OblaLio.Sketch.IPenStroke subject) : base(subject) { }

        OblaLio.Sketch.IPenStroke Subject { get { return Unwrap("this", this); } }

        #region Static Members

        internal static PenStroke Wrap(OblaLio.Sketch.IPenStroke subject)
        {
            return (PenStroke)DocObject.Wrap(subject);
        }

        internal static OblaLio.Sketch.IPenStroke Unwrap(string argName, PenStroke wrapper)
        {
            return (OblaLio.Sketch.IPenStroke)DocObject.Unwrap(argName, wrapper);
        }

        #endregion

        #region IPenStroke Members

        public new Moniker<PenStroke> Moniker { get { return Moniker<PenStroke>.GetMoniker(Subject); } }

        Moniker<IPenStroke> IPenStroke.Moniker { get { return Moniker<IPenStroke>.GetMoniker(Subject); } }

        PenStroke IPenStroke.Master { get { return this; } }

        IPenStroke IPenStroke.Original { get { return null; } }

        public new IPenStroke GetOccurrence(IList<Instance> instancePath) { return (IPenStroke)base.GetOccurrence(instancePath); }

        public new IPenStroke GetOccurrence(Instance instance) { return (IPenStroke)base.GetOccurrence(instance); }

        public new IPenStroke GetOccurrence(IDocObject companionOcc) { return (IPenStroke)base.GetOccurrence(companionOcc); }

        public new IDesignCurveParentMaster Parent { get { return (IDesignCurveParentMaster)base.Parent; } }

        IDesignCurveParent IPenStroke.Parent { get { return Parent; } }

        public IList<Point> Points
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return Point.Wrap(Subject.Points); }); }
        }

        public void Transform(Matrix trans)
        {
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate { Subject.Transform(Matrix.Unwrap("trans", trans)); });
        }

        /// <summary>
        /// Scales the stroke by a factor along each axis of the frame; the factors are checked
        /// before anything changes.
        /// </summary>
        public void Scale(Frame frame, double scaleX, double scaleY, double scaleZ)
        {
            Argument.LengthIsPositive("scaleX", scaleX);
            Argument.LengthIsPositive("scaleY", scaleY);
            Argument.LengthIsPositive("scaleZ", scaleZ);
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
            {
                Subject.Scale(new OblaLio.Geometry.NonUniformScale(Frame.Unwrap("frame", frame), new OblaLio.Geometry.Vector(scaleX, scaleY, scaleZ)));
            });
        }

        #endregion

        #region IHasLayer Members

        public Layer Layer
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return LayerHelper.GetLayer(Subject); }); }
            set { RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate { LayerHelper.SetLayer(Subject, value); }); }
        }

        /// <summary>
        /// The visibility the stroke was given over its layer's; null when it was given none.
        /// </summary>
        public bool? DefaultVisibility
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return Subject.MasterOverrideVisibility; }); }
        }

        #endregion

        #region IHasVisibility Members

        IHasLayer IHasVisibility.Master { get { return this; } }

        public bool? GetVisibility(IAppearanceContext context)
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return VisibilityHelper.GetVisible(Subject, context); });
        }

        public void SetVisibility(IAppearanceContext context, bool? visible)
        {
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate { VisibilityHelper.SetVisible(Subject, context, visible); });
        }

        public bool IsVisible(IAppearanceContext context)
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return VisibilityHelper.IsVisible(Subject, context); });
        }

        #endregion

        /// <summary>
        /// Registered for master strokes; occurrences are wrapped by PenStrokeGeneral.
        /// </summary>
        [Extension(typeof(OblaLio.Sketch.IPenStroke))]
        internal new class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new PenStroke((OblaLio.Sketch.IPenStroke)subject);
            }
        }
    }
}

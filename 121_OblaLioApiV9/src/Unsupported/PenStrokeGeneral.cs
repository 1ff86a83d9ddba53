using System.Collections.Generic;
using OblaLio.Api.V9.Geometry;
using OblaLio.Collections;

namespace OblaLio.Api.V9.Unsupported
{
    /// <summary>
    /// A pen stroke seen through an occurrence of its parent; its layer is the master's.
    /// </summary>
    internal class PenStrokeGeneral : DocObjectGeneral, IPenStroke
    {
        internal PenStrokeGeneral(OblaLio.Sketch.IPenStrokeOcc subject) : base(subject) { }

        internal new OblaLio.Sketch.IPenStrokeOcc RawSubject { get { return (OblaLio.Sketch.IPenStrokeOcc)base.RawSubject; } }

        OblaLio.Sketch.IPenStrokeOcc Subject { get { return (OblaLio.Sketch.IPenStrokeOcc)Unwrap("this", this); } }

        #region Static Members

        internal static IPenStroke Wrap(OblaLio.Sketch.IPenStroke subject)
        {
            return (IPenStroke)DocObjectGeneral.Wrap(subject);
        }

        internal static OblaLio.Sketch.IPenStroke Unwrap(string argName, IPenStroke wrapper)
        {
            return (OblaLio.Sketch.IPenStroke)DocObjectGeneral.Unwrap(argName, wrapper);
        }

        #endregion

        #region IPenStroke Members

        public new Moniker<IPenStroke> Moniker { get { return Moniker<IPenStroke>.GetMoniker(Subject); } }

        public new IPenStroke Original { get { return (IPenStroke)base.Original; } }

        public new PenStroke Master { get { return (PenStroke)base.Master; } }

        public new IPenStroke GetOccurrence(IList<Instance> instancePath) { return (IPenStroke)base.GetOccurrence(instancePath); }

        public new IPenStroke GetOccurrence(Instance instance) { return (IPenStroke)base.GetOccurrence(instance); }

        public new IPenStroke GetOccurrence(IDocObject companionOcc) { return (IPenStroke)base.GetOccurrence(companionOcc); }

        public new IDesignCurveParent Parent { get { return (IDesignCurveParent)base.Parent; } }

        public IList<Point> Points
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return Point.Wrap(((OblaLio.Sketch.IPenStroke)Subject).Points); }); }
        }

        public void Transform(Matrix trans)
        {
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate { ((OblaLio.Sketch.IPenStroke)Subject).Transform(Matrix.Unwrap("trans", trans)); });
        }

        public void Scale(Frame frame, double scaleX, double scaleY, double scaleZ)
        {
            Argument.LengthIsPositive("scaleX", scaleX);
            Argument.LengthIsPositive("scaleY", scaleY);
            Argument.LengthIsPositive("scaleZ", scaleZ);
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
            {
                ((OblaLio.Sketch.IPenStroke)Subject).Scale(new OblaLio.Geometry.NonUniformScale(Frame.Unwrap("frame", frame), new OblaLio.Geometry.Vector(scaleX, scaleY, scaleZ)));
            });
        }

        #endregion

        #region IHasVisibility Members

        /// <summary>
        /// The occurrence has no layer of its own: layers are looked up through the master.
        /// </summary>
        IHasLayer IHasVisibility.Master { get { return Master; } }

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

        [Extension(typeof(OblaLio.Sketch.IPenStrokeOcc))]
        internal new class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new PenStrokeGeneral((OblaLio.Sketch.IPenStrokeOcc)subject);
            }
        }
    }
}

using System.Collections.Generic;
using OblaLio.Api.V9.Geometry;
using OblaLio.Collections;
using OblaLio.Sketch;

namespace OblaLio.Api.V9
{
    /// <summary>
    /// A design curve seen through an occurrence; layer and appearance stay with the master.
    /// </summary>
    internal class DesignCurveGeneral : WireCurveGeneral, IDesignCurve
    {
        internal DesignCurveGeneral(ISketchCurveOcc subject) : base(subject) { }

        internal new ISketchCurveOcc RawSubject { get { return (ISketchCurveOcc)base.RawSubject; } }

        ISketchCurveOcc Subject { get { return (ISketchCurveOcc)Unwrap("this", (IDesignCurve)this); } }

        #region Static Members

        internal static new IDesignCurve Wrap(ISketchCurve subject)
        {
            return (IDesignCurve)WireCurveGeneral.Wrap(subject);
        }

        internal static ICollection<IDesignCurve> Wrap(ICollection<ISketchCurve> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static IList<IDesignCurve> Wrap(IList<ISketchCurve> subjects)
        {
            return CollectionHelper.ToArray((ICollection<ISketchCurve>)subjects, Wrap);
        }

        internal static ISketchCurve Unwrap(string argName, IDesignCurve wrapper)
        {
            return WireCurveGeneral.Unwrap(argName, (IWireCurve)wrapper);
        }

        internal static ICollection<ISketchCurve> Unwrap(string argName, ICollection<IDesignCurve> wrappers)
        {
            return CollectionHelper.ToArray(wrappers, delegate(IDesignCurve wrapper) { return Unwrap(argName, wrapper); });
        }

        #endregion

        #region IDesignCurve Members

        public new Moniker<IDesignCurve> Moniker { get { return Moniker<IDesignCurve>.GetMoniker(Subject); } }

        public new IDesignCurve Original { get { return (IDesignCurve)base.Original; } }

        public new DesignCurve Master { get { return (DesignCurve)base.Master; } }

        public new IDesignCurve GetOccurrence(IList<Instance> instancePath) { return (IDesignCurve)base.GetOccurrence(instancePath); }

        public new IDesignCurve GetOccurrence(Instance instance) { return (IDesignCurve)base.GetOccurrence(instance); }

        public new IDesignCurve GetOccurrence(IDocObject companionOcc) { return (IDesignCurve)base.GetOccurrence(companionOcc); }

        public new IDesignCurveParent Parent { get { return (IDesignCurveParent)base.Parent; } }

        /// <summary>
        /// Setting the shape stores a copy of the given curve.
        /// </summary>
        public new ITrimmedCurve Shape
        {
            get { return base.Shape; }
            set
            {
                Argument.ObjectIsNotNull("value", value);
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
                {
                    Subject.TrimmedCurve = OblaLio.Geometry.TrimmedCurve.Copy(TrimmedCurve.Unwrap("value", value));
                });
            }
        }

        public IDesignCurve Copy()
        {
            return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate { return Wrap(DesignCurveHelper.Copy(Subject)); });
        }

        public void Transform(Matrix trans)
        {
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
            {
                ((OblaLio.Geometry.ITransformable)Subject).Transform(Matrix.Unwrap("trans", trans));
            });
        }

        #endregion

        #region IHasVisibility Members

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

        [Extension(typeof(ISketchCurveOcc))]
        internal new class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new DesignCurveGeneral((ISketchCurveOcc)subject);
            }
        }
    }
}

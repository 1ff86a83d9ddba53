using System.Collections.Generic;
using OblaLio.Api.V9.Geometry;
using OblaLio.Collections;
using OblaLio.Sketch;

namespace OblaLio.Api.V9
{
    /// <summary>
    /// A design curve: a sketch curve in a part, on a datum plane or on a drawing sheet.
    /// </summary>
    public class DesignCurve : WireCurve, IDesignCurve, IHasLayer
    {
        internal DesignCurve(ISketchCurve subject) : base(subject) { }

        ISketchCurve Subject { get { return Unwrap("this", this); } }

        #region Static Members

        internal static new DesignCurve Wrap(ISketchCurve subject)
        {
            return (DesignCurve)DocObject.Wrap(subject);
        }

        internal static new ICollection<DesignCurve> Wrap(ICollection<ISketchCurve> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static IList<DesignCurve> Wrap(IList<ISketchCurve> subjects)
        {
            return CollectionHelper.ToArray((ICollection<ISketchCurve>)subjects, Wrap);
        }

        internal static ISketchCurve Unwrap(string argName, DesignCurve wrapper)
        {
            return (ISketchCurve)DocObject.Unwrap(argName, wrapper);
        }

        internal static ICollection<ISketchCurve> Unwrap(string argName, ICollection<DesignCurve> wrappers)
        {
            return CollectionHelper.ToArray(wrappers, delegate(DesignCurve wrapper) { return Unwrap(argName, wrapper); });
        }

        /// <summary>
        /// The public line style of a line style of the program: the system style of that kind,
        /// Solid for any other style.
        /// </summary>
        internal static LineStyle GetExternalLineStyle(OblaLio.ILineStyle style)
        {
            var id = style.StyleId as OblaLio.SystemLineStyleId;
            if (id == null)
                return LineStyle.Solid;
            switch (id.Type)
            {
                case OblaLio.SystemLineStyleId.SystemLineStyleType.Solid: return LineStyle.Solid;
                case OblaLio.SystemLineStyleId.SystemLineStyleType.Hidden: return LineStyle.Hidden;
                case OblaLio.SystemLineStyleId.SystemLineStyleType.Dashed: return LineStyle.Dashed;
                case OblaLio.SystemLineStyleId.SystemLineStyleType.Dotted: return LineStyle.Dotted;
                case OblaLio.SystemLineStyleId.SystemLineStyleType.Chained: return LineStyle.Chained;
                case OblaLio.SystemLineStyleId.SystemLineStyleType.Phantom: return LineStyle.Phantom;
                default:
                    System.Diagnostics.Debug.Assert(false);
                    return LineStyle.Solid;
            }
        }

        /// <summary>
        /// The program's default line style of the system kind the public style names.
        /// </summary>
        internal static OblaLio.ILineStyle GetInternalLineStyle(LineStyle style)
        {
            switch (style)
            {
                case LineStyle.Solid: return OblaLio.LineStyle.GetDefaultStyle(OblaLio.SystemLineStyleId.SystemLineStyleType.Solid);
                case LineStyle.Hidden: return OblaLio.LineStyle.GetDefaultStyle(OblaLio.SystemLineStyleId.SystemLineStyleType.Hidden);
                case LineStyle.Dashed: return OblaLio.LineStyle.GetDefaultStyle(OblaLio.SystemLineStyleId.SystemLineStyleType.Dashed);
                case LineStyle.Dotted: return OblaLio.LineStyle.GetDefaultStyle(OblaLio.SystemLineStyleId.SystemLineStyleType.Dotted);
                case LineStyle.Chained: return OblaLio.LineStyle.GetDefaultStyle(OblaLio.SystemLineStyleId.SystemLineStyleType.Chained);
                case LineStyle.Phantom: return OblaLio.LineStyle.GetDefaultStyle(OblaLio.SystemLineStyleId.SystemLineStyleType.Phantom);
                default:
                    System.Diagnostics.Debug.Assert(false);
                    return null;
            }
        }

        #endregion

        #region IDesignCurve Members

        public new Moniker<DesignCurve> Moniker { get { return Moniker<DesignCurve>.GetMoniker(Subject); } }

        Moniker<IDesignCurve> IDesignCurve.Moniker { get { return Moniker<IDesignCurve>.GetMoniker(Subject); } }

        /// <summary>
        /// A design curve is its own master.
        /// </summary>
        DesignCurve IDesignCurve.Master { get { return this; } }

        /// <summary>
        /// A design curve is no occurrence, so it has no original.
        /// </summary>
        IDesignCurve IDesignCurve.Original { get { return null; } }

        public new IDesignCurve GetOccurrence(IList<Instance> instancePath) { return (IDesignCurve)base.GetOccurrence(instancePath); }

        public new IDesignCurve GetOccurrence(Instance instance) { return (IDesignCurve)base.GetOccurrence(instance); }

        public new IDesignCurve GetOccurrence(IDocObject companionOcc) { return (IDesignCurve)base.GetOccurrence(companionOcc); }

        /// <summary>
        /// The part, datum plane or sheet that holds the curve.
        /// </summary>
        public new IDesignCurveParentMaster Parent
        {
            get { return (IDesignCurveParentMaster)base.Parent; }
        }

        IDesignCurveParent IDesignCurve.Parent { get { return Parent; } }

        /// <summary>
        /// The trimmed curve; setting it stores a copy, so later changes to the given curve do not
        /// reach the design curve.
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

        /// <summary>
        /// A copy of the curve in the same parent.
        /// </summary>
        public DesignCurve Copy()
        {
            return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate { return Wrap(DesignCurveHelper.Copy(Subject)); });
        }

        IDesignCurve IDesignCurve.Copy() { return Copy(); }

        #endregion

        #region ITransformable Members

        public void Transform(Matrix trans)
        {
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
            {
                ((OblaLio.Geometry.ITransformable)Subject).Transform(Matrix.Unwrap("trans", trans));
            });
        }

        #endregion

        #region IHasLayer, IHasVisibility Members

        public Layer Layer
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return LayerHelper.GetLayer(Subject); }); }
            set { RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate { LayerHelper.SetLayer(Subject, value); }); }
        }

        public bool? DefaultVisibility
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return ((OblaLio.IHasMasterVisibility)Subject).MasterOverrideVisibility; }); }
        }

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

        [Extension(typeof(ISketchCurve))]
        internal new class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new DesignCurve((ISketchCurve)subject);
            }
        }
    }
}

using System.Collections.Generic;
using OblaLio.Api.V9.Geometry;
using OblaLio.Collections;
using Line = OblaLio.Api.V9.Geometry.Line;

namespace OblaLio.Api.V9
{
    /// <summary>
    /// A named line of a part, used for construction and annotation.
    /// </summary>
    public class DatumLine : DocObject, IDatumLine, IHasLayer
    {
        internal DatumLine(OblaLio.IDatumLine subject) : base(subject) { }

        OblaLio.IDatumLine Subject { get { return Unwrap("this", this); } }

        #region Static Members

        internal static DatumLine Wrap(OblaLio.IDatumLine subject)
        {
            return (DatumLine)DocObject.Wrap(subject);
        }

        internal static OblaLio.IDatumLine Unwrap(string argName, DatumLine wrapper)
        {
            return (OblaLio.IDatumLine)DocObject.Unwrap(argName, wrapper);
        }

        #endregion

        #region IDatumLine Members

        public new Moniker<DatumLine> Moniker { get { return Moniker<DatumLine>.GetMoniker(Subject); } }

        Moniker<IDatumLine> IDatumLine.Moniker { get { return Moniker<IDatumLine>.GetMoniker(Subject); } }

        DatumLine IDatumLine.Master { get { return this; } }

        IDatumLine IDatumLine.Original { get { return null; } }

        public new IDatumLine GetOccurrence(IList<Instance> instancePath) { return (IDatumLine)base.GetOccurrence(instancePath); }

        public new IDatumLine GetOccurrence(Instance instance) { return (IDatumLine)base.GetOccurrence(instance); }

        public new IDatumLine GetOccurrence(IDocObject companionOcc) { return (IDatumLine)base.GetOccurrence(companionOcc); }

        public new Part Parent { get { return (Part)base.Parent; } }

        IPart IDatumLine.Parent { get { return Parent; } }

        public void Transform(Matrix trans)
        {
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate { ((OblaLio.Geometry.ITransformable)Subject).Transform(Matrix.Unwrap("trans", trans)); });
        }

        #endregion

        #region IHasLayer Members

        public Layer Layer
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return LayerHelper.GetLayer(Subject); }); }
            set { RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate { LayerHelper.SetLayer(Subject, value); }); }
        }

        /// <summary>
        /// A datum line sets no visibility of its own: its layer decides.
        /// </summary>
        public bool? DefaultVisibility
        {
            get { return null; }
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

        #region IHasCurveShape Members

        public ICurveShape<Line> Shape
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return (ICurveShape<Line>)new CurveShape<Line>(Line.Wrap(Subject.Line), false); }); }
        }

        ICurveShape IHasCurveShape.Shape { get { return Shape; } }

        IShape IHasShape.Shape { get { return Shape; } }

        #endregion

        [Extension(typeof(OblaLio.IDatumLine))]
        internal new class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new DatumLine((OblaLio.IDatumLine)subject);
            }
        }
    }
}

using System.Collections.Generic;
using OblaLio.Api.V9.Geometry;
using OblaLio.Collections;

namespace OblaLio.Api.V9
{
    /// <summary>
    /// A beam: a section swept along a path curve in a part.
    /// </summary>
    public class Beam : DocObject, IBeam, IHasLayer
    {
        internal Beam(OblaLio.IBeam subject) : base(subject) { }

        OblaLio.IBeam Subject { get { return Unwrap("this", this); } }

        #region Static Members

        internal static Beam Wrap(OblaLio.IBeam subject)
        {
            return (Beam)DocObject.Wrap(subject);
        }

        internal static OblaLio.IBeam Unwrap(string argName, Beam wrapper)
        {
            return (OblaLio.IBeam)DocObject.Unwrap(argName, wrapper);
        }

        #endregion

        #region IBeam Members

        public new Moniker<Beam> Moniker { get { return Moniker<Beam>.GetMoniker(Subject); } }

        Moniker<IBeam> IBeam.Moniker { get { return Moniker<IBeam>.GetMoniker(Subject); } }

        Beam IBeam.Master { get { return this; } }

        IBeam IBeam.Original { get { return null; } }

        public new IBeam GetOccurrence(IList<Instance> instancePath) { return (IBeam)base.GetOccurrence(instancePath); }

        public new IBeam GetOccurrence(Instance instance) { return (IBeam)base.GetOccurrence(instance); }

        public new IBeam GetOccurrence(IDocObject companionOcc) { return (IBeam)base.GetOccurrence(companionOcc); }

        public new Part Parent { get { return (Part)base.Parent; } }

        IPart IBeam.Parent { get { return Parent; } }

        /// <summary>
        /// The objects the beam's path was made from, in the beam's context.
        /// </summary>
        public ICollection<IDocObject> ShapeSource
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
                {
                    OblaLio.IBeam beam = Subject;
                    return DocObjectGeneral.Wrap(((IHasDeterminants)beam.PathSource).Determinants(((IEvaluation)beam).Context));
                });
            }
        }

        public Frame SectionFrame
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return Frame.Wrap(Subject.SectionFrame); }); }
        }

        #endregion

        #region IHasTrimmedCurve Members

        /// <summary>
        /// The path of the beam, reversed when the beam runs against its path curve.
        /// </summary>
        public ITrimmedCurve Shape
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return TrimmedCurve.Wrap(BeamHelper.GetCorrectedPath(Subject)); }); }
        }

        ITrimmedGeometry IHasTrimmedGeometry.Shape { get { return Shape; } }

        ICurveShape IHasCurveShape.Shape { get { return Shape; } }

        IShape IHasShape.Shape { get { return Shape; } }

        #endregion

        #region IHasLayer Members

        public Layer Layer
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return LayerHelper.GetLayer(Subject); }); }
            set { RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate { LayerHelper.SetLayer(Subject, value); }); }
        }

        /// <summary>
        /// A beam sets no visibility of its own: its layer decides.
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

        [Extension(typeof(OblaLio.IBeam))]
        internal new class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new Beam((OblaLio.IBeam)subject);
            }
        }
    }
}

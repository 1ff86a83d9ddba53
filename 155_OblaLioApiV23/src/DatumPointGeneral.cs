using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;
using OblaLio.Geometry;
using OblaLio.Collections;
using OblaLio.UserInterface;
using OblaLio.Api.V23.Geometry;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Wrapper for a datum point occurrence; geometry and pin state come from the master datum
    /// point, while visibility and suppression act on this occurrence.
    /// </summary>
    internal class DatumPointGeneral : DocObjectGeneral, IDatumPoint, ITransformable, IHasVisibility, IDocObject, IKeepAliveObject, IHasDocument, IDeletable, IHasSuppressState
    {
        internal DatumPointGeneral(IDatumPointOcc subject) : base(subject)
        {
        }

        /// <summary>
        /// Unwrap validates that this wrapper still refers to a live subject before use.
        /// </summary>
        private IDatumPointOcc Subject => (IDatumPointOcc) Unwrap("this", (IDatumPoint) this);

        internal static IDatumPoint Wrap(OblaLio.IDatumPoint subject)
        {
            return (IDatumPoint) DocObjectGeneral.Wrap((IEvaluation) subject);
        }

        internal static IList<IDatumPoint> Wrap(IList<OblaLio.IDatumPoint> subjects)
        {
            return CollectionHelper.ToArray<OblaLio.IDatumPoint, IDatumPoint>((ICollection<OblaLio.IDatumPoint>) subjects, Wrap);
        }

        internal static OblaLio.IDatumPoint Unwrap(string argName, IDatumPoint wrapper)
        {
            return (OblaLio.IDatumPoint) DocObjectGeneral.Unwrap(argName, (IDocObject) wrapper);
        }

        public Moniker<IDatumPoint> Moniker => Moniker<IDatumPoint>.GetMoniker(Subject);

        public new DatumPoint Master => (DatumPoint) base.Master;

        public new IDatumPoint GetOccurrence(IList<Instance> instancePath)
        {
            return (IDatumPoint) base.GetOccurrence(instancePath);
        }

        public new IDatumPoint GetOccurrence(Instance instance)
        {
            return (IDatumPoint) base.GetOccurrence(instance);
        }

        public new IDatumPoint GetOccurrence(IDocObject companionOcc)
        {
            return (IDatumPoint) base.GetOccurrence(companionOcc);
        }

        public new IPart Parent => (IPart) base.Parent;

        /// <summary>
        /// Gets the point in space that defines the position of this datum point.
        /// </summary>
        /// <result mergetarget="property" />
        public Point Position => TransformToMaster.Inverse * Master.Position;

        public void Transform(Geometry.Matrix trans)
        {
            Execute(Access.Write, UseThread.Any, () =>
                ((OblaLio.Geometry.ITransformable) Subject).Transform(Geometry.Matrix.Unwrap("trans", trans)));
        }

        /// <summary>
        /// Layer-based visibility is resolved through the master, since the occurrence has no layer
        /// of its own.
        /// </summary>
        IHasLayer IHasVisibility.Master => Master;

        public bool? GetVisibility(IAppearanceContext context)
        {
            return Result(Access.Read, UseThread.Any, () => VisibilityHelper.GetVisible(Subject, context));
        }

        public void SetVisibility(IAppearanceContext context, bool? visible)
        {
            Execute(Access.Write, UseThread.Any, () => VisibilityHelper.SetVisible(Subject, context, visible));
        }

        public bool IsVisible(IAppearanceContext context)
        {
            return Result(Access.Read, UseThread.Any, () => VisibilityHelper.IsVisible(Subject, context));
        }

        public bool Pinned => Result(Access.Read, UseThread.Any, () => Subject.Pinned);

        public ICollection<IDocObject> Determinants => Result(Access.Read, UseThread.Any, () => DocObjectGeneral.Wrap(Subject.PinReferences));

        public bool CanSuppress => Result(Access.Read, UseThread.Any, () => SuppressHelper.CanSuppress(Subject));

        public bool IsSuppressed
        {
            get => Result(Access.Read, UseThread.Any, () => SuppressHelper.GetIsSuppressed(Subject));
            // The setter changes state, so it requests Write access.
            set => Execute(Access.Write, UseThread.Any, () => SuppressHelper.SetIsSuppressed(Subject, value));
        }

        /// <summary>
        /// Registers this creator for IDatumPointOcc subjects, so occurrence evaluations are
        /// wrapped as DatumPointGeneral.
        /// </summary>
        [Extension(typeof(IDatumPointOcc))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new DatumPointGeneral((IDatumPointOcc) subject);
            }
        }
    }
}

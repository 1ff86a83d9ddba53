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
    /// Master datum point wrapper; it is its own master and has no original.
    /// </summary>
    public class DatumPoint : DocObject, IDatumPoint, ITransformable, IHasVisibility, IDocObject, IKeepAliveObject, IHasDocument, IDeletable, IHasSuppressState, IHasLayer, IHasName
    {

        internal DatumPoint(OblaLio.IDatumPoint subject) : base(subject)
        {
        }

        private OblaLio.IDatumPoint Subject => Unwrap("this", this);

        internal static DatumPoint Wrap(OblaLio.IDatumPoint subject)
        {
            return (DatumPoint) DocObject.Wrap((IEvaluation) subject);
        }

        internal static IList<DatumPoint> Wrap(IList<OblaLio.IDatumPoint> subjects)
        {
            return CollectionHelper.ToArray<OblaLio.IDatumPoint, DatumPoint>((ICollection<OblaLio.IDatumPoint>) subjects, Wrap);
        }

        internal static OblaLio.IDatumPoint Unwrap(string argName, DatumPoint wrapper)
        {
            return (OblaLio.IDatumPoint) DocObject.Unwrap(argName, (DocObject) wrapper);
        }

        public Moniker<DatumPoint> Moniker => Moniker<DatumPoint>.GetMoniker(Subject);

        Moniker<IDatumPoint> IDatumPoint.Moniker => Moniker<IDatumPoint>.GetMoniker(Subject);

        DatumPoint IDatumPoint.Master => this;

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

        public new Part Parent => (Part) base.Parent;

        IPart IDatumPoint.Parent => Parent;

        /// <summary>
        /// Gets the point in space that defines the position of this datum point.
        /// </summary>
        /// <result mergetarget="property" />
        public Point Position => Result(Access.Read,UseThread.Any, () => Point.Wrap(Subject.Point));

        public void Transform(Geometry.Matrix trans)
        {
            Execute(Access.Write, UseThread.Any, () =>
                ((OblaLio.Geometry.ITransformable) Subject).Transform(Geometry.Matrix.Unwrap("trans", trans)));
        }

        public Layer Layer
        {
            get => Result(Access.Read, UseThread.Any, () => LayerHelper.GetLayer(Subject));
            set => Execute(Access.Write, UseThread.Any, () => LayerHelper.SetLayer(Subject, value));
        }

        /// <summary>
        /// A master datum point reports no default visibility of its own.
        /// </summary>
        public bool? DefaultVisibility => null;

        IHasLayer IHasVisibility.Master => this;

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

        public string Name
        {
            get => Result(Access.Read, UseThread.Any, () => NameHelper.GetName(Subject));
            set => Execute(Access.Write, UseThread.Any, () => NameHelper.SetName(Subject, value));
        }

        public bool Pinned => Result(Access.Read, UseThread.Any, () => Subject.Pinned);

        public ICollection<IDocObject> Determinants => Result(Access.Read, UseThread.Any, () => DocObjectGeneral.Wrap(Subject.PinReferences));

        public bool CanSuppress => Result(Access.Read, UseThread.Any, () => SuppressHelper.CanSuppress(Subject));

        public bool IsSuppressed
        {
            get => Result(Access.Read, UseThread.Any, () => SuppressHelper.GetIsSuppressed(Subject));
            // The setter changes state and requests Write access.
            set => Execute(Access.Write, UseThread.Any, () => SuppressHelper.SetIsSuppressed(Subject, value));
        }

        /// <summary>
        /// Registers this creator for master datum point subjects.
        /// </summary>
        [Extension(typeof(OblaLio.IDatumPoint))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new DatumPoint((OblaLio.IDatumPoint) subject);
            }
        }
    }
}

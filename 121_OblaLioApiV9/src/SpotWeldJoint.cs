using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio.Api.V9
{
    /// <summary>
    /// A spot-weld joint of a part: the spot welds that join its base faces to its mating faces.
    /// </summary>
    public class SpotWeldJoint : DocObject, ISpotWeldJoint, IHasLayer
    {
        internal SpotWeldJoint(ISpotWeld subject) : base(subject) { }

        ISpotWeld Subject { get { return Unwrap("this", this); } }

        #region Static Members

        internal static SpotWeldJoint Wrap(ISpotWeld subject)
        {
            return (SpotWeldJoint)DocObject.Wrap(subject);
        }

        internal static ICollection<SpotWeldJoint> Wrap(ICollection<ISpotWeld> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static ISpotWeld Unwrap(string argName, SpotWeldJoint wrapper)
        {
            return (ISpotWeld)DocObject.Unwrap(argName, wrapper);
        }

        #endregion

        #region ISpotWeldJoint Members

        public new Moniker<SpotWeldJoint> Moniker { get { return Moniker<SpotWeldJoint>.GetMoniker(Subject); } }

        Moniker<ISpotWeldJoint> ISpotWeldJoint.Moniker { get { return Moniker<ISpotWeldJoint>.GetMoniker(Subject); } }

        /// <summary>
        /// A design joint is its own master.
        /// </summary>
        SpotWeldJoint ISpotWeldJoint.Master { get { return this; } }

        /// <summary>
        /// A design joint is no occurrence, so it has no original.
        /// </summary>
        ISpotWeldJoint ISpotWeldJoint.Original { get { return null; } }

        public new ISpotWeldJoint GetOccurrence(IList<Instance> instancePath) { return (ISpotWeldJoint)base.GetOccurrence(instancePath); }

        public new ISpotWeldJoint GetOccurrence(Instance instance) { return (ISpotWeldJoint)base.GetOccurrence(instance); }

        public new ISpotWeldJoint GetOccurrence(IDocObject companionOcc) { return (ISpotWeldJoint)base.GetOccurrence(companionOcc); }

        public new Part Parent { get { return (Part)base.Parent; } }

        IPart ISpotWeldJoint.Parent { get { return Parent; } }

        /// <summary>
        /// The base faces and the mating faces of the joint, each once.
        /// </summary>
        public ICollection<IDesignFace> DesignFaces
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
                {
                    ISpotWeld spotWeld = Subject;
                    Set<INominalFace> nomFaces = new Set<INominalFace>();
                    nomFaces.AddRange(spotWeld.BaseFaces);
                    nomFaces.AddRange(spotWeld.MatingFaces);
                    return DesignFaceGeneral.Wrap(nomFaces);
                });
            }
        }

        public ICollection<SpotWeld> SpotWelds
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return SpotWeldHelper.GetSpotWelds(Subject); }); }
        }

        #endregion

        #region IHasVisibility, IHasLayer Members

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

        public Layer Layer
        {
            get { return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return LayerHelper.GetLayer(Subject); }); }
            set { RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate { LayerHelper.SetLayer(Subject, value); }); }
        }

        /// <summary>
        /// A joint has no default visibility of its own: its layer decides.
        /// </summary>
        public bool? DefaultVisibility
        {
            get { return null; }
        }

        #endregion

        [Extension(typeof(ISpotWeld))]
        internal new class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new SpotWeldJoint((ISpotWeld)subject);
            }
        }
    }
}

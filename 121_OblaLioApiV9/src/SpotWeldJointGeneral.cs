using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio.Api.V9
{
    /// <summary>
    /// A spot-weld joint seen through an occurrence; its layer is the master's.
    /// </summary>
    internal class SpotWeldJointGeneral : DocObjectGeneral, ISpotWeldJoint
    {
        internal SpotWeldJointGeneral(ISpotWeldOcc subject) : base(subject) { }

        internal new ISpotWeldOcc RawSubject { get { return (ISpotWeldOcc)base.RawSubject; } }

        ISpotWeldOcc Subject { get { return (ISpotWeldOcc)Unwrap("this", this); } }

        #region Static Members

        internal static ISpotWeldJoint Wrap(ISpotWeld subject)
        {
            return (ISpotWeldJoint)DocObjectGeneral.Wrap(subject);
        }

        internal static ICollection<ISpotWeldJoint> Wrap(ICollection<ISpotWeld> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static ISpotWeld Unwrap(string argName, ISpotWeldJoint wrapper)
        {
            return (ISpotWeld)DocObjectGeneral.Unwrap(argName, wrapper);
        }

        #endregion

        #region ISpotWeldJoint Members

        public Moniker<ISpotWeldJoint> Moniker { get { return Moniker<ISpotWeldJoint>.GetMoniker(Subject); } }

        public new ISpotWeldJoint Original { get { return (ISpotWeldJoint)base.Original; } }

        public new SpotWeldJoint Master { get { return (SpotWeldJoint)base.Master; } }

        public new ISpotWeldJoint GetOccurrence(IList<Instance> instancePath) { return (ISpotWeldJoint)base.GetOccurrence(instancePath); }

        public new ISpotWeldJoint GetOccurrence(Instance instance) { return (ISpotWeldJoint)base.GetOccurrence(instance); }

        public new ISpotWeldJoint GetOccurrence(IDocObject companionOcc) { return (ISpotWeldJoint)base.GetOccurrence(companionOcc); }

        public new IPart Parent { get { return (IPart)base.Parent; } }

        /// <summary>
        /// The base faces and the mating faces of the joint's occurrence, each once.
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

        [Extension(typeof(ISpotWeldOcc))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new SpotWeldJointGeneral((ISpotWeldOcc)subject);
            }
        }
    }
}

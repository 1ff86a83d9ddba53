#region Using directives

using System.Collections.Generic;
using System.Linq;

using SC = OblaLio;
using OblaLio.Collections;
using OblaLio.Core;
using OblaLio.Geometry;
using OblaLio.Scripting;

#endregion

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Wrapper for a spot weld seen through an occurrence. Reads and writes go through RemoteObject
    /// so they run with the access mode requested.
    /// </summary>
    internal class SpotWeldJointGeneral : DocObjectGeneral, ISpotWeldJoint
    {
        #region internal members

        internal SpotWeldJointGeneral(ISpotWeldOcc subject) : base(subject) { }

        private ISpotWeldOcc Subject
        {
            // Unwrap is used, not RawSubject, so that the argument name "this" is passed along
            // with the wrapper.
            get { return (ISpotWeldOcc)Unwrap("this", this); } //$NON-NLS
        }

        internal static new ISpotWeldJoint Wrap(ISpotWeld subject)
        {
            return (ISpotWeldJoint)DocObjectGeneral.Wrap(subject);
        }

        internal static IList<ISpotWeldJoint> Wrap(IList<ISpotWeld> subjects)
        {
            return subjects.ToArray(Wrap);
        }

        internal static new ISpotWeld Unwrap(string argName, ISpotWeldJoint wrapper)
        {
            return (ISpotWeld)DocObjectGeneral.Unwrap(argName, wrapper);
        }

        #endregion

        #region IDocObject

        public Moniker<ISpotWeldJoint> Moniker
        {
#pragma warning disable 618
            get { return V23.Moniker<ISpotWeldJoint>.GetMoniker(Subject); }
#pragma warning restore 618
        }

        public new ISpotWeldJoint Original
        {
            get { return (ISpotWeldJoint)base.Original; }
        }

        /// <summary>
        /// For an occurrence, Master is the SpotWeldJoint that the occurrence comes from.
        /// </summary>
        public new SpotWeldJoint Master
        {
            get { return (SpotWeldJoint)base.Master; }
        }

        public new ISpotWeldJoint GetOccurrence(IList<Instance> instancePath)
        {
            return (ISpotWeldJoint)base.GetOccurrence(instancePath);
        }

        public new ISpotWeldJoint GetOccurrence(Instance instance)
        {
            return (ISpotWeldJoint)base.GetOccurrence(instance);
        }

        public new ISpotWeldJoint GetOccurrence(IDocObject companionOcc)
        {
            return (ISpotWeldJoint)base.GetOccurrence(companionOcc);
        }

        #endregion

        #region ISpotWeldJoint

        public new IPart Parent
        {
            get { return (IPart)base.Parent; }
        }

        /// <summary>
        /// The base faces and mating faces are merged into a set, so a face in both lists is
        /// reported once.
        /// </summary>
        public ICollection<IDesignFace> DesignFaces
        {
            get
            {
                return
                    RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                    {
                        ISpotWeld spotWeld = Subject;

                        Set<SC::INominalFace> nomFaces = new Set<SC::INominalFace>();
                        nomFaces.AddRange(spotWeld.BaseFaces);
                        nomFaces.AddRange(spotWeld.MatingFaces);

                        return DesignFaceGeneral.Wrap(nomFaces);
                    });
            }
        }

        public ICollection<SpotWeld> SpotWelds
        {
            get
            {
                return
                    RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                    {
                        ISpotWeld spotWeld = Subject;

                        return SpotWeldHelper.GetSpotWelds(spotWeld);
                    });
            }
        }

        #endregion

        #region IHasVisibility
        /// <summary>
        /// Visibility and layer are taken from the master, because this occurrence wrapper does not
        /// implement IHasLayer itself.
        /// </summary>
        IHasLayer IHasVisibility.Master
        {
            get { return Master; }
        }

        public bool? GetVisibility(IAppearanceContext context)
        {
            return
                RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                {
                    ISpotWeld spotWeld = Subject;
                    return VisibilityHelper.GetVisible(spotWeld, context);
                });
        }

        /// <summary>
        /// This runs with Write access because it changes the document, while the visibility
        /// getters run with Read access.
        /// </summary>
        public void SetVisibility(IAppearanceContext context, bool? visible)
        {
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () =>
            {
                ISpotWeld spotWeld = Subject;
                VisibilityHelper.SetVisible(spotWeld, context, visible);
            });
        }

        public bool IsVisible(IAppearanceContext context)
        {
            return
                RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                {
                    ISpotWeld spotWeld = Subject;
                    return VisibilityHelper.IsVisible(spotWeld, context);
                });
        }
        #endregion

        #region IHasSuppressState

        public bool CanSuppress
        {
            get
            {
                return
                    RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                    {
                        ISpotWeld spotWeld = Subject;
                        return SuppressHelper.CanSuppress(spotWeld);
                    });
            }
        }
        /// <summary>
        /// The setter changes suppression state and runs with Write access, like SetVisibility.
        /// </summary>
        public bool IsSuppressed
        {
            get
            {
                return
                    RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                    {
                        ISpotWeld spotWeld = Subject;
                        return SuppressHelper.GetIsSuppressed(spotWeld);
                    });
            }
            set { RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => { ISpotWeld spotWeld = Subject; SuppressHelper.SetIsSuppressed(spotWeld, value);}); }
        }

        #endregion

        /// <summary>
        /// Registers this class as the wrapper factory for ISpotWeldOcc subjects, so wrapping an
        /// occurrence gives a SpotWeldJointGeneral.
        /// </summary>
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

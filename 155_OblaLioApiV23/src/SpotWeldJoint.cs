#region Using directives

using System.Collections.Generic;
using System.Linq;

using OblaLio.Api.V23;
using SC = OblaLio;
using OblaLio.Collections;
using OblaLio.Core;
using OblaLio.Geometry;
using OblaLio.Scripting;

#endregion

namespace OblaLio.Api.V23
{
    /// <summary>
    /// The spot weld object represents a spot weld from a sheet metal body.
    /// </summary>
    public class SpotWeldJoint : DocObject, ISpotWeldJoint, IHasLayer
    {
        #region internal members

        /// <summary>
        /// Reached through the registered Creator; code elsewhere should use Wrap rather than call
        /// this constructor directly.
        /// </summary>
        internal SpotWeldJoint(ISpotWeld subject) : base(subject) { }

        private ISpotWeld Subject
        {
            get { return Unwrap("this", this); } //$NON-NLS
        }

        internal static new SpotWeldJoint Wrap(ISpotWeld subject)
        {
            return (SpotWeldJoint)DocObject.Wrap(subject);
        }

        internal static IList<SpotWeldJoint> Wrap(IList<ISpotWeld> subjects)
        {
            return subjects.ToArray(Wrap);
        }


        internal static new ISpotWeld Unwrap(string argName, SpotWeldJoint wrapper)
        {
            return (ISpotWeld)DocObject.Unwrap(argName, wrapper);
        }
        #endregion

        #region IDocObject

        public Moniker<SpotWeldJoint> Moniker
        {
#pragma warning disable 618
            get { return V23.Moniker<SpotWeldJoint>.GetMoniker(Subject); }
#pragma warning restore 618
        }

        /// <summary>
        /// The explicit interface Moniker is typed on ISpotWeldJoint, while the public one is typed
        /// on the concrete class.
        /// </summary>
        Moniker<ISpotWeldJoint> ISpotWeldJoint.Moniker
        {
#pragma warning disable 618
            get { return V23.Moniker<ISpotWeldJoint>.GetMoniker(Subject); }
#pragma warning restore 618
        }

        /// <summary>
        /// A master object is its own master, and it has no original.
        /// </summary>
        SpotWeldJoint ISpotWeldJoint.Master
        {
            get { return this; }
        }

        ISpotWeldJoint ISpotWeldJoint.Original
        {
            get { return null; }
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

        public Part Parent
        {
            get { return (Part)base.Parent; }
        }

        /// <summary>
        /// The explicit interface member returns the same Part as the public Parent, typed as
        /// IPart.
        /// </summary>
        IPart ISpotWeldJoint.Parent
        {
            get { return Parent; }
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

        /// <summary>
        /// A new collection is built on every read, so the returned SpotWelds are a snapshot.
        /// </summary>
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
        /// The master joint acts as its own layer holder for visibility.
        /// </summary>
        IHasLayer IHasVisibility.Master
        {
            get { return this; }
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

        #region IHasLayer
        public Layer Layer
        {
            get
            {
                return
                    RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                    {
                        ISpotWeld spotWeld = Subject;
                        return LayerHelper.GetLayer(spotWeld);
                    });
            }
            // The layer is changed with Write access, which matches SetVisibility.
            set
            {
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () =>
                {
                    ISpotWeld spotWeld = Subject;
                    LayerHelper.SetLayer(spotWeld, value);
                });
            }
        }

        /// <summary>
        /// Always null, so this joint reports no visibility default of its own.
        /// </summary>
        public bool? DefaultVisibility => null;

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
            // The setter changes suppression state and runs with Write access, like the layer and
            // visibility setters.
            set { RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => { ISpotWeld spotWeld = Subject; SuppressHelper.SetIsSuppressed(spotWeld, value);}); }
        }

        #endregion

        /// <summary>
        /// Registers this class as the wrapper factory for ISpotWeld master subjects.
        /// </summary>
        [Extension(typeof(ISpotWeld))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new SpotWeldJoint((ISpotWeld)subject);
            }
        }
    }
}

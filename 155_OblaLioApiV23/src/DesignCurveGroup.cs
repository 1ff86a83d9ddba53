using OblaLio.Api.V23.Geometry;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using OblaLio.Collections;
using OblaLio.Sketch;
using OblaLio.Geometry;

namespace OblaLio.Api.V23
{
    /// <summary> A group of sketch curves. </summary>
    public class DesignCurveGroup :
      DocObject,
      IDesignCurveGroup
    {
        #region Factory Support member:

        private static DesignCurveGroupStatic factory;

        private static DesignCurveGroupStatic Static
        {
            // The factory is created lazily on first use. Two threads racing here may each create
            // one, and the last assignment wins.
            get { return factory ?? (factory = SingleCall.Create<DesignCurveGroupStatic>()); }
        }

        #endregion

        #region Static public methods:

        /// <summary> Creates a group for the provided curves. </summary>
        public static DesignCurveGroup Create(string name, ICollection<DesignCurve> desCurves)
        {
            // Every curve group made this way is General. Use the typed overload for a rectangle
            // or polyline group.
            return Static.Create(name, desCurves);
        }

        /// <summary> Creates a group for the provided curves with the specified group origin. </summary>
        public static DesignCurveGroup Create(string name, DesignCurveGroupType type, ICollection<DesignCurve> desCurves)
        {
            return Static.Create(name, type, desCurves);
        }

        #endregion

        #region Public methods:

        /// <summary> The parent of this design curve group.  EEP </summary>
        public new Part Parent
        {
            // The cast assumes the base parent is always a Part. Any other parent type throws
            // InvalidCastException here.
            get { return (Part)base.Parent; }
        }

        ///<summary> The Parent of this curve group.EEP </summary>
        IDesignCurveParent IDesignCurveGroup.Parent
        {
            get { return Parent; }
        }

        /// <summary> The type of the group. </summary>
        public DesignCurveGroupType Type
        {
            get
            {
                // Reads run through RemoteObject on any thread. Internal types the API has no name
                // for come back as General, not as an error.
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                DesignCurveGroupOriginHelper.ToExternal(Subject.Type));
            }
        }

        /// <summary> Gets the sketch curves in this group. If this is an occurrence the curves returned will be instances. </summary>
        public ICollection<DesignCurve> Curves
        {
            get
            {
                // Each call wraps the current sketch curves again, so the result is a snapshot.
                // Later edits to the group do not show in it.
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                DesignCurve.Wrap(Subject.SketchCurves));
            }
        }

        ///<summary> Gets the sketch curves in this group as a collection of ISketchCurves.EEP </summary>
        ICollection<IDesignCurve> IDesignCurveGroup.Curves
        {
            get
            {
                // This is the interface version and wraps with DesignCurveGeneral. It returns the
                // same curves as Curves, typed as IDesignCurve.
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                DesignCurveGeneral.Wrap(Subject.SketchCurves));
            }
        }

        /// <summary> Replaces the curves in this group. </summary>
        public void ReplaceCurves(ICollection<DesignCurve> desCurves)
        {
            // Replacing curves is a permitted write on the main thread. Unwrap checks each element
            // and reports failures under the "desCurves" name.
            RemoteObject.Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main, () =>
            Subject.ReplaceSketchCurves(DesignCurve.Unwrap("desCurves", desCurves)));
        }

        ///<summary> Replaces the curves in this group.EEP </summary>
        void IDesignCurveGroup.ReplaceCurves(ICollection<IDesignCurve> desCurves)
        {
            RemoteObject.Execute(RemoteObject.Access.PermittedWrite, RemoteObject.UseThread.Main, () =>
            Subject.ReplaceSketchCurves(DesignCurveGeneral.Unwrap("desCurves", desCurves)));
        }
        #endregion

        #region IHasVisibilityImplementation
        /// <summary>
        /// The group acts as its own visibility master, so layer and visibility are both read from
        /// this object.
        /// </summary>
        IHasLayer IHasVisibility.Master
        {
            get { return this; }
        }

        /// <summary> Gets visibility in the provided context. </summary>
        /// <returns> Null if visibility is inherited from the context. </returns>
        public bool? GetVisibility(IAppearanceContext context)
        {
            // This reads the group's own visibility setting. Member curves are not consulted, even
            // though SetVisibility writes to them too.
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
            VisibilityHelper.GetVisible(Subject, context));
        }

        /// <summary> Sets visibility in the provided context. </summary>
        /// <param name="visible"> Null will cause visibility to be inherited from the context. </param>
        public void SetVisibility(IAppearanceContext context, bool? visible)
        {
            // Curves are set before the group. If a curve throws partway, the group keeps its old
            // value while some curves are already changed.
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate()
            {
                foreach (OblaLio.Sketch.ISketchCurve sketchCurve in Subject.SketchCurves)
                {
                    VisibilityHelper.SetVisible(sketchCurve, context, visible);
                }
                // Ok, set group visibility as well
                VisibilityHelper.SetVisible(Subject, context, visible);
            });
        }

        /// <summary> Determines if this object is visible in the provided context. </summary>
        public bool IsVisible(IAppearanceContext context)
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
            VisibilityHelper.IsVisible(Subject, context));
        }
        #endregion

        #region IHasLayerImplementation:

        /// <summary> Gets or sets the layer for this object. Null indicates that the object is not assigned to any layer. </summary>
        public Layer Layer
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                LayerHelper.GetLayer(Subject));
            }
            set
            {
                // A null value passed to LayerHelper clears the layer assignment, as the property
                // summary describes.
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () =>
                LayerHelper.SetLayer(Subject, value));
            }
        }
        #endregion

        #region IHasMasterVisibilityImplementation:

        /// <summary> The default visibility of the object (and only objects of this type) in the provided context. </summary>
        /// <returns> Null if not overriden on a design object type level. </returns>
        public bool? DefaultVisibility
        {
            get
            {
                // The cast assumes the internal group implements IHasMasterVisibility. If it does
                // not, this throws InvalidCastException.
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                ((IHasMasterVisibility)Subject).MasterOverrideVisibility);
            }
        }
        #endregion

        #region IHasName Members:

        /// <summary> Gets or sets the name for this object. Only applies to some application objects. </summary>
        public string Name
        {
            get
            {
                // The internal subject is cast to IHasName. A subject that lacks it throws
                // InvalidCastException.
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                ((OblaLio.IHasName)Subject).Name);
            }
            set
            {
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () =>
                ((OblaLio.IHasName)Subject).Name = value);
            }
        }

        #endregion

        #region ITransformable Members:

        /// <summary> Applies the transform to this object. </summary>
        public void Transform(OblaLio.Api.V23.Geometry.Matrix trans)
        {
            // Each curve is transformed in its own call, with no RemoteObject wrapper of its own.
            // The curve list is a snapshot taken before the loop starts.
            foreach (DesignCurve curve in this.Curves)
                curve.Transform(trans);
        }
        #endregion
        #region Wrapping:

        internal DesignCurveGroup(ISketchCurveGroup subject)
          : base(subject)
        {
        }

        private ISketchCurveGroup Subject
        {
            // The wrapped subject is read on each access; the wrapper keeps no copy of its own.
            get { return Unwrap("this", this); }
        }

        internal static new DesignCurveGroup Wrap(ISketchCurveGroup subject)
        {

            // The lookup goes through DocObject.Wrap, so the wrapper type is decided by the
            // registered Creator. The cast fails if that Creator returns a different type.
            return (DesignCurveGroup)DocObject.Wrap(subject);
        }

        internal static new ICollection<DesignCurveGroup> Wrap(
          ICollection<ISketchCurveGroup> subjects)
        {
            // The results are arrays. Adding to or removing from them throws
            // NotSupportedException.
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static new IList<DesignCurveGroup> Wrap(
          IList<ISketchCurveGroup> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static new ISketchCurveGroup Unwrap(
          string argName,
          DesignCurveGroup wrapper)
        {
            return (ISketchCurveGroup)DocObject.Unwrap(argName, wrapper);
        }

        internal static ICollection<ISketchCurveGroup> Unwrap(
          string argName,
          ICollection<DesignCurveGroup> wrappers)
        {
            return CollectionHelper.ToArray(wrappers, delegate(DesignCurveGroup wrapper)
            {
                return Unwrap(argName, wrapper);
            }
            );
        }

        internal static IList<ISketchCurveGroup> Unwrap(
          string argName,
          IList<DesignCurveGroup> wrappers)
        {
            return CollectionHelper.ToArray(wrappers, delegate(DesignCurveGroup wrapper)
            {
                return Unwrap(argName, wrapper);
            }
            );
        }

        /// <summary>
        /// This registers the wrapper factory for ISketchCurveGroup. Without it, DocObject.Wrap
        /// cannot make a DesignCurveGroup.
        /// </summary>
        [Extension(typeof(ISketchCurveGroup))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new DesignCurveGroup((ISketchCurveGroup)subject);
            }
        }

        #endregion

        #region Moniker
        /// <summary> The remotable moniker of this object. </summary>
        /// <exception cref="InvalidOperationException"> Not supported on this object. </exception>
        public Moniker<DesignCurveGroup> Moniker
        {
            get
            {
                return OblaLio.Api.V23.Moniker<DesignCurveGroup>.GetMoniker(Subject);
            }
        }

        ///<summary> The remotable moniker of this object.EEP </summary>
        Moniker<IDesignCurveGroup> IDesignCurveGroup.Moniker
        {
            get
            {
                return OblaLio.Api.V23.Moniker<IDesignCurveGroup>.GetMoniker(Subject);
            }
        }
        #endregion

        #region IDesignCurveGroupImplementation
        /// <summary>
        /// A master is its own master and has no original. Only occurrence wrappers report an
        /// original.
        /// </summary>
        DesignCurveGroup IDesignCurveGroup.Master
        {
            get { return this; }
        }

        IDesignCurveGroup IDesignCurveGroup.Original
        {
            get { return null; }
        }

        //Hides base version only. For reasons see IDocObject.GetOccurrence
        /// <summary> Gets the IDesignCurveGroup occurrence for this master. </summary>
        public new IDesignCurveGroup GetOccurrence(IList<Instance> instancePath)
        {
            // The cast assumes the base method returns an IDesignCurveGroup for this master.
            return (IDesignCurveGroup)base.GetOccurrence(instancePath);
        }

        //Hides base version only. For reasons see IDocObject.GetOccurrence
        /// <summary> Gets the IDesignCurveGroup occurrence for this master. Assumes the master is under
        /// a single instance of its cached-full or over level context.  EEP </summary> 
        public new IDesignCurveGroup GetOccurrence(Instance instance)
        {
            return (IDesignCurveGroup)base.GetOccurrence(instance);
        }

        //Hides base version only. For reasons see IDocObject.GetOccurrence
        /// <summary> Gets the IDesignCurveGroup occurrence for this master corresponding to the
        /// given occurrence.  EEP </summary> 
        public new IDesignCurveGroup GetOccurrence(IDocObject companionOcc)
        {
            return (IDesignCurveGroup)base.GetOccurrence(companionOcc);
        }
        #endregion
    }
}

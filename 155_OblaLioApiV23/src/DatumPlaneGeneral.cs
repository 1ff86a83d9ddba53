using System;
using System.Linq;
using System.Collections.Generic;
using OblaLio.Annotations;
using OblaLio.Api.V23.Geometry;
using OblaLio.Collections;
using OblaLio.Geometry;
using OblaLio.Sketch;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Wraps one datum-plane occurrence for add-ins. Reads and edits of the occurrence go through
    /// RemoteObject, so callers may use any thread.
    /// </summary>
    internal class DatumPlaneGeneral : DocObjectGeneral, IDatumPlane, IAnnotationParent, IDesignCurveParent
    {
        #region Constructors

        internal DatumPlaneGeneral(IDatumOcc subject)
            : base(subject)
        {
        }

        internal IDatumOcc RawSubject
        {
            get { return (IDatumOcc)base.RawSubject; }
        }

        IDatumOcc Subject
        {
            // Unlike RawSubject, this resolves through Unwrap with the argument name "this". Any
            // check Unwrap makes on this wrapper reports under that name.
            get { return (IDatumOcc)Unwrap("this", this); }
        }

        #endregion

        #region Static members

        internal static IDatumPlane Wrap(IDatum subject)
        {
            // Throws InvalidCastException if the evaluation wraps to something other than an
            // IDatumPlane.
            return (IDatumPlane)(Wrap((IEvaluation)subject));
        }

        internal static ICollection<IDatumPlane> Wrap(ICollection<IDatum> subjects)
        {
            // Maps each datum through the single-item Wrap and returns a new array. The same cast
            // rule applies to every element.
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static IList<IDatumPlane> Wrap(IList<IDatum> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static IDatum Unwrap(string argName, IDatumPlane wrapper)
        {
            return (IDatum)Unwrap(argName, (IDocObject)wrapper);
        }

        internal static ICollection<IDatum> Unwrap(string argName, ICollection<IDatumPlane> wrappers)
        {
            // Unwraps each element with the same argument name, so an error does not identify
            // which element caused it.
            return CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));
        }

        internal static IList<IDatum> Unwrap(string argName, IList<IDatumPlane> wrappers)
        {
            return CollectionHelper.ToArray(wrappers, wrapper => Unwrap(argName, wrapper));
        }

        /// <summary>
        /// Registers Creator for IDatumOcc, so wrapping any such evaluation produces this class.
        /// The casts in Wrap depend on that registration.
        /// </summary>
        [Extension(typeof(IDatumOcc))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new DatumPlaneGeneral((IDatumOcc)subject);
            }
        }

        #endregion

        #region IDatumPlane Members

        public Moniker<IDatumPlane> Moniker
        {
            // The moniker is taken from the resolved occurrence, not from the wrapper.
            get { return Moniker<IDatumPlane>.GetMoniker(this.Subject); }
        }

        /// <inheritdoc/>
        public new IDatumPlane Original
        {
            get { return (IDatumPlane)base.Original; }
        }

        /// <inheritdoc/>
        public new DatumPlane Master
        {
            get { return (DatumPlane)base.Master; }
        }

        /// <inheritdoc/>
        public new IDatumPlane GetOccurrence(IList<Instance> instancePath)
        {
            return (IDatumPlane)base.GetOccurrence(instancePath);
        }

        /// <inheritdoc/>
        public new IDatumPlane GetOccurrence(Instance instance)
        {
            return (IDatumPlane)base.GetOccurrence(instance);
        }

        /// <inheritdoc/>
        public new IDatumPlane GetOccurrence(IDocObject companionOcc)
        {
            return (IDatumPlane)base.GetOccurrence(companionOcc);
        }

        protected override List<IDocObject> Children
        {
            get
            {
                // The list starts with the base children. Design curves are appended next, then
                // notes, and each helper takes the list and returns it extended. Changing the
                // order changes the order callers see.
                List<IDocObject> children = base.Children;
                children = DesignCurveHelper.GetChildren(this, children);
                children = NoteHelper.GetChildren(this, children);
                return children;
            }
        }

        /// <summary>
        /// Types are tested in sequence and the first match wins. A type that matches none of them
        /// falls through to the base lookup.
        /// </summary>
        protected override IDocObject[] GetChildren(Type childType)
        {
            if (TypeHelper.IsType<IDesignCurve>(childType))
                return DocObjectHelper.Filter<IDesignCurve>(this.Curves, childType);
            if (TypeHelper.IsType<INote>(childType))
                return DocObjectHelper.Filter<INote>(this.Notes, childType);
            return base.GetChildren(childType);
        }

        /// <inheritdoc/>
        public new IPart Parent
        {
            get { return (IPart)base.Parent; }
        }

        /// <summary>
        /// Read straight from Master, with no RemoteObject call.
        /// </summary>
        public bool Pinned
        {
            get { return Master.Pinned; }
        }

        /// <inheritdoc/>
        public ICollection<IDocObject> Determinants
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                {
                    // Determinants belong to the master. Each one is mapped to its occurrence
                    // relative to this wrapper, so callers get objects on the same instance path
                    // as this plane.
                    return Master.Determinants.Select(obj => obj.GetOccurrence((IDocObject)this)).ToArray();
                });
            }
        }

        /// <inheritdoc/>
        public bool IsReference
        {
            // Also read straight from Master, with no RemoteObject call.
            get { return Master.IsReference; }
        }

        #endregion

        #region IAnnotationParent Members

        /// <summary>
        /// Explicit implementation that exposes the same Master as the annotation parent interface
        /// needs.
        /// </summary>
        IAnnotationParentMaster IAnnotationParent.Master
        {
            get { return Master; }
        }
        
        public ICollection<INote> Notes
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                {
                    // Notes come from NoteHelper, not from a direct child query like the other
                    // annotation types.
                    return NoteGeneral.Wrap(NoteHelper.GetNotes(Subject));
                });
            }
        }

        public OblaLio.Api.V23.Geometry.Plane AnnotationPlane
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                {
                    // Casts the occurrence to IPlanarEvaluation and wraps its plane. Shape is
                    // built from the same plane, so the two stay consistent.
                    return OblaLio.Api.V23.Geometry.Plane.Wrap(((IPlanarEvaluation)Subject).Plane);
                });
            }
        }
        #endregion

        #region IDesignCurveParent Members

        public ICollection<IDocObject> Dimensions
        {
            get
            {
                // Runs on the calling thread without going through RemoteObject. Each proxy is
                // wrapped on its own, and the result is a new list.
                return Subject.GetChildren<ISketchDimensionProxy>().Select(i => DocObjectGeneral.Wrap((IEvaluation)i)).ToList();
            }
        }

        public ICollection<IDocObject> Constraints
        {
            get
            {
                // Dimension proxies are constraint proxies too, so they are excluded here. They
                // are listed only by Dimensions, which means each object shows up in one of the
                // two lists and never both.
                return Subject.GetChildren<ISketchConstraintProxy>().Where(p => !(p is ISketchDimensionProxy)).Select(i => DocObjectGeneral.Wrap((IEvaluation)i)).ToList();
            }
        }

        public ICollection<IDocObject> SketchCurveFolders
        {
            get
            {
                // Each sketch curve container is treated as an evaluation so that it can be
                // wrapped as a document object.
                return Subject.GetChildren<IDCMSketchCurveContainer>().Cast<IEvaluation>().Select(i => DocObjectGeneral.Wrap(i)).ToList();
            }
        }

        /// <summary>
        /// The design curve parent interface gets the same Master object.
        /// </summary>
        IDesignCurveParentMaster IDesignCurveParent.Master
        {
            get { return Master; }
        }

        public ICollection<IDesignCurve> Curves
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                {
                    // Only sketch curves of this occurrence are listed as design curves.
                    return DesignCurveGeneral.Wrap(DesignCurveHelper.GetSketchCurves(Subject));
                });
            }
        }

        public ICollection<IDesignCurveGroup> CurveGroups
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                {
                    return DesignCurveGroupGeneral.Wrap(DesignCurveHelper.GetSketchCurveGroups(Subject));
                });
            }
        }
        #endregion

        #region ITransformable Members

        public void Transform(OblaLio.Api.V23.Geometry.Matrix trans)
        {
            // The matrix is unwrapped inside the write access, and any argument error names it
            // "trans".
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () => ((OblaLio.Geometry.ITransformable)Subject).Transform(OblaLio.Api.V23.Geometry.Matrix.Unwrap("trans", trans)));
        }
        #endregion

        #region IHasVisibility Members

        /// <summary>
        /// The visibility interface gets the same Master object, typed as a layer holder.
        /// </summary>
        IHasLayer IHasVisibility.Master
        {
            get { return Master; }
        }

        /// <summary>
        /// A null result is passed straight through from VisibilityHelper.
        /// </summary>
        public bool? GetVisibility(IAppearanceContext context)
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
            {
                return VisibilityHelper.GetVisible(Subject, context);
            });
        }

        /// <summary>
        /// A null visible value is passed unchanged to VisibilityHelper.
        /// </summary>
        public void SetVisibility(IAppearanceContext context, bool? visible)
        {
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () =>
            {
                VisibilityHelper.SetVisible(Subject, context, visible);
            });
        }

        public bool IsVisible(IAppearanceContext context)
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
            {
                return VisibilityHelper.IsVisible(Subject, context);
            });
        }
        #endregion
        #region IHasSurfaceShape<Plane> Members

        public ISurfaceShape<OblaLio.Api.V23.Geometry.Plane> Shape
        {
            get
            {
                // Builds a new wrapped plane and shape object on every read, so two reads never
                // return the same instance.
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () => { return new OblaLio.Api.V23.Geometry.SurfaceShape<OblaLio.Api.V23.Geometry.Plane>(OblaLio.Api.V23.Geometry.Plane.Wrap(((IPlanarEvaluation)Subject).Plane), false); });
            }
        }

        ISurfaceShape IHasSurfaceShape.Shape
        {
            get { return Shape; }
        }
        #endregion

        #region IHasShape Members


        IShape IHasShape.Shape
        {
            get { return Shape; }
        }
        #endregion

        #region IHasSuppressState Members

        /// <summary>
        /// Whether the plane can be suppressed is decided by SuppressHelper for this occurrence.
        /// </summary>
        public bool CanSuppress
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                {
                    return SuppressHelper.CanSuppress(Subject);
                });
            }
        }

        public bool IsSuppressed
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                {
                    return SuppressHelper.GetIsSuppressed(Subject);
                });
            }
            set
            {
                // Suppression is changed through SuppressHelper inside RemoteObject.Execute.
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () =>
                {
                    SuppressHelper.SetIsSuppressed(Subject, value);
                });
            }
        }
        #endregion
    }
}

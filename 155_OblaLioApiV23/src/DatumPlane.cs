using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V23.Geometry;
using OblaLio.Geometry;
using OblaLio.Collections;
using Plane = OblaLio.Api.V23.Geometry.Plane;
using Matrix = OblaLio.Api.V23.Geometry.Matrix;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// A DatumPlane is a design element that defines a reference plane in a part.
    /// </summary>
    public class DatumPlane : DocObject, IDatumPlane, IHasLayer, IAnnotationParentMaster
    {
        static DatumPlaneStatic factory;
        internal DatumPlane(IDatum subject) : base(subject) { }
        /// <summary>
        /// Every member reads the wrapped datum through Unwrap, with "this" given as the argument
        /// name for any error it reports.
        /// </summary>
        IDatum Subject { get { return Unwrap("this", this); } }

        internal static DatumPlane Wrap(IDatum subject)
        {
            // The cast assumes the shared wrapper cache hands back a DatumPlane for an IDatum.
            // This lines up with the Creator registered below for IDatum.
            return (DatumPlane)DocObject.Wrap(subject);
        }

        internal static ICollection<DatumPlane> Wrap(ICollection<IDatum> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static IList<DatumPlane> Wrap(IList<IDatum> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static IDatum Unwrap(string argName, DatumPlane wrapper)
        {
            return (IDatum)DocObject.Unwrap(argName, wrapper);
        }

        internal static ICollection<IDatum> Unwrap(string argName, ICollection<DatumPlane> wrappers)
        {
            return CollectionHelper.ToArray(wrappers, (DatumPlane wrapper) => Unwrap(argName, wrapper));
        }

        internal static IList<IDatum> Unwrap(string argName, IList<DatumPlane> wrappers)
        {
            return CollectionHelper.ToArray(wrappers, (DatumPlane wrapper) => Unwrap(argName, wrapper));
        }

        /// <summary>
        /// The moniker that can be used to resolve the <see cref="DatumPlane" />.
        /// </summary>
        public new Moniker<DatumPlane> Moniker
        {
            get { return global::OblaLio.Api.V23.Moniker<DatumPlane>.GetMoniker(this.Subject); }
        }

        #region IDatumPlane (explicit)

        /// <summary>
        /// The moniker that can be used to resolve the <see cref="IDatumPlane" />.
        /// </summary>
        Moniker<IDatumPlane> IDatumPlane.Moniker
        {
            get { return global::OblaLio.Api.V23.Moniker<IDatumPlane>.GetMoniker(this.Subject); }
        }

        /// <summary>
        /// The master of the <see cref="IDatumPlane" />. If the object is not an occurrence,
        /// the object itself is returned.
        /// </summary>
        DatumPlane IDatumPlane.Master { get { return this; } }

        /// <summary>
        /// The original of the <see cref="IDatumPlane" />. If the object is not an occurrence,
        /// null is returned.
        /// </summary>
        IDatumPlane IDatumPlane.Original { get { return null; } }

        /// <summary>
        /// Gets the occurrence of the <see cref="IDatumPlane" /> for the instance path.
        /// </summary>
        /// <param name="instancePath">The instance path.</param>
        public new IDatumPlane GetOccurrence(IList<Instance> instancePath) { return (IDatumPlane)base.GetOccurrence(instancePath); }

        /// <summary>
        /// Gets the occurrence of the <see cref="IDatumPlane" /> for the <see cref="Instance" />.
        /// </summary>
        /// <param name="instance">The instance.</param>
        public new IDatumPlane GetOccurrence(Instance instance) { return (IDatumPlane)base.GetOccurrence(instance); }

        /// <summary>
        /// Gets the occurrence of the <see cref="IDatumPlane" /> for the companion object.
        /// </summary>
        /// <param name="companionOcc">The companion occurrence.</param>
        public new IDatumPlane GetOccurrence(IDocObject companionOcc) { return (IDatumPlane)base.GetOccurrence(companionOcc); }
        #endregion


        static DatumPlaneStatic Static
        {
            // The static helper is created lazily on first use and then cached in a static field.
            // There is no lock, so two threads that arrive at the same time may each create one;
            // the last assignment is the one that stays.
            get { return factory ?? (factory = SingleCall.Create<DatumPlaneStatic>()); }
        }

        protected override List<IDocObject> Children
        {
            get
            {
                var children = base.Children;
                // Curves and notes are appended after the base children, in that order. Callers
                // that walk the children see them in this order.
                children = DesignCurveHelper.GetChildren(this, children);
                children = NoteHelper.GetChildren(this, children);
                return children;
            }
        }

        /// <summary>
        /// Each annotation or curve type is matched in a fixed order, and the first match wins. Any
        /// other type falls through to the base class, so a type that matches more than one check
        /// goes to the earliest one only.
        /// </summary>
        protected override IDocObject[] GetChildren(Type childType)
        {
            if (TypeHelper.IsType<IDesignCurve>(childType))
                return DocObjectHelper.Filter<DesignCurve>(this.Curves, childType);
            if (TypeHelper.IsType<INote>(childType))
                return DocObjectHelper.Filter<Note>(this.Notes, childType);
            return base.GetChildren(childType);
        }

        /// Creates a datum plane from an arbitrary plane and adds it to a part.
        /// <param name="parent">The parent part.</param>
        /// <param name="name">The name of the datum plane.</param>
        /// <param name="plane">An arbitrary plane.</param>
        public static DatumPlane Create(Part parent, string name, Plane plane)
        {
            return Static.Create(parent, name, plane);
        }

        /// Creates a datum plane from an arbitrary plane and adds it to a part.
        /// <param name="parent">The parent part.</param>
        /// <param name="name">The name of the datum plane.</param>
        /// <param name="plane">An arbitrary plane.</param>
        public static IDatumPlane Create(IPart parent, string name, Plane plane)
        {
            return Static.Create(parent, name, plane);
        }

        /// <summary>
        /// Creates a planar DatumPlane from a collection of document objects (typically faces or surfaces).
        /// </summary>
        /// <param name="parent">The parent part.</param>
        /// <param name="name">The name of the datum plane.</param>
        /// <param name="determinants">The design objects that will determine the plane (typically faces or surfaces).</param>
        public static DatumPlane Create(Part parent, string name, ICollection<IDocObject> determinants)
        {
            return Static.Create(parent, name, determinants);
        }

        /// <summary>
        /// Calculates a plane defined by a collection of document objects (typically faces or surfaces).
        /// </summary>
        /// All the objects input to this determine a single Plane
        /// and if there is not a consistent plane, it may return null.
        /// <param name="determinants">The design objects that will determine the plane (typically faces or surfaces).</param>
        public static Plane GetPlane(ICollection<IDocObject> determinants)
        {
            // Null and empty input fail here, before the read access is taken. A non-empty set
            // that gives no consistent plane returns null instead of throwing.
            Argument.ObjectIsNotNull("determinants", determinants);
            Argument.CollectionIsNotEmpty("determinants", determinants);
            // Computing the plane only reads, so no write access is needed and no datum is
            // created.
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                    OblaLio.Api.V23.Geometry.Plane.Wrap(PlaneFactory.CreatePlaneFromObjects(DocObjectGeneral.Unwrap("determinants", determinants)))
                    );
        }

        #region IDatumPlane

        /// <summary>
        /// Gets the part that the datum plane belongs to.
        /// </summary>
        public new Part Parent { get { return (Part)base.Parent; } }
        IPart IDatumPlane.Parent { get { return Parent; } }
        /// <summary>
        /// Gets a boolean indicating whether the datum is pinned or not.
        /// </summary>
        /// <remarks>
        /// Unpinned datums are constructed from their determinants (e.g., an unpinned datum centerline is
        /// constructed from its faces). Such datums will recompute 'live' as any of their determinants change.
        /// Pinned datums have an associated parametric 'pin' which gets inherited by derived parts (that have
        /// the same shape). Pinned datums will not change when the underlying determinant(s) change and a new
        /// (unpinned) datum will get created to flag that the design intent is now different.
        /// </remarks>
        public bool Pinned
        {
            get
            {
                // The cast to IPinnedDatum assumes every datum wrapped here supports pinning. A
                // subject that does not would throw InvalidCastException inside the read.
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                       ((OblaLio.IPinnedDatum)Subject).Pinned);
            }
        }

        /// <summary>
        /// Gets a collection of objects that "determine" where the datum plane goes.
        /// </summary>
        /// <remarks>
        /// Only available on PELRAVEX intrinsic objects at this point.
        /// For a pinned datum plane, the determinants are the design objects (typically faces or surfaces) that determine the plane.
        /// For an unpinned datum plane, this property is not meaningful -- check for <c>DatumType.Reference</c> before accessing this property.
        /// </remarks>
        public ICollection<IDocObject> Determinants
        {
            get
            {
                return
                    RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                        DocObjectGeneral.Wrap(((OblaLio.IPinnedDatum)Subject).PinReferences)
                        );
            }
        }

        /// Checks whether the datum plane is a reference rather than a pin.
        /// <remarks>
        /// A datum plane may be either non-parametric or parametric. Non-parametric datums will never
        /// update themselves based on changes to the design and will not have determinants. So a
        /// check for a reference datum plane can be used prior to attempting to retrieving the
        /// determinants on a datum plane.
        /// </remarks>
        public bool IsReference
        {
            get
            {
                return
                    RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                        ((OblaLio.IDatumPlanarBase)Subject).Type == OblaLio.DatumType.Reference);
            }
        }


        /// <summary>
        /// A collection of the notes associated with this plane.
        /// </summary>
        /// <remarks>
        /// If the datum plane is on a <see cref="Part" />, only the notes
        /// on that part will be included. You should use <see cref="IDocObject.GetOccurrence(IDocObject)" /> on the 
        /// datum plane to ensure you get all the relevant notes.
        /// </remarks>
        public ICollection<Note> Notes
        {
            get
            {
                return
                    RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                        Note.Wrap(NoteHelper.GetNotes(this.Subject))
                        );
            }
        }


        #endregion
            
        #region IAnnotationParent (explicit)
            
        /// <summary>
        /// The master of the <see cref="IDatumPlane" />. If the object is not an occurrence,
        /// the object itself is returned.
        /// </summary>
        IAnnotationParentMaster IAnnotationParent.Master { get { return this; } }
            
        /// <summary>
        /// A collection of the notes associated with this plane.
        /// </summary>
        /// <remarks>
        /// If the datum plane is on a <see cref="Part" />, only the notes on that part will be included.
        /// You should use <see cref="IDocObject.GetOccurrence(IDocObject)" /> on the datum plane to ensure you get all the relevant notes.
        /// </remarks>
        ICollection<INote> IAnnotationParent.Notes
        {
            get
            {
                return
                    RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                        NoteGeneral.Wrap(NoteHelper.GetNotes(this.Subject))
                        );
            }
        }
            
        /// <summary>
        /// The <see cref="OblaLio.Api.V23.Geometry.Plane" /> that annotations are associated with.
        /// </summary>
        public Plane AnnotationPlane
        {
            get
            {
                return
                    RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                        OblaLio.Api.V23.Geometry.Plane.Wrap(((OblaLio.IPlanarEvaluation)this.Subject).Plane)
                    );
            }
        }
        #endregion
            
        #region IDesignCurveParent (explicit)
            
        /// <summary>
        /// A collection of the curves directly contained in this sketch plane.
        /// </summary>
        public ICollection<DesignCurve> Curves
        {
            get
            {
                return
                    RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                        DesignCurve.Wrap(DesignCurveHelper.GetSketchCurves(this.Subject))
                        );
            }
        }

        /// <summary>
        /// The master of the <see cref="IDatumPlane" />. If the object is not an occurrence,
        /// the object itself is returned.
        /// </summary>
        IDesignCurveParentMaster IDesignCurveParent.Master { get { return this; } }

        /// <summary>
        /// A collection of the curves directly contained in this sketch plane.
        /// </summary>
        ICollection<IDesignCurve> IDesignCurveParent.Curves
        {
            get
            {
                return
                    RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                        DesignCurveGeneral.Wrap(DesignCurveHelper.GetSketchCurves(this.Subject))
                        );
            }
        }
            
        /// <summary>
        /// A collection of the curve groups directly contained in this sketch plane.
        /// </summary>
        ICollection<IDesignCurveGroup> IDesignCurveParent.CurveGroups
        {
            get
            {
                return
                    RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                        DesignCurveGroupGeneral.Wrap(DesignCurveHelper.GetSketchCurveGroups(this.Subject))
                        );
            }
        }
        #endregion
            
        #region ITransformable (explicit)
            
        /// <summary>
        /// Transforms the object.
        /// </summary>
        /// <param name="trans">The transform.</param>
        /// <remarks>
        /// The transformation does not need to be orthogonal, but it must not be degenerate.
        /// <para>
        /// If the object does not support a general transformation (e.g. a component that doesn’t have NonUniformScaling set), 
        /// the transformation still needs to be applied exactly as requested	and an exception thrown to notify the client that the 
        /// transformation results in a shape that does not match the initial intent. If you want a valid approximation, you will need 
        /// to perform the transformation using approximation.
        /// </para>
        /// </remarks>
        public void Transform(Matrix trans)
        {
            // The matrix is unwrapped inside the write access. A null or degenerate matrix
            // therefore fails during the remote call, not before it.
            OblaLio.Api.V23.RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () =>
                ((OblaLio.Geometry.ITransformable)Subject).Transform(OblaLio.Api.V23.Geometry.Matrix.Unwrap("trans", trans))
            );
        }
        #endregion
            
        #region IHasLayer (explicit)
            
        /// <summary>
        /// Gets or sets the layer on an object.
        /// </summary>
        public Layer Layer
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                    LayerHelper.GetLayer(this.Subject));
            }

            set
            {
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () =>
                    LayerHelper.SetLayer(this.Subject, value)
                );
            }
        }
        #endregion
            
        #region IHasVisibility (explicit)
            
        /// <summary>
        /// Gets the default visibility for the object. The default is not explicitly
        /// specified on a datum plane, so null is returned.
        /// </summary>
        public bool? DefaultVisibility
        {
            get
            {
                // This always returns null, because no default visibility is stored on a datum
                // plane.
                return null;
            }
        }
            
        /// <summary>
        /// The master of the <see cref="IDatumPlane" />. If the object is not an occurrence,
        /// the object itself is returned.
        /// </summary>
        IHasLayer IHasVisibility.Master { get { return this; } }
            
        /// <summary>
        /// Gets the current visibility for the object in a specific context (like per-part appearance)
        /// accessible through an IAppearanceContext object.  If the value is not specified on the
        /// object, the value is inherited from the ancestors.
        /// </summary>
        /// <remarks>
        /// If the object does not have default visibility policy specified, it inherits visibility from its
        /// parents container. This method will return the visibility accessed through that inheritance.
        /// </remarks>
        public bool? GetVisibility(IAppearanceContext context)
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                VisibilityHelper.GetVisible(this.Subject, context)
            );
        }

        /// <summary>
        /// Sets the visibility for the object in a specific context (like per-part appearance)
        /// accessible through an IAppearanceContext object.
        /// </summary>
        public void SetVisibility(IAppearanceContext context, bool? visible)
        {
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () =>
                VisibilityHelper.SetVisible(this.Subject, context, visible)
            );
        }

        /// <summary>
        /// Gets the visibility of the object in the current context (like per-part
        /// appearance) accessible through the IAppearanceContext object. The visibility is resolved by 
        /// querying the properties of this object and its ancestors.
        /// </summary>
        public bool IsVisible(IAppearanceContext context)
        {
            return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                VisibilityHelper.IsVisible(this.Subject, context)
        );
        }
        #endregion
            
        #region IHasSuppressState (explicit)
            
        /// <summary>
        /// Determines whether this object can be suppressed.
        /// </summary>
        public bool CanSuppress
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                    SuppressHelper.CanSuppress(this.Subject)
                );
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this object is suppressed.
        /// </summary>
        public bool IsSuppressed
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                    SuppressHelper.GetIsSuppressed(this.Subject)
                );
            }

            set
            {
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () =>
                    SuppressHelper.SetIsSuppressed(this.Subject, value)
                );
            }
        }
        #endregion
            
        #region IHasName (explicit)
            
        /// <summary>
        /// The name of a named object. May be null or empty.
        /// </summary>
        /// <remarks>
        /// If the object is an occurrence, the name is an override only visible on the occurrence.
        /// Otherwise, the name will also be visible on the occurrence.
        /// </remarks>
        public string Name
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                    NameHelper.GetName(this.Subject)
                );
            }

            set
            {
                RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () =>
                    NameHelper.SetName(this.Subject, value)
                );
            }
        }
        #endregion
            
        #region IHasShape<Plane> (explicit)
            
        /// <summary>
        /// Gets the surface shape.
        /// </summary>
        public ISurfaceShape<Plane> Shape
        {
            get
            {
                // The shape is rebuilt from the current plane on every call. The false argument is
                // passed straight to SurfaceShape.
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Any, () =>
                   new SurfaceShape<Plane>(OblaLio.Api.V23.Geometry.Plane.Wrap(((OblaLio.IPlanarEvaluation)this.Subject).Plane), false)
               );
            }
        }

        /// <summary>
        /// Gets the shape.
        /// </summary>
        IShape IHasShape.Shape { get { return Shape; } }

        /// <summary>
        /// Gets the surface shape.
        /// </summary>
        ISurfaceShape IHasSurfaceShape.Shape { get { return Shape; } }
        #endregion

        /// <summary>
        /// Registers this wrapper factory for IDatum subjects. DocObject.Wrap relies on it, which
        /// is why Wrap can cast its result to DatumPlane.
        /// </summary>
        [Extension(typeof(IDatum))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new DatumPlane((IDatum)subject);
            }
        }

    }
    internal class DatumPlaneStatic : RemoteStatic
    {
        public DatumPlane Create(Part parent, string name, Plane plane)
        {
            Argument.ObjectIsNotNull("parent", parent);
            // The name must be non-empty and have no surrounding whitespace. These checks run
            // before the write access is taken, so a bad argument fails without touching the
            // document.
            Argument.StringIsNotEmpty("name", name);
            // A name such as " A" is rejected here instead of being trimmed.
            Argument.StringIsNotTrimmable("name", name);
            Argument.ObjectIsNotNull("plane", plane);
            // Creation runs under write access, and the plane is unwrapped inside it.
            return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () =>
                {
                    var sParent = Part.Unwrap("parent", parent);
                    // A new datum plane always goes on the default layer of the part's
                    // presentation context. The shown code gives a caller no way to choose another
                    // layer when creating.
                    var layer = OblaLio.Presentation.GetPresentation(sParent.Context).DefaultLayer;
                    // A datum built from a bare plane is created as DatumType.Reference with no
                    // determinants, so IsReference is true and Determinants has nothing meaningful
                    // to report for it.
                    return OblaLio.Api.V23.DatumPlane.Wrap(OblaLio.Datum.CreateComplete(sParent, Plane.Unwrap("plane", plane), OblaLio.DatumType.Reference, layer, name));
                }
            );
        }

        public IDatumPlane Create(IPart parent, string name, Plane plane)
        {
            Argument.ObjectIsNotNull("parent", parent);
            // Converts the plane into the master part's space, creates the datum on the master and
            // hands back its occurrence under the given part. A datum made this way is shared by
            // every occurrence of that master.
            return Create(parent.Master, name, parent.TransformToMaster * plane).GetOccurrence(parent);
        }

        public DatumPlane Create(Part parent, string name, ICollection<IDocObject> determinants)
        {
            Argument.ObjectIsNotNull("parent", parent);
            // Same name rules as the plane overload, and the determinants must be non-null and
            // non-empty. All checks run before any write.
            Argument.StringIsNotEmpty("name", name);
            Argument.StringIsNotTrimmable("name", name);
            Argument.ObjectIsNotNull("determinants", determinants);
            Argument.CollectionIsNotEmpty("determinants", determinants);

            // The plane is computed, the parent is unwrapped and the datum is created all in one
            // write call, so the document does not change between those steps.
            return RemoteObject.Result(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () =>
                {
                    // The determinants are unwrapped once and the same collection is used both to
                    // compute the plane and to create the datum, so both steps see the same
                    // objects.
                    var sDeterminants = DocObjectGeneral.Unwrap("determinants", determinants);
                    var plane = PlaneFactory.CreatePlaneFromObjects(sDeterminants);
                    // CreatePlaneFromObjects returns null when the objects do not agree on one
                    // plane. Here that becomes an ArgumentException blamed on the determinants,
                    // unlike GetPlane, which passes the null back to the caller.
                    if (plane == null)
                    {
                        throw new System.ArgumentException("Cannot derive a plane from the determinants.", "determinants");
                    }
                    var sParent = Part.Unwrap("parent", parent);
                    var layer = OblaLio.Presentation.GetPresentation(sParent.Context).DefaultLayer;
                    var datum = OblaLio.Datum.CreateComplete(sParent, plane, sDeterminants, OblaLio.DatumType.Reference, layer, name); 
                    ((OblaLio.IPinnedDatum)datum).Pinned = true;
                    return OblaLio.Api.V23.DatumPlane.Wrap(datum); 
                }
            );
        }
    }
}

/*
 * Wraps an occurrence-level datum point (IDatumPointOcc) behind the public IDatumPoint interface.
 * Static Wrap and Unwrap overloads convert single objects and collections between the internal and
 * public types through DocObjectGeneral. The nested Creator, tied to IDatumPointOcc by its
 * Extension attribute, builds the wrapper. Position and Pinned come from the master DatumPoint.
 * Determinants, Transform, visibility and suppression run their work inside RemoteObject.Result or
 * RemoteObject.Execute calls with read or write access against the unwrapped subject.
 */
namespace OblaLio.Api.V17
{
    using System.Collections.Generic;
    using OblaLio.Collections;
    using OblaLio.Api.V17.Geometry;
    using OblaLio.UserInterface;

    using System.Linq;

    internal class DatumPointGeneral : DocObjectGeneral, IDatumPoint
    {
        #region Wrapper Support
        internal DatumPointGeneral(IDatumPointOcc subject) : base(subject) { }

        internal IDatumPointOcc RawSubject
        {
            get { return (IDatumPointOcc)base.RawSubject; }
        }

        /// <summary>
        /// RawSubject only casts the stored base subject, but this goes through Unwrap with the
        /// argument name "this", so any failure raised by DocObjectGeneral.Unwrap names the wrapper
        /// itself.
        /// </summary>
        IDatumPointOcc Subject
        {
            get { return (IDatumPointOcc)Unwrap("this", (IDatumPoint)this); }
        }

        internal static IDatumPoint Wrap(OblaLio.IDatumPoint subject)
        {
            return (IDatumPoint)DocObjectGeneral.Wrap((IEvaluation)subject);
        }

        internal static ICollection<IDatumPoint> Wrap(ICollection<OblaLio.IDatumPoint> subjects)
        {
            // CollectionHelper.ToArray maps each element through the single-object Wrap; the IList
            // overload below does the same while keeping the list type.
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static IList<IDatumPoint> Wrap(IList<OblaLio.IDatumPoint> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static OblaLio.IDatumPoint Unwrap(string argName, IDatumPoint wrapper)
        {
            return (OblaLio.IDatumPoint)DocObjectGeneral.Unwrap(argName, (IDocObject)wrapper);
        }

        internal static ICollection<OblaLio.IDatumPoint> Unwrap(string argName, ICollection<IDatumPoint> wrappers)
        {
            // The delegate captures argName, so every element is unwrapped, and reported on
            // failure, under the one argument name the caller gave.
            return CollectionHelper.ToArray(wrappers, delegate(IDatumPoint wrapper) { return Unwrap(argName, wrapper); });
        }

        internal static IList<OblaLio.IDatumPoint> Unwrap(string argName, IList<IDatumPoint> wrappers)
        {
            return CollectionHelper.ToArray(wrappers, delegate(IDatumPoint wrapper) { return Unwrap(argName, wrapper); });
        }
        #endregion

        #region IWrapper Members

        public Moniker<IDatumPoint> Moniker
        {
            get { return Moniker<IDatumPoint>.GetMoniker(this.Subject); }
        }

        public IDatumPoint Original
        {
            get { return (IDatumPoint)base.Original; }
        }

        /// <summary>
        /// Hides the base Master with the concrete DatumPoint type; the cast throws
        /// InvalidCastException if the base master is of another type.
        /// </summary>
        public new DatumPoint Master
        {
            get { return (DatumPoint)base.Master; }
        }

        public new IDatumPoint GetOccurrence(IList<Instance> instancePath)
        {
            return (IDatumPoint)base.GetOccurrence(instancePath);
        }

        public new IDatumPoint GetOccurrence(Instance instance)
        {
            return (IDatumPoint)base.GetOccurrence(instance);
        }

        public new IDatumPoint GetOccurrence(IDocObject companionOcc)
        {
            return (IDatumPoint)base.GetOccurrence(companionOcc);
        }

        #endregion

        #region IDatumPoint members

        public IPart Parent
        {
            get { return (IPart)base.Parent; }
        }

        public Point Position
        {
            // The master's position is multiplied by the inverse of TransformToMaster, not by
            // TransformToMaster itself. If that transform takes this occurrence to its master, the
            // result is the point as placed in this occurrence.
            get { return this.TransformToMaster.Inverse*this.Master.Position; }
        }

        public bool Pinned
        {
            get { return this.Master.Pinned; }
        }

        public ICollection<IDocObject> Determinants
        {
            get
            {
                // Inside one read-access call, GetOccurrence(this) turns each master determinant
                // into its occurrence in the same context as this point, and the results are
                // collected into an array.
                return RemoteObject.Result<IDocObject[]>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate
                                                           {
                                                               return (from obj in this.Master.Determinants select obj.GetOccurrence(this)).ToArray();
                                                           });
            }
        }

        public void Transform(Matrix trans)
        {
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
                                                           {
                                                               // The matrix is unwrapped under the argument name
                                                               // "trans" and applied to the occurrence subject
                                                               // inside a write-access call.
                                                               this.Subject.Transform(Matrix.Unwrap("trans", trans));
                                                           });
        }

        IHasLayer IHasVisibility.Master
        {
            get { return this.Master; }
        }

        /// <summary>
        /// The result is nullable, so callers must handle null as well as true and false from
        /// VisibilityHelper.GetVisible.
        /// </summary>
        public bool? GetVisibility(IAppearanceContext context)
        {
            return RemoteObject.Result<bool?>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return VisibilityHelper.GetVisible(this.Subject, context); });
        }

        public void SetVisibility(IAppearanceContext context, bool? visible)
        {
            RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate { VisibilityHelper.SetVisible(this.Subject, context, visible); });
        }

        public bool IsVisible(IAppearanceContext context)
        {
            return RemoteObject.Result<bool>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return VisibilityHelper.IsVisible(this.Subject, context); });
        }

        public bool CanSuppress
        {
            get { return RemoteObject.Result<bool>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return SuppressHelper.CanSuppress(this.Subject); }); }
        }

        public bool IsSuppressed
        {
            get { return RemoteObject.Result<bool>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return SuppressHelper.GetIsSuppressed(this.Subject); }); }
            // The setter widens value to bool?; SuppressHelper.SetIsSuppressed adds the suppress
            // attribute for true and removes it for false.
            set { RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate { SuppressHelper.SetIsSuppressed(this.Subject, value); }); }
        }

        #endregion

        /// <summary>
        /// The Extension attribute ties this creator to IDatumPointOcc; CreateWrapper casts its
        /// argument, so a subject of another type throws InvalidCastException.
        /// </summary>
        [Extension(typeof(IDatumPointOcc))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new DatumPointGeneral((IDatumPointOcc)subject);
            }
        }
    }
}

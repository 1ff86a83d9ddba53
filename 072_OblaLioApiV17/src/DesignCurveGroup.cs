/*
 * Exposes sketch curve groups through two wrappers and a creation path. DesignCurveGroupGeneral
 * wraps an occurrence (ISketchCurveGroupOcc) and forwards its Name to the master. DesignCurveGroup
 * wraps the master ISketchCurveGroup itself and reads and writes Name and Curves inside
 * RemoteObject read or write calls. Each class has static Wrap and Unwrap overloads for single
 * objects and collections, plus a nested Creator tied by its Extension attribute to the internal
 * type it wraps. DesignCurveGroup.Create makes new groups by handing off to a lazily built
 * DesignCurveGroupStatic, which checks that the curves share a parent before creating the group.
 */
namespace OblaLio.Api.V17
{
    using System;
    using System.Collections.Generic;
    using OblaLio.Collections;
    using ScriptFoundation.Source;

    internal class DesignCurveGroupGeneral : DocObjectGeneral, IDesignCurveGroup
    {
        public IDesignCurveParent Parent
        {
            get { return (IDesignCurveParent)base.Parent; }
        }

        public ICollection<IDesignCurve> Curves
        {
            // The curves of an occurrence group are wrapped with DesignCurveGeneral, giving
            // occurrence-level IDesignCurve wrappers rather than DesignCurve masters.
            get { return RemoteObject.Result<ICollection<IDesignCurve>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return DesignCurveGeneral.Wrap(this.Subject.SketchCurves); }); }
        }

        /// <summary>
        /// Both accessors go straight to the master, so renaming through one occurrence renames the
        /// master group, and any occurrence that reads Name afterwards sees the new value.
        /// </summary>
        public string Name
        {
            get { return this.Master.Name; }
            set { this.Master.Name = value; }
        }

        #region Wrapper Support
        internal DesignCurveGroupGeneral(ISketchCurveGroupOcc subject) : base(subject) { }

        internal ISketchCurveGroupOcc RawSubject
        {
            get { return (ISketchCurveGroupOcc)base.RawSubject; }
        }

        ISketchCurveGroupOcc Subject
        {
            // Goes through Unwrap with the argument name "this" instead of returning RawSubject
            // directly.
            get { return (ISketchCurveGroupOcc)Unwrap("this", (IDesignCurveGroup)this); }
        }

        internal static IDesignCurveGroup Wrap(ISketchCurveGroup subject)
        {
            return (IDesignCurveGroup)DocObjectGeneral.Wrap((IEvaluation)subject);
        }

        internal static ICollection<IDesignCurveGroup> Wrap(ICollection<ISketchCurveGroup> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static IList<IDesignCurveGroup> Wrap(IList<ISketchCurveGroup> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static ISketchCurveGroup Unwrap(string argName, IDesignCurveGroup wrapper)
        {
            return (ISketchCurveGroup)DocObjectGeneral.Unwrap(argName, (IDocObject)wrapper);
        }

        internal static ICollection<ISketchCurveGroup> Unwrap(string argName, ICollection<IDesignCurveGroup> wrappers)
        {
            // The delegate captures argName, so all elements are unwrapped under the caller's
            // argument name.
            return CollectionHelper.ToArray(wrappers, delegate(IDesignCurveGroup wrapper) { return Unwrap(argName, wrapper); });
        }

        internal static IList<ISketchCurveGroup> Unwrap(string argName, IList<IDesignCurveGroup> wrappers)
        {
            return CollectionHelper.ToArray(wrappers, delegate(IDesignCurveGroup wrapper) { return Unwrap(argName, wrapper); });
        }
        #endregion

        #region IWrapper Members

        public Moniker<IDesignCurveGroup> Moniker
        {
            get { return Moniker<IDesignCurveGroup>.GetMoniker(this.Subject); }
        }

        public IDesignCurveGroup Original
        {
            get { return (IDesignCurveGroup)base.Original; }
        }

        /// <summary>
        /// Hides the base Master with the concrete DesignCurveGroup type; the cast throws
        /// InvalidCastException if the base master is of another type.
        /// </summary>
        public new DesignCurveGroup Master
        {
            get { return (DesignCurveGroup)base.Master; }
        }
#pragma warning disable 1591
        public new IDesignCurveGroup GetOccurrence(IList<Instance> instancePath)
        {
            return (IDesignCurveGroup)base.GetOccurrence(instancePath);
        }

        public new IDesignCurveGroup GetOccurrence(Instance instance)
        {
            return (IDesignCurveGroup)base.GetOccurrence(instance);
        }

        public new IDesignCurveGroup GetOccurrence(IDocObject companionOcc)
        {
            return (IDesignCurveGroup)base.GetOccurrence(companionOcc);
        }
#pragma warning restore 1591
        #endregion

        /// <summary>
        /// Registered for ISketchCurveGroupOcc, so occurrence subjects get a
        /// DesignCurveGroupGeneral, while the Creator inside DesignCurveGroup handles the master
        /// ISketchCurveGroup.
        /// </summary>
        [Extension(typeof(ISketchCurveGroupOcc))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new DesignCurveGroupGeneral((ISketchCurveGroupOcc)subject);
            }
        }
    }

    /// <summary>
    /// Definition of a curve group in a <see cref="Part"/> or <see cref="Document"/>.
    /// </summary>
    [ScriptIntellisenseUsageAttribute(UsageFilter.Api)]
    public class DesignCurveGroup : DocObject, IDesignCurveGroup
    {
        /// <summary>
        /// Cached factory instance, null until Static is first read.
        /// </summary>
        private static DesignCurveGroupStatic factory;
        private static DesignCurveGroupStatic Static
        {
            // Built with SingleCall.Create on first access and reused for every later Create call.
            get { return factory ?? (factory = SingleCall.Create<DesignCurveGroupStatic>()); }
        }

        /// <summary>
        /// Hands all work to DesignCurveGroupStatic.Create; see there for the parent check and the
        /// exception it throws.
        /// </summary>
        public static DesignCurveGroup Create(string name, ICollection<DesignCurve> desCurves)
        {
            return Static.Create(name, desCurves);
        }

        /// <summary>
        /// Gets the parent of the curve group.
        /// </summary>
        /// <value>The parent of the curve group.</value>
        public new Part Parent
        {
            // A parent that is not a Part makes this cast throw InvalidCastException.
            get { return (Part)base.Parent; }
        }
        IDesignCurveParent IDesignCurveGroup.Parent
        {
            get { return this.Parent; }
        }

        /// <summary>
        /// Gets a collection of all the curves contained within this group.
        /// </summary>
        /// <value>The curves.</value>
        public ICollection<DesignCurve> Curves
        {
            // The public property wraps each sketch curve as a master DesignCurve. The explicit
            // IDesignCurveGroup.Curves below wraps the same curves with DesignCurveGeneral to fit
            // the interface's IDesignCurve type.
            get { return RemoteObject.Result<ICollection<DesignCurve>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return DesignCurve.Wrap(this.Subject.SketchCurves); }); }
        }
        ICollection<IDesignCurve> IDesignCurveGroup.Curves
        {
            get { return RemoteObject.Result<ICollection<IDesignCurve>>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return DesignCurveGeneral.Wrap(this.Subject.SketchCurves); }); }
        }

        /// <summary>
        /// Gets or sets the name of the curve group.
        /// </summary>
        /// <value>The name of the curve group.</value>
        public string Name
        {
            // Unlike the occurrence wrapper, the master reads and writes the subject's Name inside
            // its own read-access and write-access calls.
            get { return RemoteObject.Result<string>(RemoteObject.Access.Read, RemoteObject.UseThread.Any, delegate { return this.Subject.Name; }); }
            set { RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate { this.Subject.Name = value; }); }
        }

        #region Wrapper Support
        internal DesignCurveGroup(ISketchCurveGroup subject) :
            base(subject) { }

        ISketchCurveGroup Subject
        {
            // Uses this class's Unwrap with the argument name "this", so the result is already
            // typed ISketchCurveGroup and needs no further cast here.
            get { return Unwrap("this", this); }
        }

        /// <summary>
        /// Declared new to hide DocObject.Wrap with a result typed as DesignCurveGroup; the cast
        /// throws if the registered creator returns another wrapper type.
        /// </summary>
        internal static new DesignCurveGroup Wrap(ISketchCurveGroup subject)
        {
            return (DesignCurveGroup)DocObject.Wrap((IEvaluation)subject);
        }

        internal static ICollection<DesignCurveGroup> Wrap(ICollection<ISketchCurveGroup> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static IList<DesignCurveGroup> Wrap(IList<ISketchCurveGroup> subjects)
        {
            return CollectionHelper.ToArray(subjects, Wrap);
        }

        internal static new ISketchCurveGroup Unwrap(string argName, DesignCurveGroup wrapper)
        {
            return (ISketchCurveGroup)DocObject.Unwrap(argName, wrapper);
        }

        internal static ICollection<ISketchCurveGroup> Unwrap(string argName, ICollection<DesignCurveGroup> wrappers)
        {
            return CollectionHelper.ToArray(wrappers, delegate(DesignCurveGroup wrapper) { return Unwrap(argName, wrapper); });
        }

        internal static IList<ISketchCurveGroup> Unwrap(string argName, IList<DesignCurveGroup> wrappers)
        {
            return CollectionHelper.ToArray(wrappers, delegate(DesignCurveGroup wrapper) { return Unwrap(argName, wrapper); });
        }
        #endregion

        #region IWrapper Members
        /// <summary>
        /// Gets the moniker of this object.
        /// </summary>
        /// <value>The moniker.</value>
        public new Moniker<DesignCurveGroup> Moniker
        {
            get { return Moniker<DesignCurveGroup>.GetMoniker(this.Subject); }
        }
        Moniker<IDesignCurveGroup> IDesignCurveGroup.Moniker
        {
            get { return Moniker<IDesignCurveGroup>.GetMoniker(this.Subject); }
        }

        DesignCurveGroup IDesignCurveGroup.Master
        {
            // A master is its own master, so the explicit Master returns this.
            get { return this; }
        }

        IDesignCurveGroup IDesignCurveGroup.Original
        {
            // The master has no original, so Original is always null here.
            get { return null; }
        }

        /// <summary>
        /// Gets our occurrence within the instance path.
        /// </summary>
        /// <param name="instancePath"></param>
        /// <returns></returns>
        public new IDesignCurveGroup GetOccurrence(IList<Instance> instancePath)
        {
            return (IDesignCurveGroup)base.GetOccurrence(instancePath);
        }

        /// <summary>
        /// Gets our occurrence within the instance.
        /// </summary>
        /// <param name="instance"></param>
        /// <returns></returns>
        public new IDesignCurveGroup GetOccurrence(Instance instance)
        {
            return (IDesignCurveGroup)base.GetOccurrence(instance);
        }

        /// <summary>
        /// Gets our occurrence within the same instance context as a companion.
        /// </summary>
        /// <param name="companionOcc"></param>
        /// <returns></returns>
        public new IDesignCurveGroup GetOccurrence(IDocObject companionOcc)
        {
            return (IDesignCurveGroup)base.GetOccurrence(companionOcc);
        }

        #endregion

        /// <summary>
        /// Registered for the master ISketchCurveGroup type; CreateWrapper casts the subject, so
        /// any other type throws InvalidCastException.
        /// </summary>
        [Extension(typeof(ISketchCurveGroup))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new DesignCurveGroup((ISketchCurveGroup)subject);
            }
        }
    }

    internal class DesignCurveGroupStatic : RemoteStatic
    {
        public DesignCurveGroup Create(string name, ICollection<DesignCurve> desCurves)
        {
            // Unwrapping, the parent check and SketchCurveGroup.Create all run inside the same
            // write-access delegate.
            return RemoteObject.Result<DesignCurveGroup>(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate
            {
                // Each curve is unwrapped under the argument name "desCurves", so a bad element is
                // reported against that parameter.
                var subjects = DesignCurve.Unwrap("desCurves", desCurves);

                Sketch.ISketchCurveContainer parent;
                // All curves must resolve to one common ISketchCurveContainer, which becomes the
                // new group's parent. If TryGetCommonParent fails, an ArgumentException is thrown
                // before any group is created.
                if (!NominalHelper.TryGetCommonParent(subjects, out parent))
                    throw new System.ArgumentException("Curves must have the same parent.");

                // The group is created with type SketchCurveGroupType.Curves, and
                // DesignCurveGroup.Wrap wraps the new internal group before it is returned.
                return DesignCurveGroup.Wrap(SketchCurveGroup.Create(parent, name, SketchCurveGroupType.Curves, subjects));
            });
        }
    }
}

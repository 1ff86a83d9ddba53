/*
 * Wraps an internal mating condition that ties two coordinate systems together and exposes it
 * through the public frame condition interface. Static Wrap and Unwrap overloads convert single
 * objects and collections between the internal and public types by delegating to the base mating
 * condition class. Reads of the two coordinate systems run through RemoteObject with read access
 * on any thread, and creation goes to a shared static helper. The nested Creator, marked as an
 * extension for the internal mating condition type, builds this wrapper for such subjects.
 */
using OblaLio.Api.V9;
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;

namespace OblaLio.Api.V9
{
    /// <summary>
    /// A mating condition between two coordinate systems. For more info, see <see cref="T:OblaLio.Api.V9.IFrameCondition"/>.
    /// </summary>
    public class FrameCondition : MatingCondition, IFrameCondition, IMatingCondition, IDocObject,
        IKeepAliveObject, IHasDocument, IDeletable
    {
        internal FrameCondition(global::OblaLio.IMatingCondition subject)
            : base(subject)
        {
        }

        /// <summary>
        /// The wrapped object is not held in a field here; it is looked up through Unwrap on every
        /// read, with "this" passed as the argument name.
        /// </summary>
        private global::OblaLio.IMatingCondition Subject
        {
            get { return Unwrap("this", this); }
        }

        internal new static FrameCondition Wrap(global::OblaLio.IMatingCondition subject)
        {
            // Goes through the base Wrap and narrows the result; the explicit cast throws
            // InvalidCastException if the base returns a wrapper of another class.
            return (FrameCondition) MatingCondition.Wrap(subject);
        }

        internal static ICollection<FrameCondition> Wrap(
            ICollection<global::OblaLio.IMatingCondition> subjects)
        {
            // Maps each element through the single-object Wrap, so every element follows the same
            // cast rule.
            return subjects.ToArray<global::OblaLio.IMatingCondition, FrameCondition>(
                (Converter<global::OblaLio.IMatingCondition, FrameCondition>) (subject => Wrap(subject)));
        }

        internal static IList<FrameCondition> Wrap(
            IList<global::OblaLio.IMatingCondition> subjects)
        {
            return subjects.ToArray<global::OblaLio.IMatingCondition, FrameCondition>(
                (Converter<global::OblaLio.IMatingCondition, FrameCondition>) (subject => Wrap(subject)));
        }

        internal new static global::OblaLio.IMatingCondition Unwrap(string argName,
            FrameCondition wrapper)
        {
            return MatingCondition.Unwrap(argName, (MatingCondition) wrapper);
        }

        internal static ICollection<global::OblaLio.IMatingCondition> Unwrap(string argName,
            ICollection<FrameCondition> wrappers)
        {
            // The same argName is passed to Unwrap for every element of the collection.
            return wrappers.ToArray<FrameCondition, global::OblaLio.IMatingCondition>(
                (Converter<FrameCondition, global::OblaLio.IMatingCondition>) (wrapper =>
                    Unwrap(argName, wrapper)));
        }

        internal static IList<global::OblaLio.IMatingCondition> Unwrap(string argName,
            IList<FrameCondition> wrappers)
        {
            return wrappers.ToArray<FrameCondition, global::OblaLio.IMatingCondition>(
                (Converter<FrameCondition, global::OblaLio.IMatingCondition>) (wrapper =>
                    Unwrap(argName, wrapper)));
        }

        /// <summary>
        /// Hides the base moniker with one typed to this class, so a caller holding a
        /// FrameCondition gets Moniker&lt;FrameCondition&gt; without casting.
        /// </summary>
        public new Moniker<FrameCondition> Moniker
        {
            get { return Moniker<FrameCondition>.GetMoniker(this.Subject); }
        }

        Moniker<IFrameCondition> IFrameCondition.Moniker
        {
            get { return Moniker<IFrameCondition>.GetMoniker(this.Subject); }
        }

        /// <summary>
        /// Through the interface, this wrapper reports itself as its own master and has no
        /// original, so Original is null.
        /// </summary>
        FrameCondition IFrameCondition.Master => this;

        IFrameCondition IFrameCondition.Original => (IFrameCondition) null;

        /// <summary>
        /// Each GetOccurrence overload only narrows the base result to IFrameCondition, and the
        /// cast throws if the base returns a different kind of occurrence.
        /// </summary>
        public new IFrameCondition GetOccurrence(IList<Instance> instancePath)
        {
            return (IFrameCondition) base.GetOccurrence(instancePath);
        }

        public new IFrameCondition GetOccurrence(Instance instance)
        {
            return (IFrameCondition) base.GetOccurrence(instance);
        }

        public new IFrameCondition GetOccurrence(IDocObject companionOcc)
        {
            return (IFrameCondition) base.GetOccurrence(companionOcc);
        }

        private static MatingConditionStatic Static
        {
            get { return MatingConditionStatic.Instance; }
        }

        /// <summary>
        /// This overload casts the helper's result to the concrete class, so it throws if the
        /// helper returns another IFrameCondition implementation; the IPart overload below returns
        /// the interface unchanged.
        /// </summary>
        public static FrameCondition Create(Part parent, ICoordinateSystem systemA,
            ICoordinateSystem systemB)
        {
            return (FrameCondition) Static.CreateFrameCondition((IPart) parent, systemA, systemB);
        }

        public static IFrameCondition Create(IPart parent, ICoordinateSystem systemA,
            ICoordinateSystem systemB)
        {
            return Static.CreateFrameCondition(parent, systemA, systemB);
        }

        /// <summary>
        /// GeometricA is cast to the internal coordinate system type, so the first geometry of the
        /// condition must be a coordinate system for this read to succeed.
        /// </summary>
        public ICoordinateSystem SystemA => RemoteObject.Result(RemoteObject.Access.Read,
            RemoteObject.UseThread.Any,
            (GetValue<ICoordinateSystem>) (() =>
                (ICoordinateSystem) CoordinateSystemGeneral.Wrap((global::OblaLio.ICoordinateSystem) this.Subject.GeometricA)));

        public ICoordinateSystem SystemB => RemoteObject.Result(RemoteObject.Access.Read,
            RemoteObject.UseThread.Any,
            (GetValue<ICoordinateSystem>) (() =>
                (ICoordinateSystem) CoordinateSystemGeneral.Wrap((global::OblaLio.ICoordinateSystem) this.Subject.GeometricB)));

        /// <summary>
        /// The subject is cast to the mating condition type without a check before the wrapper is
        /// constructed.
        /// </summary>
        [Extension(typeof(global::OblaLio.IMatingCondition))]
        internal class Creator : WrapperCreator<global::OblaLio.IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(global::OblaLio.IEvaluation subject)
            {
                return (IDocObject) new FrameCondition((global::OblaLio.IMatingCondition) subject);
            }
        }
    }
}

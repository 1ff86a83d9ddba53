/*
 * Wraps an internal mating condition occurrence and exposes it through the same public frame
 * condition interface as the master wrapper. Wrap and Unwrap overloads delegate to the base
 * general mating condition class and cast to IFrameCondition. Original, Master and GetOccurrence
 * narrow the base results to frame condition types. The two coordinate system properties read the
 * occurrence's geometry under read access on any thread. The nested Creator, marked for the
 * occurrence type, builds this wrapper for such subjects.
 */
using System;
using System.Collections.Generic;
using OblaLio.Api.V9;
using OblaLio.Collections;

namespace OblaLio.Api.V9
{
    internal class FrameConditionGeneral : MatingConditionGeneral, IFrameCondition, IMatingCondition,
        IDocObject, IKeepAliveObject, IHasDocument, IDeletable
    {
        internal FrameConditionGeneral(global::OblaLio.IMatingConditionOcc subject)
            : base(subject)
        {
        }

        private global::OblaLio.IMatingConditionOcc Subject
        {
            // Unwrap is declared to return the master mating condition type, so the result is cast
            // back to the occurrence type the constructor received.
            get { return (global::OblaLio.IMatingConditionOcc) Unwrap("this", (IFrameCondition) this); }
        }

        /// <summary>
        /// Returns the interface rather than this class; the cast throws if the base wrapper is not
        /// a frame condition.
        /// </summary>
        internal new static IFrameCondition Wrap(global::OblaLio.IMatingCondition subject)
        {
            return (IFrameCondition) MatingConditionGeneral.Wrap(subject);
        }

        internal static ICollection<IFrameCondition> Wrap(
            ICollection<global::OblaLio.IMatingCondition> subjects)
        {
            return subjects.ToArray<global::OblaLio.IMatingCondition, IFrameCondition>(
                (Converter<global::OblaLio.IMatingCondition, IFrameCondition>) (subject => Wrap(subject)));
        }

        internal static IList<IFrameCondition> Wrap(IList<global::OblaLio.IMatingCondition> subjects)
        {
            return subjects.ToArray<global::OblaLio.IMatingCondition, IFrameCondition>(
                (Converter<global::OblaLio.IMatingCondition, IFrameCondition>) (subject => Wrap(subject)));
        }

        internal new static global::OblaLio.IMatingCondition Unwrap(string argName,
            IFrameCondition wrapper)
        {
            // Casting the wrapper to the public IMatingCondition selects the base general Unwrap
            // overload.
            return MatingConditionGeneral.Unwrap(argName, (IMatingCondition) wrapper);
        }

        internal static ICollection<global::OblaLio.IMatingCondition> Unwrap(string argName,
            ICollection<IFrameCondition> wrappers)
        {
            return wrappers.ToArray<IFrameCondition, global::OblaLio.IMatingCondition>(
                (Converter<IFrameCondition, global::OblaLio.IMatingCondition>) (wrapper =>
                    Unwrap(argName, wrapper)));
        }

        internal static IList<global::OblaLio.IMatingCondition> Unwrap(string argName,
            IList<IFrameCondition> wrappers)
        {
            return wrappers.ToArray<IFrameCondition, global::OblaLio.IMatingCondition>(
                (Converter<IFrameCondition, global::OblaLio.IMatingCondition>) (wrapper =>
                    Unwrap(argName, wrapper)));
        }

        public Moniker<IFrameCondition> Moniker
        {
            get { return Moniker<IFrameCondition>.GetMoniker(this.Subject); }
        }

        /// <summary>
        /// The cast to IFrameCondition requires the base original to be a frame condition.
        /// </summary>
        public new IFrameCondition Original => (IFrameCondition) base.Original;

        /// <summary>
        /// Narrows the base master to the concrete FrameCondition, matching the type that
        /// IFrameCondition.Master expects.
        /// </summary>
        public new FrameCondition Master => (FrameCondition) base.Master;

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

        /// <summary>
        /// Subject is cast to the master interface to reach GeometricA, and that geometry must be a
        /// coordinate system for the inner cast to succeed.
        /// </summary>
        public ICoordinateSystem SystemA => RemoteObject.Result(RemoteObject.Access.Read,
            RemoteObject.UseThread.Any,
            (GetValue<ICoordinateSystem>) (() =>
                (ICoordinateSystem) CoordinateSystemGeneral.Wrap((global::OblaLio.ICoordinateSystem) ((global::OblaLio.IMatingCondition) this
                    .Subject).GeometricA)));

        public ICoordinateSystem SystemB => RemoteObject.Result(RemoteObject.Access.Read,
            RemoteObject.UseThread.Any,
            (GetValue<ICoordinateSystem>) (() =>
                (ICoordinateSystem) CoordinateSystemGeneral.Wrap((global::OblaLio.ICoordinateSystem) ((global::OblaLio.IMatingCondition) this
                    .Subject).GeometricB)));

        /// <summary>
        /// Marked for the occurrence type, while FrameCondition's creator is marked for the master
        /// type, so each subject type is paired with its own wrapper class.
        /// </summary>
        [Extension(typeof(global::OblaLio.IMatingConditionOcc))]
        internal class Creator : WrapperCreator<global::OblaLio.IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(global::OblaLio.IEvaluation subject)
            {
                return (IDocObject) new FrameConditionGeneral((global::OblaLio.IMatingConditionOcc) subject);
            }
        }
    }
}

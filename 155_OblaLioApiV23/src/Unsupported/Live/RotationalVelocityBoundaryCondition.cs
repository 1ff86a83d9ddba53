/*
 * Wraps an engine rotational velocity condition as a public boundary condition and exposes its
 * origin as a public Point. The Wrap and Unwrap overloads convert single objects and collections
 * between the engine and public types, and the nested Creator builds a wrapper from a generic
 * evaluation. The Origin accessors route each read or write through RemoteObject.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using OblaLio.Api.V23.Geometry;
using OblaLio.Collections;

namespace OblaLio.Api.V23.Unsupported.Live
{
    /// <summary>
    /// The rotational velocity boundary condition.
    /// </summary>
    public class RotationalVelocityBoundaryCondition : BoundaryCondition
    {
        internal RotationalVelocityBoundaryCondition(IRotationalVelocityCondition subject) : base(subject)
        {
        }

        /// <summary>
        /// Recomputed on each access rather than stored, by unwrapping this instance and casting
        /// the result to the rotational velocity interface.
        /// </summary>
        private IRotationalVelocityCondition Subject => Unwrap("this", this);

        internal static RotationalVelocityBoundaryCondition Wrap(IRotationalVelocityCondition subject) =>
            new RotationalVelocityBoundaryCondition(subject);

        internal static ICollection<RotationalVelocityBoundaryCondition> Wrap(
            ICollection<IRotationalVelocityCondition> subjects) => subjects.ToArray(Wrap);

        internal static IList<RotationalVelocityBoundaryCondition> Wrap(IList<IRotationalVelocityCondition> subjects) =>
            subjects.ToArray(Wrap);

        internal static IRotationalVelocityCondition Unwrap(string argName,
            RotationalVelocityBoundaryCondition wrapper) => (IRotationalVelocityCondition)DocObject.Unwrap(argName, wrapper);

        internal static ICollection<IRotationalVelocityCondition> Unwrap(string argName,
            ICollection<RotationalVelocityBoundaryCondition> wrappers) =>
            wrappers.ToArray(wrapper => Unwrap(argName, wrapper));

        internal static IList<IRotationalVelocityCondition> Unwrap(string argName,
            IList<RotationalVelocityBoundaryCondition> wrappers) => wrappers.ToArray(wrapper => Unwrap(argName, wrapper));

        ///<summary>
        /// The origin of the rotation.
        /// </summary>
        /// <value>The origin of rotation.</value>
        public Point Origin
        {
            // The read runs on the main thread under read access. A null Subject throws
            // InvalidOperationException inside the delegate rather than returning null, and the
            // origin is read through IHasOrigin, not through the condition interface.
            get => RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main,
                () => Subject is { } subject ? Point.Wrap(((OblaLio.Geometry.IHasOrigin)subject).Origin) : throw new InvalidOperationException("This is not a rotational velocity condition."));

            set
            {
                // Subject is checked on the calling thread before any work is queued, so a null
                // subject throws here. The write itself runs under write access on any thread,
                // with the value unwrapped under the argument name "origin".
                if (Subject is { } rotationalVelocity)
                    RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, () =>
                        rotationalVelocity.SetOrigin(Point.Unwrap("origin", value)));
                else
                    throw new InvalidOperationException("This is not a rotational velocity condition.");
            }
        }

        [Extension(typeof(IRotationalVelocityCondition))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            /// <summary>
            /// Because of the cast, an evaluation that is not an IRotationalVelocityCondition fails
            /// with InvalidCastException rather than getting a wrapper.
            /// </summary>
            public override IDocObject CreateWrapper(IEvaluation subject) =>
                new RotationalVelocityBoundaryCondition((IRotationalVelocityCondition)subject);
        }
    }
}

/*
 * Wraps a remote force condition as a public BoundaryCondition with a settable origin point. The
 * static overloads convert between IRemoteForceCondition and this wrapper for single objects,
 * collections and lists, and Creator, marked with the Extension attribute, builds the wrapper from
 * an IEvaluation. Origin reads run through RemoteObject.Result on the main thread; writes go
 * through RemoteObject.Execute with write access on any thread.
 */
using System;
using System.Collections.Generic;
using OblaLio.Api.V19.Geometry;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.Api.V19.Unsupported.Live
{
    public class RemoteForceBoundaryCondition : BoundaryCondition
    {
        internal RemoteForceBoundaryCondition(IRemoteForceCondition subject) : base(subject)
        {
        }

        private IRemoteForceCondition Subject
        {
            // Every read of Subject calls Unwrap with the argument name this, so nothing is cached
            // between property calls.
            get { return Unwrap("this", this); }
        }

        internal static RemoteForceBoundaryCondition Wrap(IRemoteForceCondition subject)
        {
            return new RemoteForceBoundaryCondition(subject);
        }

        internal static ICollection<RemoteForceBoundaryCondition> Wrap(ICollection<IRemoteForceCondition> subjects)
        {
            return subjects.ToArray(Wrap);
        }

        internal static IList<RemoteForceBoundaryCondition> Wrap(IList<IRemoteForceCondition> subjects)
        {
            return subjects.ToArray(Wrap);
        }

        internal static IRemoteForceCondition Unwrap(string argName, RemoteForceBoundaryCondition wrapper)
        {
            // Casting a non-null object that lacks IRemoteForceCondition throws
            // InvalidCastException; a null result passes the cast and is rejected in Origin.
            return (IRemoteForceCondition) (IRemoteCondition)DocObject.Unwrap(argName, (DocObject)wrapper);
        }

        internal static ICollection<IRemoteForceCondition> Unwrap(string argName, ICollection<RemoteForceBoundaryCondition> wrappers)
        {
            return wrappers.ToArray(wrapper => Unwrap(argName, wrapper));
        }

        internal static IList<IRemoteForceCondition> Unwrap(string argName, IList<RemoteForceBoundaryCondition> wrappers)
        {
            return wrappers.ToArray(wrapper => Unwrap(argName, wrapper));
        }

        public OblaLio.Api.V19.Geometry.Point Origin
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, delegate ()
                {
                    IRemoteForceCondition remoteForce = this.Subject;
                    if (remoteForce != null)
                    {
                        // IHasOrigin supplies the internal point, which Point.Wrap turns into the
                        // public type.
                        return OblaLio.Api.V19.Geometry.Point.Wrap(((IHasOrigin)remoteForce).Origin);
                    }
                    throw new System.InvalidOperationException("This is not a remote force condition.");
                });
            }
            set
            {
                // Checked before Execute, so with no subject the InvalidOperationException comes
                // from the setter itself.
                IRemoteForceCondition remoteForce = this.Subject;
                if (remoteForce != null)
                {
                    // The new point is unwrapped inside the delegate, under the name origin,
                    // before SetOrigin receives it with true.
                    RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate ()
                    {
                        ((IRemoteCondition)remoteForce).SetOrigin(OblaLio.Api.V19.Geometry.Point.Unwrap("origin", value), true);
                    });
                    return;
                }
                throw new InvalidOperationException("This is not a remote force condition.");
            }
        }

        [Extension(typeof(IRemoteForceCondition))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                // The cast assumes the evaluation implements IRemoteForceCondition, the type named
                // in the Extension attribute.
                return new RemoteForceBoundaryCondition((IRemoteForceCondition)subject);
            }
        }
    }
}

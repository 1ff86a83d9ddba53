/*
 * Wraps a mass condition as a public BoundaryCondition that exposes its origin. Wrap and Unwrap
 * overloads convert single objects and collections between IMassCondition and the wrapper, and the
 * nested Creator builds a wrapper from an IEvaluation of the type named in its Extension
 * attribute. Reading Origin runs on the main thread and wraps the internal point; writing it
 * unwraps the given point and hands it to SetOrigin.
 */
using System;
using System.Collections.Generic;
using OblaLio.Api.V19.Geometry;
using OblaLio.Collections;
using OblaLio.Geometry;

namespace OblaLio.Api.V19.Unsupported.Live
{
    public class MassBoundaryCondition : BoundaryCondition
    {
        internal MassBoundaryCondition(IMassCondition subject) : base(subject)
        {
        }

        private IMassCondition Subject
        {
            // Unwraps this instance on every access instead of caching the condition.
            get { return Unwrap("this", this); }
        }

        internal static MassBoundaryCondition Wrap(IMassCondition subject)
        {
            return new MassBoundaryCondition(subject);
        }

        internal static ICollection<MassBoundaryCondition> Wrap(ICollection<IMassCondition> subjects)
        {
            return subjects.ToArray(Wrap);
        }

        internal static IList<MassBoundaryCondition> Wrap(IList<IMassCondition> subjects)
        {
            return subjects.ToArray(Wrap);
        }

        internal static IMassCondition Unwrap(string argName, MassBoundaryCondition wrapper)
        {
            // A non-null object that is not an IMassCondition makes the cast throw
            // InvalidCastException, while null stays null and reaches the checks in Origin.
            return (IMassCondition) (IRemoteCondition)DocObject.Unwrap(argName, (DocObject)wrapper);
        }

        internal static ICollection<IMassCondition> Unwrap(string argName, ICollection<MassBoundaryCondition> wrappers)
        {
            return wrappers.ToArray(wrapper => Unwrap(argName, wrapper));
        }

        internal static IList<IMassCondition> Unwrap(string argName, IList<MassBoundaryCondition> wrappers)
        {
            return wrappers.ToArray(wrapper => Unwrap(argName, wrapper));
        }

        public OblaLio.Api.V19.Geometry.Point Origin
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, delegate ()
                {
                    IMassCondition mass = this.Subject;
                    if (mass != null)
                    {
                        // The origin is read through IHasOrigin and converted with Point.Wrap.
                        return OblaLio.Api.V19.Geometry.Point.Wrap(((IHasOrigin)mass).Origin);
                    }
                    throw new System.InvalidOperationException("This is not a mass condition.");
                });
            }
            set
            {
                // The null check runs on the calling thread, so a missing subject throws from the
                // setter without calling Execute.
                IMassCondition mass = this.Subject;
                if (mass != null)
                {
                    // Inside the delegate the point is unwrapped under the argument name origin
                    // and passed to SetOrigin with true.
                    RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate ()
                    {
                        ((IRemoteCondition)mass).SetOrigin(OblaLio.Api.V19.Geometry.Point.Unwrap("origin", value), true);
                    });
                    return;
                }
                throw new InvalidOperationException("This is not a mass condition.");
            }
        }

        [Extension(typeof(IMassCondition))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new MassBoundaryCondition((IMassCondition)subject);
            }
        }
    }
}

/*
 * Wraps a full convection condition as a public BoundaryCondition and exposes its temperature.
 * Static Wrap and Unwrap overloads convert single objects and collections between
 * IFullConvectionCondition and this wrapper, and the nested Creator builds the wrapper for an
 * evaluation of that interface. Temperature reads run through RemoteObject.Result on the main
 * thread, while writes go to RemoteObject.Execute with write access on any thread.
 */
using System;
using System.Collections.Generic;
using OblaLio.Collections;

namespace OblaLio.Api.V19.Unsupported.Live
{
    public class FullConvectionBoundaryCondition : BoundaryCondition
    {
        internal FullConvectionBoundaryCondition(IFullConvectionCondition subject) : base(subject)
        {
        }

        private IFullConvectionCondition Subject
        {
            // Recomputes the wrapped condition on every access by unwrapping this instance, so
            // nothing is cached between property calls.
            get { return Unwrap("this", this); }
        }

        internal static FullConvectionBoundaryCondition Wrap(IFullConvectionCondition subject)
        {
            return new FullConvectionBoundaryCondition(subject);
        }

        internal static ICollection<FullConvectionBoundaryCondition> Wrap(ICollection<IFullConvectionCondition> subjects)
        {
            return subjects.ToArray(Wrap);
        }

        internal static IList<FullConvectionBoundaryCondition> Wrap(IList<IFullConvectionCondition> subjects)
        {
            return subjects.ToArray(Wrap);
        }

        internal static IFullConvectionCondition Unwrap(string argName, FullConvectionBoundaryCondition wrapper)
        {
            // The cast passes through IRemoteCondition; a non-null object that is not an
            // IFullConvectionCondition makes the cast throw InvalidCastException, while null
            // passes through as null.
            return (IFullConvectionCondition) (IRemoteCondition)DocObject.Unwrap(argName, (DocObject)wrapper);
        }

        internal static ICollection<IFullConvectionCondition> Unwrap(string argName, ICollection<FullConvectionBoundaryCondition> wrappers)
        {
            return wrappers.ToArray(wrapper => Unwrap(argName, wrapper));
        }

        internal static IList<IFullConvectionCondition> Unwrap(string argName, IList<FullConvectionBoundaryCondition> wrappers)
        {
            return wrappers.ToArray(wrapper => Unwrap(argName, wrapper));
        }

        public double Temperature
        {
            get
            {
                return RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, delegate ()
                {
                    IFullConvectionCondition fullConvection = this.Subject;
                    if (fullConvection != null)
                    {
                        return fullConvection.FullConvectionTemperature;
                    }
                    // Thrown inside the delegate when Subject is null.
                    throw new InvalidOperationException("This is not a full convection condition.");
                });
            }
            set
            {
                // The subject is resolved and null-checked on the calling thread before any write
                // is scheduled, so a null subject throws here without calling Execute.
                IFullConvectionCondition fullConvection = this.Subject;
                if (fullConvection != null)
                {
                    RemoteObject.Execute(RemoteObject.Access.Write, RemoteObject.UseThread.Any, delegate ()
                    {
                        fullConvection.FullConvectionTemperature = value;
                    });
                    return;
                }
                throw new InvalidOperationException("This is not a full convection condition.");
            }
        }

        [Extension(typeof(IFullConvectionCondition))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            public override IDocObject CreateWrapper(IEvaluation subject)
            {
                return new FullConvectionBoundaryCondition((IFullConvectionCondition)subject);
            }
        }
    }
}

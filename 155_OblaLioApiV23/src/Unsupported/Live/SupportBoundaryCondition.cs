/*
 * Wraps an engine support condition as a public boundary condition and exposes its support type,
 * converted to the public enum. The Wrap and Unwrap overloads move single objects and collections
 * between the engine and public types, and the nested Creator builds a wrapper from a generic
 * evaluation.
 */
using System.Collections.Generic;
using System.Linq;
using OblaLio.Collections;
using ScSupportType = OblaLio.SupportType;

namespace OblaLio.Api.V23.Unsupported.Live
{
    /// <summary>
    /// The support boundary condition.
    /// </summary>
    public class SupportBoundaryCondition : BoundaryCondition
    {
        internal SupportBoundaryCondition(ISupportCondition subject) : base(subject)
        {
        }

        /// <summary>
        /// Recomputed on each access by unwrapping this instance and casting the result to
        /// ISupportCondition.
        /// </summary>
        private ISupportCondition Subject => Unwrap("this", this);

        internal static SupportBoundaryCondition Wrap(ISupportCondition subject) =>
            new SupportBoundaryCondition(subject);

        internal static ICollection<SupportBoundaryCondition> Wrap(
            ICollection<ISupportCondition> subjects) => subjects.ToArray(Wrap);

        internal static IList<SupportBoundaryCondition> Wrap(IList<ISupportCondition> subjects) =>
            subjects.ToArray(Wrap);

        internal static ISupportCondition Unwrap(string argName,
            SupportBoundaryCondition wrapper) => (ISupportCondition)DocObject.Unwrap(argName, wrapper);

        internal static ICollection<ISupportCondition> Unwrap(string argName,
            ICollection<SupportBoundaryCondition> wrappers) =>
            wrappers.ToArray(wrapper => Unwrap(argName, wrapper));

        internal static IList<ISupportCondition> Unwrap(string argName,
            IList<SupportBoundaryCondition> wrappers) => wrappers.ToArray(wrapper => Unwrap(argName, wrapper));

        ///<summary>
        /// The support type.
        /// </summary>
        /// <returns>The support type enumeration.</returns>
        public SupportType SupportType
        {
            // The read runs on the main thread. The engine value is cast to a nullable
            // ScSupportType so that the nullable ToExternal overload applies, which turns a
            // missing value into Unknown.
            get => RemoteObject.Result(RemoteObject.Access.Read, RemoteObject.UseThread.Main, () =>
                ((ScSupportType?)Subject.SupportType).ToExternal());
        }

        [Extension(typeof(ISupportCondition))]
        internal class Creator : WrapperCreator<IEvaluation, IDocObject>
        {
            /// <summary>
            /// Because of the cast, an evaluation that is not an ISupportCondition throws
            /// InvalidCastException instead of getting a wrapper.
            /// </summary>
            public override IDocObject CreateWrapper(IEvaluation subject) => new SupportBoundaryCondition((ISupportCondition)subject);
        }
    }
}

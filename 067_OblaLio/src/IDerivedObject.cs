/*
 * Contracts for objects that yield a value from an IEvalContext and list their determinants; the
 * explicit-argument variant exposes its input IDerivedObject values, so derived objects can nest.
 */
using System;
using System.Collections.Generic;

namespace OblaLio
{
    /// <summary>
    /// Calls made through this interface take forcePaperSpace's default from the interface
    /// declaration at compile time, whatever default an implementation declares.
    /// </summary>
    public interface IDerivedObject : IHasDeterminants, ICheckIsValid, ICopyRemappable<IDerivedObject>, IEquatable<IDerivedObject>, ICopyFreezeable<IDerivedObject>, ICopyReversible<IDerivedObject>
    {
        /// <summary>
        /// forcePaperSpace is false unless given (callers that pass only the context).
        /// </summary>
        object DerivedObject(IEvalContext context, bool forcePaperSpace = false);
        bool Equivalent(IDerivedObject other);
    }

    public interface IDerivedObjectWithExplicitArguments : IDerivedObject, IHasDeterminants, ICheckIsValid, ICopyRemappable<IDerivedObject>, IEquatable<IDerivedObject>, ICopyFreezeable<IDerivedObject>, ICopyReversible<IDerivedObject>
    {
        IList<IDerivedObject> InputArguments { get; }
    }
}

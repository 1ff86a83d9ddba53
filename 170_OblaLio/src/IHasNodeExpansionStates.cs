/*
 * Exposes an integer expansion state per type and a call that advances one type's entry.
 */
#region Using directives

using System;
using System.Collections.Generic;

#endregion

namespace OblaLio
{
    public interface IHasNodeExpansionStates
    {
        IDictionary<Type, int> ExpansionStates { get; }
        bool IsIncrementing { get; }
        void IncrementExpansionState(Type subjectType);
    }
}

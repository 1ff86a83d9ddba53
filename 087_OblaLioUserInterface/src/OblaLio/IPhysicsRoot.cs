using System.Collections.Generic;

namespace OblaLio
{
    /// <summary>
    /// The physics set-up a window shows: its conditions, its contact pairs (those the filter keeps and all of
    /// them) and its local fidelities.
    /// </summary>
    public interface IPhysicsRoot
    {
        IEnumerable<IPhysicsConditionDisplay> PhysicsConditions { get; }

        /// <summary>
        /// The contact pairs the contact filter keeps, grouped by the condition they come from.
        /// </summary>
        ICollection<IPhysicsConditionDisplay> ContactPairs { get; }

        ICollection<IPhysicsConditionDisplay> UnfilteredContactPairs { get; }

        IEnumerable<IPhysicsLocalFidelity> GetLocalFidelities();
    }
}

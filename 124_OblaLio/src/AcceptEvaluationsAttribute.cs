using System;

namespace OblaLio
{
    /// <summary>
    /// The kinds of master evaluations a method takes as its parent.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor | AttributeTargets.Parameter)]
    public sealed class AcceptEvaluationsAttribute : Attribute
    {
        public AcceptEvaluationsAttribute(MasterTypes masterTypes)
        {
            MasterTypes = masterTypes;
        }

        public MasterTypes MasterTypes { get; }
    }
}

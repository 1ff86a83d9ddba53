using System;

namespace OblaLio
{
    /// <summary>
    /// Marks a member that coverage analysis leaves out, with the reason why.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Constructor | AttributeTargets.Class, Inherited = false)]
    internal sealed class NoCovercageAnalysisAttribute : Attribute
    {
        public NoCovercageAnalysisAttribute(string reason)
        {
            Reason = reason;
        }

        public string Reason { get; }
    }
}

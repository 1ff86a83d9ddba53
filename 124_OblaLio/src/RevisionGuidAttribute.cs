using System;

namespace OblaLio
{
    /// <summary>
    /// The revision identity of a class of evaluations, as a GUID string.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface, Inherited = false)]
    public sealed class RevisionGuidAttribute : Attribute
    {
        public RevisionGuidAttribute(string revisionGuid)
        {
            RevisionGuid = new Guid(revisionGuid);
        }

        public Guid RevisionGuid { get; }
    }
}

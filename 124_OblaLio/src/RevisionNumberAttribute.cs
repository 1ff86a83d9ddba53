using System;

namespace OblaLio
{
    /// <summary>
    /// The revision number of a class of evaluations in the object model.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface, Inherited = false)]
    public sealed class RevisionNumberAttribute : Attribute
    {
        public RevisionNumberAttribute(int revisionNumber)
        {
            RevisionNumber = revisionNumber;
        }

        public int RevisionNumber { get; }
    }
}

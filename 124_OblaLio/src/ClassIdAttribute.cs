using System;

namespace OblaLio
{
    /// <summary>
    /// The class identity of a class of evaluations in the object model, as a GUID string.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface, Inherited = false)]
    public sealed class ClassIdAttribute : Attribute
    {
        public ClassIdAttribute(string classId)
        {
            ClassId = new Guid(classId);
        }

        public Guid ClassId { get; }
    }
}

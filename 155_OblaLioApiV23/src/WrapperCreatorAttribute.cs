using System;

namespace OblaLio.Api.V23
{
    /// <summary>
    /// Marks a wrapper creator with the subject type it wraps.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    internal sealed class WrapperCreatorAttribute : Attribute
    {
        public WrapperCreatorAttribute(Type subjectType)
        {
            SubjectType = subjectType;
        }

        public Type SubjectType { get; }
    }
}

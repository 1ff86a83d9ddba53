using System;

namespace OblaLio.Api.V19
{
    /// <summary>
    /// Marks a wrapper class with the program type it wraps (DocumentMaterial, LibraryMaterial).
    /// It only annotates: the wrapper registry reads the [Extension] of the nested creators.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    internal sealed class WrapperAttribute : Attribute
    {
        public WrapperAttribute(Type subjectType)
        {
            SubjectType = subjectType;
        }

        public Type SubjectType { get; }
    }
}

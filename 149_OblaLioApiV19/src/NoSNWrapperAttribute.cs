using System;

namespace OblaLio.Api.V19
{
    /// <summary>
    /// Marks the return value or parameter of a Wrap/Unwrap helper with the program type the wrapper
    /// stands for (DocumentMaterial, LibraryMaterial). It only annotates: nothing in the program reads it.
    /// </summary>
    [AttributeUsage(AttributeTargets.ReturnValue | AttributeTargets.Parameter)]
    internal sealed class NoSNWrapperAttribute : Attribute
    {
        public NoSNWrapperAttribute(Type subjectType)
        {
            SubjectType = subjectType;
        }

        public Type SubjectType { get; }
    }
}

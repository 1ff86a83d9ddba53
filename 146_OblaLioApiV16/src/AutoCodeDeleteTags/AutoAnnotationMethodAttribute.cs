using System;

namespace AutoCodeDeleteTags
{
    /// <summary>
    /// Tags an API method with the kind of method it is, for the auto annotation of the sketch commands.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
    public sealed class AutoAnnotationMethodAttribute : Attribute
    {
        public AutoAnnotationMethodAttribute(ApiMethodType methodType)
        {
            MethodType = methodType;
        }

        public ApiMethodType MethodType { get; }
    }
}

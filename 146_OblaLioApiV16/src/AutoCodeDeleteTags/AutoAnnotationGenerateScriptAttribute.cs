using System;

namespace AutoCodeDeleteTags
{
    /// <summary>
    /// Tags a script generator method (without argument), or an API method with the name of the
    /// generator method that writes its script ("GenerateScriptArc").
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
    public sealed class AutoAnnotationGenerateScriptAttribute : Attribute
    {
        public AutoAnnotationGenerateScriptAttribute()
        {
        }

        public AutoAnnotationGenerateScriptAttribute(string generatorName)
        {
            GeneratorName = generatorName;
        }

        public string GeneratorName { get; }
    }
}

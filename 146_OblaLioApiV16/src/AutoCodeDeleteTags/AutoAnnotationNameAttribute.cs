using System;

namespace AutoCodeDeleteTags
{
    /// <summary>
    /// Tags an API method with the name of the tool or command it stands for
    /// ("OblaLio.SketchInterface.Arc3Point", "CircleTool").
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
    public sealed class AutoAnnotationNameAttribute : Attribute
    {
        public AutoAnnotationNameAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }
}

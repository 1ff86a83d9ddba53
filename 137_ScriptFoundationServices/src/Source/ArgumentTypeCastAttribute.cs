using System;

namespace ScriptFoundation.Source
{
    /// <summary>
    /// Tells the script editor the type a method returns when it is called with the given
    /// arguments, written as the script writes them (e.g. "GeometryType.Plane"). A method may
    /// carry one for each such argument list.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public class ArgumentTypeCastAttribute : Attribute
    {
        public ArgumentTypeCastAttribute(string argumentsString, Type type)
        {
            ArgumentsString = argumentsString;
            Type = type;
        }

        public string ArgumentsString { get; }

        public Type Type { get; }
    }
}

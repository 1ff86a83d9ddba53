using System;

namespace OblaLio.Api.V23.Scripting
{
    /// <summary>
    /// Marks a script helper method whose result is a value of the given kind (a length, an area...)
    /// although the method returns a plain number; the replay reads the kind back by reflection.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class ScriptValueTypeAttribute : Attribute
    {
        public ScriptValueTypeAttribute(ScriptValueType type)
        {
            Type = type;
        }

        /// <summary>The kind of value the method's result is.</summary>
        public ScriptValueType Type { get; }
    }
}

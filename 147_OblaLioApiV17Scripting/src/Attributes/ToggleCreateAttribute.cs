using System;

namespace OblaLio.Api.V17.Scripting.Attributes
{
    /// <summary>
    /// Marks a scripting enum whose values a script names as options of a command (handle axis,
    /// intersection type, visibility, hole fit...); it changes nothing at run time.
    /// </summary>
    [AttributeUsage(AttributeTargets.Enum, Inherited = false)]
    public sealed class ToggleCreateAttribute : Attribute
    {
    }
}

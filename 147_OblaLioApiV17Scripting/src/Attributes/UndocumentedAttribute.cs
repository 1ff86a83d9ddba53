using System;

namespace OblaLio.Api.V17.Scripting.Attributes
{
    /// <summary>
    /// Marks a scripting type or member that is left out of the published scripting documentation
    /// (as the file-type filter enum is); it changes nothing at run time.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, Inherited = false)]
    public sealed class UndocumentedAttribute : Attribute
    {
    }
}

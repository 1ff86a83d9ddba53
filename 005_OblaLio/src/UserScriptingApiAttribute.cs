using System;

namespace OblaLio
{
    /// <summary>
    /// Marks a member that user scripts may call.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Class | AttributeTargets.Interface, AllowMultiple = false, Inherited = true)]
    public sealed class UserScriptingApiAttribute : Attribute
    {
    }
}

using System;

namespace OblaLio.Api.V19
{
    /// <summary>
    /// Marks a return value or parameter that crosses to the add-in as a remote object, not a
    /// copied value (LibraryMaterial.Properties). It only annotates: nothing in the program reads it.
    /// </summary>
    [AttributeUsage(AttributeTargets.ReturnValue | AttributeTargets.Parameter)]
    internal sealed class NoSNRemoteValueAttribute : Attribute
    {
    }
}

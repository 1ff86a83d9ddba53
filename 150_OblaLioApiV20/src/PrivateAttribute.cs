using System;

namespace OblaLio.Api.V20
{
    /// <summary>
    /// Marks a class or member of the API's server side (the static classes the public API calls
    /// through SingleCall) as private to the API: it is not part of what add-ins and scripts may
    /// call, though it must be public for the remoting to reach it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method | AttributeTargets.Property, Inherited = false)]
    public sealed class PrivateAttribute : Attribute
    {
    }
}

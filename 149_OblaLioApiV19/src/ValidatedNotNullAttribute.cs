using System;

namespace OblaLio.Api.V19
{
    /// <summary>
    /// Tells code analysis that a parameter is known not to be null once the method returns
    /// (ApproximateRuledCutter's out cutter). It only annotates: nothing in the program reads it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter)]
    internal sealed class ValidatedNotNullAttribute : Attribute
    {
    }
}

using System;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Marks a control or item whose layout scales itself with the screen's DPI, so it is safe to
    /// scale.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class SafeForDPIScalingAttribute : Attribute
    {
    }
}

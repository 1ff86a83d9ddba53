using System;

namespace OblaLio.UserInterface
{
    /// <summary>
    /// Marks a control or item that carries the fix for its 2D rendering (it draws its own images).
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class Display2dRenderFixAttribute : Attribute
    {
    }
}
